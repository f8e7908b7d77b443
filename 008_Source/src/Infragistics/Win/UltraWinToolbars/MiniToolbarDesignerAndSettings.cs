#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region MiniToolbarDesigner Class

	/// <summary>
	/// Designer for a MiniToolbar.
	/// </summary>
	public class MiniToolbarDesigner : System.Windows.Forms.Form
	{
		#region Private Variables

		private System.Windows.Forms.Button btOK;
		private System.ComponentModel.Container components;
		private Infragistics.Win.UltraWinToolbars.MiniToolbar	miniToolbar = null;
		private System.Windows.Forms.Panel					pnlMiniToolbarHolder;
        private ToolRowCountUpDown nudToolRowCount;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.Label lbToolRowCount;
		private MiniToolbarWindow							window;

		#endregion Private Variables

		#region Constructor 

		internal MiniToolbarDesigner( MiniToolbar miniToolbar )
		{
			this.miniToolbar = miniToolbar;

			InitializeComponent( );

			this.SetStyle( System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true );
    
			this.PositionMiniToolbar( );

			this.nudToolRowCount.Value = this.miniToolbar.ToolRowCount;

			this.miniToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.miniToolbar_SubObjectPropChanged );

			this.pnlMiniToolbarHolder.SizeChanged += new EventHandler( this.pnlMiniToolbarHolder_SizeChanged );

			// Initialize the dialog's strings with the localized resource strings.
			//
			this.InitializeDialogStrings();
		}

		#endregion Constructor 

		#region Infragistics Code

		#region InitializeComponent

		private void InitializeComponent()
		{
			this.btOK = new System.Windows.Forms.Button();
			this.lbDescription = new System.Windows.Forms.Label();
			this.pnlMiniToolbarHolder = new System.Windows.Forms.Panel();
			this.lbToolRowCount = new System.Windows.Forms.Label();
			this.nudToolRowCount = new ToolRowCountUpDown( );
			this.nudToolRowCount.BeginInit( );
			this.SuspendLayout();
			// 
			// btOK
			// 
			this.btOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.btOK.Location = new System.Drawing.Point(304, 168);
			this.btOK.Name = "btOK";
			this.btOK.TabIndex = 0;
			this.btOK.Text = "OK";
			// 
			// lbDescription
			// 
			this.lbDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.lbDescription.Name = "lbDescription";
			this.lbDescription.Size = new System.Drawing.Size(386, 23);
			this.lbDescription.TabIndex = 1;
			this.lbDescription.Text = "Edit the contents of the MiniToolbar below:";
			// 
			// pnlMiniToolbarHolder
			// 
			this.pnlMiniToolbarHolder.Anchor = ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
				| System.Windows.Forms.AnchorStyles.Left )
				| System.Windows.Forms.AnchorStyles.Right );
			this.pnlMiniToolbarHolder.Location = new System.Drawing.Point(0, 24);
			this.pnlMiniToolbarHolder.Name = "pnlMiniToolbarHolder";
			this.pnlMiniToolbarHolder.Size = new System.Drawing.Size(384, 136);
			this.pnlMiniToolbarHolder.TabIndex = 2;
			// 
			// lbToolRowCount
			// 
			this.lbToolRowCount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
			this.lbToolRowCount.Location = new System.Drawing.Point(8, 168);
			this.lbToolRowCount.Name = "lbToolRowCount";
			this.lbToolRowCount.Size = new System.Drawing.Size(144, 23);
			this.lbToolRowCount.TabIndex = 3;
			this.lbToolRowCount.Text = "Tool Row Count:";
            // 
            // nudToolRowCount
            // 
			this.nudToolRowCount.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Bottom;
            this.nudToolRowCount.Location = new System.Drawing.Point(120, 168);
			this.nudToolRowCount.Maximum = new decimal( new int[] {
																		  255,
																		  0,
																		  0,
																		  0} );
			this.nudToolRowCount.Minimum = new decimal( new int[] {
																	  1,
																	  0,
																	  0,
																	  0} );
            this.nudToolRowCount.Name = "nudToolRowCount";
            this.nudToolRowCount.Size = new System.Drawing.Size(48, 20);
            this.nudToolRowCount.TabIndex = 4;
			this.nudToolRowCount.Value = new decimal( new int[] {
																	1,
																	0,
																	0,
																	0 } );
			this.nudToolRowCount.ValueChanged += new EventHandler( nudToolRowCount_ValueChanged );
			// 
			// MiniToolbarDesigner
			// 
			this.AcceptButton = this.btOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(386, 200);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.nudToolRowCount,
																		  this.lbToolRowCount,
																		  this.pnlMiniToolbarHolder,
																		  this.lbDescription,
																		  this.btOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MiniToolbarDesigner";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MiniToolbar Designer";
			((System.ComponentModel.ISupportInitialize)(this.nudToolRowCount)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion InitializeComponent

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region OnClosed

		/// <summary>
		/// Raises the Closed event.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			this.miniToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( miniToolbar_SubObjectPropChanged );

			base.OnClosed( e );
		}

        #endregion OnClosed
		#endregion Infragistics Code

		#region InitializeDialogStrings

		private void InitializeDialogStrings( )
		{
			this.Text = Infragistics.Shared.SR.GetString( "MiniToolbarDesignerText" );
			this.lbDescription.Text = Infragistics.Shared.SR.GetString( "MiniToolbarDesignerDescription" );
			this.lbToolRowCount.Text = Infragistics.Shared.SR.GetString( "MiniToolbarDesignerToolRowCount" );
			this.btOK.Text =  Infragistics.Shared.SR.GetString( "MiniToolbarDesignerOK" );
	    }

		#endregion // InitializeDialogStrings 

		#region PositionMiniToolbar

		private void PositionMiniToolbar( )
		{
			this.window = this.miniToolbar.CreateMiniToolbarWindow( System.Drawing.Point.Empty, false, false );

			if ( null != this.window )
			{
				if ( this.window.Width > this.pnlMiniToolbarHolder.Width )
				{
					int extra = this.window.Width - this.pnlMiniToolbarHolder.Width;
					this.Left -= extra / 2;
					this.Width += extra;
				}

				if ( this.window.Height > this.pnlMiniToolbarHolder.Height )
				{
					int extra = this.window.Height - this.pnlMiniToolbarHolder.Height;
					this.Top  -= extra / 2;
					this.Height += extra;
				}

				// Center the window within the holder panel.
				//
				this.SetMiniToolbarWindowLocation( );

				this.window.Visible = true;

				this.pnlMiniToolbarHolder.Controls.Add( this.window );
			}
		}

		#endregion PositionMiniToolbar

		#region SetMiniToolbarWindowLocation

		private void SetMiniToolbarWindowLocation( )
		{
			this.window.Location = new Point( 
				( this.pnlMiniToolbarHolder.Width - this.window.Width ) / 2,
				( this.pnlMiniToolbarHolder.Height - this.window.Height ) / 2 ); 
		}

		#endregion // SetMiniToolbarWindowLocation 

		#region UpdateDesigner

		internal void UpdateDesigner( )
		{
			if ( null != this.window )
			{
				// While popups of the toolbars manager are open, don't remove and re-create
				// the mini toolbar window.
				//
				if ( this.window.MiniToolbar.ToolbarsManager.PopupControls.Count > 0 )
					return;
				
				this.pnlMiniToolbarHolder.Controls.Remove( this.window );
				this.window.Dispose( );
			}

			this.PositionMiniToolbar( );
		}

		#endregion UpdateDesigner

		#region Properties

		#region MiniToolbar

		/// <summary>
		/// Gets the MiniToolbar being edited.
		/// </summary>
		public MiniToolbar MiniToolbar
		{
			get { return this.miniToolbar; }
		}

		#endregion MiniToolbar

		#region MiniToolbarWindow

		/// <summary>
		/// Gets the mini-toolbar window.
		/// </summary>
		public MiniToolbarWindow MiniToolbarWindow
		{
			get { return this.window; }
		}

		#endregion MiniToolbarWindow
	
		#endregion Properties

		#region Event handling

		private void miniToolbar_SubObjectPropChanged( PropChangeInfo propChange )
		{
			// Re-create the mini toolbar window to reflect the change.
			//
			this.UpdateDesigner( );
		}

        private void nudToolRowCount_ValueChanged(object sender, EventArgs e)
        {
            this.miniToolbar.ToolRowCount = ( int )this.nudToolRowCount.Value;
        }

		private void pnlMiniToolbarHolder_SizeChanged(object sender, EventArgs e)
		{
			// Keep the mini-toolbar window centered in the holder panel.
			// 
			this.SetMiniToolbarWindowLocation( );
		}

		#endregion Event handling
	}

	#endregion MiniToolbarDesigner Class

	#region ToolRowCountUpDown class

	/// <summary> 
	/// NumericUpDown for specifiying the RowCount property.
	/// </summary>
	internal class ToolRowCountUpDown : System.Windows.Forms.NumericUpDown
	{
		#region OnLostFocus

		/// <summary>
		/// Raises the LostFocus event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLostFocus( EventArgs e )
		{
			base.OnLostFocus( e );
		}

		#endregion // OnLostFocus

		#region Constructor

		/// <summary>
		/// Constructor for ToolRowCountUpDown.
		/// </summary>
		public ToolRowCountUpDown( ) : base ( )
		{
		}

		#endregion // Constructor
	}

	#endregion // ToolRowCountUpDown class

	#region MiniToolbarSettings Class

	/// <summary>
	/// Provides a way to persist the state of the <see cref="MiniToolbarSettings"/>.
	/// </summary>
	/// <seealso cref="MiniToolbar.Settings"/>
	[ Serializable, TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public class MiniToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		#region Constructor

		internal MiniToolbarSettings( object owner ) : base( owner )
		{
		}

		#endregion Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Constructor used by the deserializer to construct the object implementing 
		/// ISerializable interface.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected MiniToolbarSettings( SerializationInfo info, StreamingContext context ) : 
			base( info, context )
		{
		}

		#endregion Deserialization Constructor

		#region GetObjectData

		/// <summary>
		/// Explicit implementation method for the <see cref="ISerializable"/> interface defines the 
		/// details for how this object is to be serialized. Note that the constructor 
		/// for this class accepts the object that was serialized using this method.
		/// </summary>
		/// <param name="context">This method provides a streaming context value that defines the source and the destination of a stream.</param>
		/// <param name="info">Serialization information.</param>		
		[ SecurityPermissionAttribute( SecurityAction.LinkDemand, SerializationFormatter = true ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
		}

		#endregion GetObjectData
	}

	#endregion MiniToolbarSettings Class

	#region MiniToolbarSettingsResolved Class

	/// <summary>
	/// Resolves settings of a <see cref="MiniToolbar"/>.
	/// </summary>
	public class MiniToolbarSettingsResolved
	{
		#region Private Vars

		private MiniToolbar toolbar;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Constructor for MiniToolbarSettingsResolved.
		/// </summary>
		internal MiniToolbarSettingsResolved( MiniToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.PaddingBottom"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingBottom"/>
		public int PaddingBottomResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingBottom != -1 )
					return this.toolbar.Settings.PaddingBottom;

				return 0;
			}
		}

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.PaddingTop"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingTop"/>
		public int PaddingTopResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingTop != -1 )
					return this.toolbar.Settings.PaddingTop;

				return 0;
			}
		}

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.PaddingLeft"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingLeft"/>
		public int PaddingLeftResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingLeft != -1 )
					return this.toolbar.Settings.PaddingLeft;

				return 0;
			}
		}

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.PaddingRight"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.PaddingRight"/>
		public int PaddingRightResolved
		{
			get
			{
				if ( this.toolbar.Settings.PaddingRight != -1 )
					return this.toolbar.Settings.PaddingRight;
				
				return 0;
			}
		}

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.ShowToolTips"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.ShowToolTips"/>
		public bool ShowToolTipsResolved
		{
			get
			{
				UltraToolbarsManager utbMgr = this.toolbar.ToolbarsManager;
				if ( null != utbMgr && utbMgr.EnforceOffice2007Resolution )
					return false;

				return this.toolbar.Settings.ShowToolTips != DefaultableBoolean.Default
					&& this.toolbar.Settings.ShowToolTips == DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.ToolDisplayStyle"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.ToolDisplayStyle"/>
		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				if ( this.toolbar.Settings.ToolDisplayStyle != ToolDisplayStyle.Default )
					return this.toolbar.Settings.ToolDisplayStyle;
				else
					return ToolDisplayStyle.DefaultForToolType;	
			}
		}

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.ToolSpacing"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.ToolSpacing"/>
		public int ToolSpacingResolved
		{
			get
			{
				if ( this.toolbar.Settings.ToolSpacing != -1 )
					return this.toolbar.Settings.ToolSpacing;

				return 0;
			}
		}

		/// <summary>
		/// Returns resolved value of the <see cref="ToolbarSettingsBase.UseLargeImages"/> setting.
		/// </summary>
		/// <seealso cref="ToolbarSettings.UseLargeImages"/>
		public bool UseLargeImagesResolved
		{
			get
			{
				if ( this.toolbar.Settings.UseLargeImages != DefaultableBoolean.Default )
					return this.toolbar.Settings.UseLargeImages == DefaultableBoolean.True;
				else
				{
					UltraToolbarsManager toolbarsMgr = this.toolbar.ToolbarsManager;

					return null == toolbarsMgr ? false : toolbarsMgr.UseLargeImagesOnToolbarResolved;
				}
			}
		}	

		#endregion Properties 
	}

	#endregion MiniToolbarSettingsResolved Class
}
