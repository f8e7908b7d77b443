#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// MiniToolbarWindow encapsulates a MiniToolbar.
	/// </summary>
	public class MiniToolbarWindow : System.Windows.Forms.Form, IUltraControlElement, IOwnedForm
	{
		#region Constants

		private const int BeforeMouseOverTransparencyThreshold	= 17;
		private const int AfterMouseOverTransparencyThreshold	= 84;
		private const int BeforeMouseOverCloseThreshold			= 117;
		private const int AfterMouseOverCloseThreshold			= 184;

		#endregion

		#region Private variables
				
		private MiniToolbar					miniToolbar;
		private MiniToolbarControlElement	element;

		private int zeroDistance;
		private bool hasMouseGoneOverMiniToolbar;
		private System.Windows.Forms.Timer transparencyTimer;
		private Point lastCursorPosition;
		private Infragistics.Win.ShadowManager shadowManager;
		private UltraToolbarsDockArea dockArea;
		private PopupControlBase associatedPopup;
		private bool isTopLevel;

		private bool isFiringClosedEvent = false;

		// Counts the modal dialogs currently displayed by the application.
		//
		private int modalCounter;

		#endregion // Private variables 

		#region Constructor

		internal MiniToolbarWindow(MiniToolbar miniToolbar) : 
			this( miniToolbar, true )
		{
		}

		internal MiniToolbarWindow(MiniToolbar miniToolbar, bool isTopLevel)
		{
			this.miniToolbar = miniToolbar;
			this.isTopLevel = isTopLevel;
			this.TopLevel = isTopLevel;

			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition   = FormStartPosition.Manual;
			this.MinimizeBox     = false;
			this.MinimumSize	 = new Size( 1, 1 ); // For auto-size to work.

			this.MaximizeBox     = false;
			this.ControlBox      = false;
			this.HelpButton      = false;

			this.ShowInTaskbar   = false;
			
			// If we don't use the fixedheight/fixedwidth styles then the window can get resized
			// to be smaller or bigger then the height required by the element
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.FixedWidth, true );

			this.SetStyle( ControlStyles.Selectable, false );

			UltraToolbarsManager mgr = this.miniToolbar.ToolbarsManager;

			if ( this.isTopLevel )
			{
				this.Opacity = 0;

				if ( null != mgr )
				{
					// If the form has an mdi parent, the owner should be the mdi parent form
					// otherwise the mini toolbar ends up covering the mdi parent form which
					// keeps the mdi parent from getting activated.
					// 
					Form form = mgr.FindForm( );
					if ( null != form )
					{
						Form mdiParent = ToolbarsManagerUtilities.GetMdiParent( form );
						if ( null != mdiParent )
							this.Owner = mdiParent;
						else
							this.Owner = form;
					}
				}

				this.shadowManager = new ShadowManager( this, Rectangle.Empty );
				this.shadowManager.Opacity = 0;
			}

			this.SuspendLayout();

			// Set the padding appropriately.
			//
			if ( null != mgr )
			{
				Infragistics.Win.UIElementBorderWidths borders = this.miniToolbar.ToolbarsManager.CalculateBorderWidths( this.miniToolbar.BorderStyle );

				this.DockPadding.Bottom	= borders.Bottom;
				this.DockPadding.Top	= borders.Top;
				this.DockPadding.Left	= borders.Left;
				this.DockPadding.Right	= borders.Right;
			}

			this.dockArea = new UltraToolbarsDockArea( DockedPosition.Floating );
			this.dockArea.ToolbarsManager = this.miniToolbar.ToolbarsManager;
			this.dockArea.AddToolbar( this.miniToolbar, 0, 0 );
			
			this.Controls.Add( this.dockArea );

			this.ResumeLayout(false);
		}

		#endregion // Constructor

		#region IUltraControlElement Implementation

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				return this.UIElement;
			}
		}

		#endregion

		#region IOwnedForm Implementation

		Control IOwnedForm.Owner
		{
			get
			{
				// Owner is being used by the PlaySound which is called when the toolbars
				// get docked and undocked. It's used to determine whether to play the
				// sound or not based on which forms are in focus. The owner of the theme
				// sound manager is usually the toolbar area thus we need to do the same thing
				// here.
				// 
				if ( null != this.dockArea && null != this.dockArea.ToolbarsManager )
				{
					return this.dockArea.ToolbarsManager.DockWithinContainer;
				}

				return null;
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( null != this.element )
				{
					this.element.Dispose();

					this.element = null;
				}

				if ( null != this.transparencyTimer )
				{
					this.transparencyTimer.Dispose();

					this.transparencyTimer = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region OnClosed

		/// <summary>
		/// Raises the Closed event.
		/// </summary>
		protected override void OnClosed( EventArgs e )
		{
			this.isFiringClosedEvent = true;

			base.OnClosed( e );

			this.isFiringClosedEvent = false;

			System.Windows.Forms.Application.EnterThreadModal -= new EventHandler(this.OnApplicationEnterThreadModal);
			System.Windows.Forms.Application.LeaveThreadModal -= new EventHandler(this.OnApplicationLeaveThreadModal);

			UltraToolbarsManager tbMgr = this.miniToolbar.ToolbarsManager;
			if ( null != tbMgr )
			{
				Infragistics.Win.UltraWinToolbars.AfterMiniToolbarHiddenEventArgs args = new Infragistics.Win.UltraWinToolbars.AfterMiniToolbarHiddenEventArgs( );
				tbMgr.FireEvent( ToolbarEventIds.AfterMiniToolbarHidden, args );
			}
		}

		#endregion OnClosed

		#region OnLoad

		/// <summary>
		/// Raises the Load event.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			if ( this.isTopLevel )
			{
				this.shadowManager.Show();
			
				this.TransparencyTimer.Start();
			}

			// Setting the region may fail for security reasons.
			//
			try
			{
				this.Region = DrawUtility.CreateBorderRegion( 
					this.ClientRectangle, this.miniToolbar.BorderStyle );
			}
			catch (System.Security.SecurityException)
			{ // Security error occurred. Do nothing.
			}

			this.modalCounter = 0;
			System.Windows.Forms.Application.EnterThreadModal += new EventHandler(this.OnApplicationEnterThreadModal);
			System.Windows.Forms.Application.LeaveThreadModal += new EventHandler(this.OnApplicationLeaveThreadModal);


			base.OnLoad( e );	
		}

		#endregion OnLoad	
	
		#region OnMouseEnter

		/// <summary>
		/// Raises the MouseEnter event.
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			if ( this.isTopLevel )
			{
				this.hasMouseGoneOverMiniToolbar = true;

				//Stop the timers that were making it go away
				this.TransparencyTimer.Stop();

				this.UpdateWindow();
			}

			base.OnMouseEnter (e);
		}
	
		#endregion OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Raises the MouseLeave event.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			if ( this.isTopLevel )
			{
				this.TransparencyTimer.Start();
			}

			base.OnMouseLeave(e);
		}

		#endregion OnMouseLeave	
	
		#region OnPaint

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
            
			UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

			if ( this.UIElement != null && null != manager && false == manager.IsUpdating )
			{
				this.UIElement.Draw( pe.Graphics, pe.ClipRectangle , ! this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), manager.AlphaBlendMode );
			}
		}

		#endregion // OnPaint

		#region UpdateOpacity

		private void UpdateOpacity( double newOpacity )
		{
			// Full opacity is set just below 1.
			//
			if ( newOpacity == 1.0 )
				newOpacity = 0.99999;

			this.Opacity			= newOpacity;
			if ( null != this.shadowManager )
				this.shadowManager.Opacity = newOpacity;
		}

		#endregion // UpdateOpacity

		#region UpdateWindow

		private void UpdateWindow( )
		{           
			// Prevent recursion while the Closed event is being fired.
			// 
			if ( isFiringClosedEvent )
				return;

			// While a modal dialog is displayed, show the window at full opacity.
			if ( modalCounter > 0 )
			{
				this.UpdateOpacity(1);
				return;
			}
			
			if ( ! this.isTopLevel )
			{
				this.UpdateOpacity( 1 );
				return;
			}

			Point p = Cursor.Position;
			if ( p == this.lastCursorPosition )
				return;

			this.lastCursorPosition = p;

			if ( null != this.associatedPopup && this.associatedPopup.MenuAgent.IsOpen )
			{
				this.UpdateOpacity( 1 );
				return;
			}

			UltraToolbarsManager manager = this.miniToolbar.ToolbarsManager;

			if ( null != manager )
			{
				ToolBase tool = manager.ToolBeingEdited;
				if ( null != tool && tool.Owner == this.MiniToolbar )
				{
					this.UpdateOpacity( 1 );
					return;
				}

				PopupControlBase popupControl = manager.CurrentPopupControl;
				if ( null != popupControl )
				{
					PopupToolBase popup = popupControl.MenuAgent.PopupTool;

					if ( null != popup && popup.UltimateOwner == this.MiniToolbar )
					{
						this.UpdateOpacity( 1 );
						return;
					}
				}
                
				// If any tool is executing its tool click event, then
				// display the window at full intensity.
				//
				if ( manager.EventManager.InProgress( ToolbarEventIds.ToolClick ) )
				{
					Control dockWithinContainer = manager.DockWithinContainer;
					if ( null != dockWithinContainer && ! dockWithinContainer.Disposing &&
						! dockWithinContainer.IsDisposed && dockWithinContainer.Visible )
					{
						// Also set the zero location of the mini toolbar to current position.
						//
						this.zeroDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect( 
							this.Bounds, p );

						// Display the mini toolbar at full intensity.
						//
						this.UpdateOpacity( 1 );
						return;
					}
				}

				// If the cursor is over the ribbon area, close the mini toolbar.
				//
				Infragistics.Win.UIElement elementAtPoint = manager.UIElementFromPoint( p );
				if ( null != elementAtPoint && null != elementAtPoint.GetAncestor( typeof( RibbonAreaUIElement ) ) )
				{
					this.Close( );
					return;
				}
			}

			int distance = ToolbarsManagerUtilities.CalculateDistanceFromRect( this.Bounds, p );
			
			// distance is more the greater threshold then close
			//
			int closeThreshold = this.CloseThreshold;

			if ( distance - this.zeroDistance >= closeThreshold )
			{
				this.Close();
			}
			else
			{	
			
				// if the distance is less then zerodistance, then remember it
				//
				if ( distance < this.zeroDistance )
				{
					this.zeroDistance = distance;
				}            
            
				int transparencyThreshold = this.TransparencyThreshold;

				// calculate new alpha based on mouse distance
				//
				int alpha = ToolbarsManagerUtilities.InterpolateValueInverted( this.zeroDistance, 
					this.zeroDistance + transparencyThreshold, distance, 0, 255, true );

				this.UpdateOpacity( (double)alpha / 255.0 );
			}
		}

		#endregion // UpdateWindow
	
		#region Create

		/// <summary>
		/// Creates instance of the MiniToolbarWindow window.
		/// </summary>
		/// <param name="miniToolbar">The mini toolbar being displayed.</param>
		/// <returns>Instance of the MiniToolbarWindow.</returns>
		internal static MiniToolbarWindow Create( MiniToolbar miniToolbar )
		{
			try 
			{
				UIPermission requiredPermissions = new UIPermission( UIPermissionWindow.AllWindows );
				ToolbarsManagerUtilities.VerifyPermission( requiredPermissions );

				return MiniToolbarWindow.CreateUnsafe( miniToolbar );
			}
			catch ( System.Security.SecurityException )
			{
				return new MiniToolbarWindow( miniToolbar );
			}
		}

		#endregion // Create

		#region CreateUnsafe

		private static MiniToolbarWindow CreateUnsafe( MiniToolbar miniToolbar )
		{
			try
			{
				return new MiniToolbarWindowTrusted( miniToolbar );
			}
			catch ( System.Security.SecurityException )
			{ }

			return new MiniToolbarWindow( miniToolbar );
		}	
		
		#endregion // CreateUnsafe

		#region MiniToolbar

		/// <summary>
		/// Returns the MiniToolbar whose UI element is being displayed.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public MiniToolbar MiniToolbar
		{
			get
			{
				return this.miniToolbar;
			}
		}
		
		#endregion MiniToolbar
	
		#region UIElement

		/// <summary>
		/// Returns the control element ( MiniToolbarControlElement ) to be hosted in the window.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public MiniToolbarControlElement UIElement
		{
			get
			{
				if ( null == this.element )
				{
					this.element = new MiniToolbarControlElement( this );
					this.element.Rect = new Rectangle( Point.Empty, this.Size );
				}

				return this.element;
			}
		}
	
		#endregion UIElement		

		#region AssociatedPopup

		internal PopupControlBase AssociatedPopup
		{
			get
			{
				return this.associatedPopup;
			}
			set
			{
				this.associatedPopup = value;

				if ( this.IsHandleCreated )
				{
					// Reset the last cursor position so that UpdateWindow doesn't skip
					// updating the opacity.
					//
					this.lastCursorPosition = new Point( Int32.MinValue, Int32.MinValue );
					this.UpdateWindow( );
				}
			}
		}

		#endregion // AssociatedPopup

		#region DockArea

		internal UltraToolbarsDockArea DockArea
		{
			get
			{
				return this.dockArea;
			}
		}
		#endregion // DockArea 

		#region ZeroDistance

		internal int ZeroDistance
		{
			get
			{
				return this.zeroDistance;
			}
			set
			{
				if ( this.zeroDistance != value )
				{
					this.zeroDistance = value;

					// Call UpdateWindow to reflect the new zeroDistance value.
					//
					this.UpdateWindow( );
				}
			}
		}

		#endregion // ZeroDistance
	
		#region CloseThreshold

		private int CloseThreshold
		{
			get
			{
				int distance = this.hasMouseGoneOverMiniToolbar ? AfterMouseOverCloseThreshold :
					BeforeMouseOverCloseThreshold;

				return ToolbarsManagerUtilities.InterpolateValue( 0, 96, 
					this.miniToolbar.SystemDpi, 0, distance, false );
			}
		}
		
		#endregion // CloseThreshold

		#region TransparencyThreshold

		private int TransparencyThreshold
		{
			get
			{
				int threshold = this.hasMouseGoneOverMiniToolbar ? AfterMouseOverTransparencyThreshold :
					BeforeMouseOverTransparencyThreshold; 

				return ToolbarsManagerUtilities.InterpolateValue( 0, 96, 
					this.miniToolbar.SystemDpi, 0, threshold, false );
			}
		}
		
		#endregion // TransparencyThreshold

		#region TransparencyTimer

		private System.Windows.Forms.Timer TransparencyTimer
		{
			get
			{
				if ( null == this.transparencyTimer )
				{
					this.transparencyTimer = new System.Windows.Forms.Timer();
					this.transparencyTimer.Interval = 50;

					this.transparencyTimer.Tick += new EventHandler (this.OnTransparancyTimerTick);
				}

				return transparencyTimer;
			}
		}
		
		#endregion // TransparencyTimer

		#region Event handlers

		#region OnApplicationEnterThreadModal

		private void OnApplicationEnterThreadModal(object sender, EventArgs e)
		{
			this.modalCounter ++;
		}

		#endregion OnApplicationEnterThreadModal

		#region OnApplicationLeaveThreadModal

		private void OnApplicationLeaveThreadModal(object sender, EventArgs e)
		{
			this.modalCounter --;

			if ( this.modalCounter == 0 )
			{
				this.zeroDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect( this.Bounds, Control.MousePosition );
			}

		}

		#endregion OnApplicationLeaveThreadModal

		#region OnTransparancyTimerTick

		private void OnTransparancyTimerTick(object sender, System.EventArgs e)
		{
			UpdateWindow();
		}

		#endregion 
		
		#endregion Event handlers
	}
}
