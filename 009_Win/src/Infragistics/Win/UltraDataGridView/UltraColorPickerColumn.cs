#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;  
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;

#endregion // Using directives

namespace Infragistics.Win.UltraDataGridView
{
	#region UltraColorPickerColumn

	/// <summary>
	/// Represents a column using a <see cref="ColorPickerEditor"/> as in-place editor.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <see cref="ColorPickerEditor"/> component allows the end-user to select any color supported by a given color system. When the user expands the dropdown portion of the ColorPickerEditor, a palette of colors is shown.</para>
	/// </remarks>
	[ ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraColorPicker.bmp") ]
	public class UltraColorPickerColumn : UltraTextDropDownEditorColumnBase
	{
		#region Constructors    
   
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraColorPickerColumn"/> class.
		/// </summary>
		public UltraColorPickerColumn() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraColorPickerColumn"/> class with the specified container.
		/// </summary>
		/// <param name="container">A contains the component.</param>
		/// <exception cref="ArgumentNullException">Container cannot be a null reference.</exception>
		public UltraColorPickerColumn( IContainer container ) : base( container )
		{
		}

		/// <summary>
		/// Creates an intance of ColorPickerEditor
		/// </summary>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return new ColorPickerEditor( this.Owner as EmbeddableEditorOwnerBase );
		}

		/// <summary>
		/// Initializes the editor component in the cell and list.
		/// </summary>
		protected override void InitializeEditor()
		{
			base.InitializeEditor();

			// We need to store the AllowEmpty and DefaultColor in order to be able to apply them after entering edit
			// mode because BaseColumn propagates those properties after entering edit mode if the base column
			// does not have them set.
			//
			this.Editor.AfterEnterEditMode += new EventHandler( this.Editor_AfterEnterEditMode );
			this.Editor.AfterCloseUp += new EventHandler( this.Editor_AfterCloseUp );
			this.Editor.AfterDropDown += new EventHandler( this.Editor_AfterDropDown );
			this.Editor.BeforeDropDown += new CancelEventHandler( this.Editor_BeforeDropDown );
		}

		/// <summary>
		/// Returns the owner of <see cref="UltraColorPickerColumn"/> which provides some necessary implementations.
		/// </summary>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraColorPickerColumn.ColumnOwner( this );
		}

		/// <summary>
		/// Releases the managed and unmanaged resources used by the <see cref="UltraColorPickerColumn"/>.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				this.Editor.AfterCloseUp -= new EventHandler( this.Editor_AfterCloseUp );
				this.Editor.AfterDropDown -= new EventHandler( this.Editor_AfterDropDown );
				this.Editor.BeforeDropDown -= new CancelEventHandler( this.Editor_BeforeDropDown );
			}

			base.Dispose( disposing );
		}

		#endregion // Constructors

		#region Base Class Overrides

		// We need to store the AllowEmpty and DefaultColor in order to be able to apply them after entering edit
		// mode because BaseColumn propagates those properties after entering edit mode if the base column
		// does not have them set.
		//
		#region Editor_AfterEnterEditMode

		private void Editor_AfterEnterEditMode( object sender, EventArgs e )
		{
			this.ColorPickerEditor.AllowEmpty = this.allowEmpty;
			this.ColorPickerEditor.DefaultColor = this.defaultColorValue;
		}

		#endregion // Editor_AfterEnterEditMode

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance of UltraColumnBase from another instance.
		/// </summary>
		/// <param name="source">the instance to initialize from.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			UltraColorPickerColumn editorSource = source as UltraColorPickerColumn;
			if ( editorSource == null )
				return;

			this.allowEmpty = editorSource.allowEmpty;
			this.defaultColorValue = editorSource.defaultColorValue;
		}

		#endregion // InitializeFrom

		#endregion // Base Class Overrides

		#region ColorPickerEditor

		/// <summary>
		/// Returns the editor for this column
		/// </summary>
		private ColorPickerEditor ColorPickerEditor
		{
			get
			{
				return this.Editor as ColorPickerEditor;
			}
		}
		#endregion // ColorPickerEditor

		#region AllowEmpty

		private bool allowEmpty = true;

		/// <summary>
		/// <see cref="UltraColorPickerColumn.AllowEmpty"/>
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraColorPickerColumn_P_AllowEmpty") ]
		public bool AllowEmpty
		{
			get
			{
				if ( ! this.ColorPickerEditor.IsInEditMode )
					return this.allowEmpty;

				return this.ColorPickerEditor.AllowEmpty;
			}
			set
			{
				if ( ! this.ColorPickerEditor.IsInEditMode )
					this.allowEmpty = value;
				else
					this.ColorPickerEditor.AllowEmpty = value;
				
				this.SafeDirtyChildElements();
			}
		}

		#endregion // AllowEmpty

		#region CustomColors

/// <summary>
/// Gets or sets the set of custom colors shown in the color
/// palette of the editor.
/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
public CustomColor[] CustomColors
{
	get
	{
		return this.ColorPickerEditor.CustomColors;
	}
	set
	{
		this.ColorPickerEditor.CustomColors = value;
	}
}
#endregion 

		#region DefaultColor

		private Color defaultColorValue = SystemColors.Control;

		/// <summary>
		/// <see cref="UltraColorPickerColumn.DefaultColor"/>
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraColorPickerColumn_P_DefaultColor") ]
		public Color DefaultColor
		{
			get
			{
				if ( ! this.ColorPickerEditor.IsInEditMode )
					return this.defaultColorValue;

				return this.ColorPickerEditor.DefaultColor;
			}
			set
			{
				if ( ! this.ColorPickerEditor.IsInEditMode )
					this.defaultColorValue = value;
				else
					this.ColorPickerEditor.DefaultColor = value;

				this.SafeDirtyChildElements();
			}
		}

		#endregion // DefaultColor

		#region ColumnOwner

		/// <summary>
		/// Provides services related to an UltraColorPickerColumn.
		/// </summary>
		protected class ColumnOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
		{
			#region Constructor

			/// <summary>
			/// Creates an instance of ColumnOwner for an UltraColorPickerColumn
			/// </summary>
			/// <param name="column">The associated UltraColorPickerColumn</param>
			public ColumnOwner( UltraColorPickerColumn column ) : base( column )
			{
			}
			#endregion // Constructor
		}

		#endregion // ColumnOwner

		#region Events

		/// <summary>
		/// Dummy event used to associate 'AfterCloseUp' method with events which don't have a dda table entry
		/// </summary>
		private static readonly object EVENT_AFTERCLOSEUP = new object();

		/// <summary>
		/// Dummy event used to associate 'AfterDropDown' method with events which don't have a dda table entry
		/// </summary>
		private static readonly object EVENT_AFTERDROPDOWN = new object();

		/// <summary>
		/// Dummy event used to associate 'BeforeDropDown' method with events which don't have a dda table entry
		/// </summary>
		private static readonly object EVENT_BEFOREDROPDOWN = new object();

		#region Editor_AfterCloseUp
		private void Editor_AfterCloseUp( object sender, System.EventArgs e )
		{
			this.OnAfterCloseUp( e );
		}

		/// <summary>
		/// Occurs after the dropdown portion of the field is closed.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.AfterCloseUp"/>
		[ LocalizedDescription("LD_UltraColorPickerColumn_E_AfterCloseUp") ]
		public event System.EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCLOSEUP, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="AfterCloseUp"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnAfterCloseUp( System.EventArgs e )
		{
			System.EventHandler handler =
			  (System.EventHandler)this.Events[ EVENT_AFTERCLOSEUP ];

			if ( null != handler )
				handler( this, e );
		}
		#endregion // Editor_AfterCloseUp

		#region Editor_AfterDropDown
		private void Editor_AfterDropDown( object sender, System.EventArgs e )
		{
			this.OnAfterDropDown( e );
		}

		/// <summary>
		/// Occurs after the dropdown portion of the field is shown.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.AfterDropDown"/>
		[ LocalizedDescription("LD_UltraColorPickerColumn_E_AfterDropDown") ]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERDROPDOWN, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="AfterDropDown"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnAfterDropDown( System.EventArgs e )
		{
			System.EventHandler handler =
				(System.EventHandler)this.Events[EVENT_AFTERDROPDOWN];

			if ( null != handler )
				handler( this, e );
		}
		#endregion // Editor_AfterDropDown

		#region Editor_BeforeDropDown
		private void Editor_BeforeDropDown( object sender, System.ComponentModel.CancelEventArgs e )
		{
			this.OnBeforeDropDown( e );
		}

		/// <summary>
		/// Occurs before the dropdown portion of the field is shown.
		/// </summary>
		/// <seealso cref="EmbeddableEditorBase.BeforeDropDown"/>
		[ LocalizedDescription("LD_UltraColorPickerColumn_E_BeforeDropDown") ]
		public event System.ComponentModel.CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREDROPDOWN, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="BeforeDropDown"/> event.
		/// </summary>
		/// <param name="e">A CancelEventArgs that contains the event data.</param>
		protected virtual void OnBeforeDropDown( System.EventArgs e )
		{
			System.ComponentModel.CancelEventHandler handler =
				(System.ComponentModel.CancelEventHandler)this.Events[EVENT_BEFOREDROPDOWN];

			if ( null != handler )
				handler( this, e as System.ComponentModel.CancelEventArgs ?? new System.ComponentModel.CancelEventArgs() );
		}
		#endregion // Editor_BeforeDropDown

		#endregion // Events
    }
	#endregion // UltraColorPickerColumn
}
