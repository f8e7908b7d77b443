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
	#region UltraCheckEditorColumn

	/// <summary>
	/// Represents a column using a <see cref="CheckEditor"/> as in-place editor.
	/// </summary>
	[ ToolboxBitmap( typeof( UltraControlBase ), "ToolboxBitmaps.CLR2.UltraCheckEditor.bmp") ]
	public class UltraCheckEditorColumn : UltraColumnBase
	{
		#region Constructors    
   
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCheckEditorColumn"/> class.
		/// </summary>
		public UltraCheckEditorColumn() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCheckEditorColumn"/> class with the specified container.
		/// </summary>
		/// <param name="container">A contains the component.</param>
		/// <exception cref="ArgumentNullException">Container cannot be a null reference.</exception>
		public UltraCheckEditorColumn( IContainer container ) : base( container )
		{
		}

		/// <summary>
		/// Returns an implementation of <see cref="EmbeddableEditorBase"/> which handles editing the value of this column.
		/// This method is called the first time it's required so that a component is only created and initialized if needed.
		/// </summary>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return new CheckEditor( this.Owner as EmbeddableEditorOwnerBase );
		}

		/// <summary>
		/// Initializes the editor component.
		/// </summary>
		protected override void InitializeEditor()
		{
			base.InitializeEditor();

			// Set the default value for CheckAlign to keep the new default behavior consistent with
			// the new grid's editing behavior.
			//
			this.CheckEditor.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			
			this.CheckEditor.AfterCheckStateChanged += new CheckEditor.AfterCheckStateChangedHandler( this.CheckEditor_AfterCheckStateChanged );
			this.CheckEditor.BeforeCheckStateChanged += new CheckEditor.BeforeCheckStateChangedHandler( this.CheckEditor_BeforeCheckStateChanged );
			this.CheckEditor.ValidateCheckState += new CheckEditor.ValidateCheckStateHandler( this.CheckEditor_ValidateCheckState );
		}

		/// <summary>
		/// Returns the owner of <see cref="UltraCheckEditorColumn"/> which provides some necessary implementations.
		/// </summary>
		protected override UltraColumnBase.ColumnOwner CreateOwner()
		{
			return new UltraCheckEditorColumn.ColumnOwner( this );
		}

		/// <summary>
		/// Releases the managed and unmanaged resources used by the <see cref="UltraCheckEditorColumn"/>.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			this.CheckEditor.AfterCheckStateChanged -= new CheckEditor.AfterCheckStateChangedHandler( this.CheckEditor_AfterCheckStateChanged );
			this.CheckEditor.BeforeCheckStateChanged -= new CheckEditor.BeforeCheckStateChangedHandler( this.CheckEditor_BeforeCheckStateChanged );
			this.CheckEditor.ValidateCheckState -= new CheckEditor.ValidateCheckStateHandler( this.CheckEditor_ValidateCheckState );
			
			base.Dispose( disposing );
		}

		#endregion // Constructors

		#region Base Class Overrides

		#region PrepareForEdit
		
		#region ForInternalUIUse

		/// <summary>
		/// Begins an edit operation on a <see cref="UltraDataGridViewCell"/>, selecting the cell if needed and putting the check editor into edit mode.</summary>
		/// <param name="selectAll">True to select all text</param>
		/// <param name="cell">The <see cref="UltraDataGridViewCell"/> to be edited</param>
		protected internal override void PrepareForEdit( bool selectAll, UltraDataGridViewCell cell )
		{
			if ( this.ShouldEnterEditModeResolved &&
				 false == cell.EditorIsInEditMode )
			{
				if ( false == cell.Selected )
					cell.Selected = true;

				this.CheckEditor.EnterEditMode( ControlUIElement.GetElementFromCell( cell ) );

				this.ProcessMouseDown(cell);
				this.ProcessMouseUp(cell);

				this.lastEditorInEditMode = this.Editor;
			}
		}

		#endregion // ForInternalUIUse
		
		#endregion // PrepareForEdit

		#endregion // Base Class Overrides

		#region CheckEditUIElement

		/// <summary>
		/// <see cref="CheckEditor"/>
		/// </summary>
		private CheckEditor CheckEditor
		{
			get
			{
				return this.Editor as CheckEditor;
			}
		}
		
		#endregion // CheckEditUIElement
     
		#region FormattedValueType

		/// <summary>
		/// Value specifies the type you may use to set the formatted value of the cell. Types should be converited from Column.DataType and handled generically.
		/// </summary>
		protected internal override System.Type FormattedValueType
		{
			get
			{
				return typeof( object );
			}
		}

		#endregion // FormattedValueType

		#region OnCellMouseDown

		/// <summary>
		/// Called when the mouse button is pressed down on a cell.
		/// </summary>
		/// <param name="e"></param>
		protected internal override void OnCellMouseDown( DataGridViewCellMouseEventArgs e )
		{
			this.shouldEnterEditMode = true;
			
			base.OnCellMouseDown( e );
		}

		#endregion // OnCellMouseDown        
    
		#region CheckAlign

		/// <summary>
		/// <see cref="UltraCheckEditorColumn"/>
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraCheckEditorColumn_P_CheckAlign") ]
		[ DefaultValue(ContentAlignment.MiddleCenter) ]
		public System.Drawing.ContentAlignment CheckAlign
		{
			get
			{
				return this.CheckEditor.CheckAlign;
			}
			set
			{
				this.CheckEditor.CheckAlign = value;
				this.SafeDirtyChildElements();
			}
		}

		#endregion // CheckAlign

		#region CheckedAppearance

		/// <summary>
		/// <see cref="UltraCheckEditorColumn"/>
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraCheckEditorColumn_P_CheckedAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.AppearanceBase CheckedAppearance
		{
			get
			{
				return this.CheckEditor.CheckedAppearance;
			}
			set
			{
				this.CheckEditor.CheckedAppearance = value;
			}
		}
		#endregion //CheckedAppearance

		#region HotTrackingAppearance

		/// <summary>
		/// <see cref="UltraCheckEditorColumn"/>
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraCheckEditorColumn_P_HotTrackingAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.AppearanceBase HotTrackingAppearance
		{
			get
			{
				return this.CheckEditor.HotTrackingAppearance;
			}
			set
			{
				this.CheckEditor.HotTrackingAppearance = value;
			}
		}

		/// <summary>
		/// Determines whether the editor has a HotTracking <see cref="Appearance"/>.
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool HasHotTrackingAppearance
		{
			get
			{
				return this.CheckEditor.HasHotTrackingAppearance;
			}
		}

		#endregion // HotTrackingAppearance
		
		#region IndeterminateAppearance

		/// <summary>
		/// <see cref="UltraCheckEditorColumn"/>
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraCheckEditorColumn_P_IndeterminateAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public Infragistics.Win.AppearanceBase IndeterminateAppearance
		{
			get
			{
				return this.CheckEditor.IndeterminateAppearance;
			}
			set
			{
				this.CheckEditor.IndeterminateAppearance = value;
			}
		}

		#endregion //IndeterminateAppearance

		#region Style

		/// <summary>
		/// <see cref="UltraCheckEditorColumn"/>
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraCheckEditorColumn_P_Style") ]
		[ DefaultValue(EditCheckStyle.Check) ]
		public EditCheckStyle Style
		{
			get
			{
				return this.CheckEditor.Style;
			}
			set
			{
				this.CheckEditor.Style = value;
				this.SafeDirtyChildElements();
			}
		}

		/// <summary>
		/// <see cref="UltraCheckEditorColumn"/>
		/// </summary>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraCheckEditorColumn_P_ThreeState") ]
		[ DefaultValue(false) ]
		public bool ThreeState
		{
			get
			{
				return this.CheckEditor.ThreeState;
			}
			set
			{
				this.CheckEditor.ThreeState = value;
				this.SafeDirtyChildElements();
			}
		}

		#endregion // Style

		#region ColumnOwner

		/// <summary>
		/// Provides services related to an UltraCheckEditorColumn.
		/// </summary>
		protected class ColumnOwner : UltraColumnBase.ColumnOwner
		{
			#region Constructor

			/// <summary>
			/// Creates an instance of ColumnOwner for an UltraCheckEditorColumn
			/// </summary>
			/// <param name="column">The associated UltraCheckEditorColumn</param>
			public ColumnOwner( UltraCheckEditorColumn column ) : base( column )
			{
			}
			#endregion // Constructor
		}

		#endregion // ColumnOwner

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance of UltraColumnBase from another instance.
		/// </summary>
		/// <param name="source">the instance to initialize from.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			UltraCheckEditorColumn editorSource = source as UltraCheckEditorColumn;
			if ( editorSource == null )
				return;

			this.CheckAlign = editorSource.CheckAlign;
			this.Style = editorSource.Style;
			this.ThreeState = editorSource.ThreeState;

			if ( editorSource.CheckEditor.HasCheckedAppearance )
				this.CheckedAppearance = editorSource.CheckedAppearance.Clone() as AppearanceBase;
			else if ( this.CheckEditor.HasCheckedAppearance )
				this.CheckEditor.ResetCheckedAppearance();

			if ( editorSource.CheckEditor.HasHotTrackingAppearance )
				this.HotTrackingAppearance = editorSource.HotTrackingAppearance.Clone() as AppearanceBase;
			else if ( this.CheckEditor.HasHotTrackingAppearance )
				this.CheckEditor.ResetHotTrackingAppearance();

			if ( editorSource.CheckEditor.HasIndeterminateAppearance )
				this.IndeterminateAppearance = editorSource.IndeterminateAppearance.Clone() as AppearanceBase;
			else if ( this.CheckEditor.HasIndeterminateAppearance )
				this.CheckEditor.ResetIndeterminateAppearance();
		}

		#endregion // InitializeFrom

		#region ResolveAppearancePhase

		#region ForInternalUIUse

		/// <summary>
		/// Resolves the data of the specified appearance.
		/// </summary>
		/// <param name="ownerContext">The <see cref="Control"/> or <see cref="UIElement"/> that contains the appearance, or is causing it to be resolved.</param>
		/// <param name="appearance">The appearance data that has been resolved so far.</param>
		/// <param name="requestedProps">The properties whose values have not yet been resolved.</param>
		/// <param name="area">The area for which the appearance is being resolved.</param>
		/// <param name="hotTracking"><b>True</b> if the element being reolved is being hot-tracked.</param>
		/// <param name="customArea">The name for a custom area for which the appearance is being resolved.</param>
		/// <param name="phase">The <see cref="AppearancePhase"/> being resolved.</param>
		protected internal override void ResolveAppearancePhase( object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea,
			UltraColumnBase.AppearancePhase phase)
		{
			if ( phase == UltraColumnBase.AppearancePhase.Normal && area == EmbeddableEditorArea.Custom )
			{
                if (customArea == CheckState.Indeterminate.ToString())
					this.IndeterminateAppearance.MergeData( ref appearance, ref requestedProps );
                else if (customArea == CheckState.Checked.ToString())
					this.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
			}
			
			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase );
		}
		#endregion // ForInternalUIUse

		#endregion // ResolveAppearancePhase

		#region Events

		/// <summary>
		/// Dummy event used to associate 'AfterCheckStateChanged' method with events which don't have a dda table entry
		/// </summary>
		private static readonly object EVENT_AFTERCHECKSTATECHANGED = new object();

		/// <summary>
		/// Dummy event used to associate 'BeforeCheckStateChanged' method with events which don't have a dda table entry
		/// </summary>
		private static readonly object EVENT_BEFORECHECKSTATECHANGED = new object();

		/// <summary>
		/// Dummy event used to associate 'ValidateCheckState' method with events which don't have a dda table entry
		/// </summary>
		private static readonly object EVENT_VALIDATECHECKSTATE = new object();

		#region CheckEditor_AfterCheckStateChanged

		private void CheckEditor_AfterCheckStateChanged( object sender, EventArgs e )
		{
			this.OnAfterCheckStateChanged (e);
		}

		/// <summary>
		/// Occurs after the editor's check state has been changed either programmatically, through user interaction, or because the filter select condition was changed.
		/// </summary>
		/// <seealso cref="CheckEditor.AfterCheckStateChanged"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_E_AfterCheckStateChanged")]
		public event CheckEditor.AfterCheckStateChangedHandler AfterCheckStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERCHECKSTATECHANGED, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="CheckEditor.AfterCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnAfterCheckStateChanged( EventArgs e )
		{
			CheckEditor.AfterCheckStateChangedHandler handler =
				(CheckEditor.AfterCheckStateChangedHandler)this.Events[ EVENT_AFTERCHECKSTATECHANGED ] ;

			if ( null != handler )
				handler( this, e );
		}
		#endregion // CheckEditor_AfterCheckStateChanged

		#region CheckEditor_BeforeCheckStateChanged

		private void CheckEditor_BeforeCheckStateChanged( object sender, CancelEventArgs e )
		{
			this.OnBeforeCheckStateChanged ( e );
		}

		/// <summary>
		/// Called when the Check State of a CheckEditor will be changes, either interactively or programatically.
		/// </summary>
		/// <seealso cref="CheckEditor.BeforeCheckStateChanged"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_E_BeforeCheckStateChanged")]
		public event CheckEditor.BeforeCheckStateChangedHandler BeforeCheckStateChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_BEFORECHECKSTATECHANGED, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="CheckEditor.BeforeCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">A CancelEventArgs that contains the event data.</param>
		protected virtual void OnBeforeCheckStateChanged( CancelEventArgs e )
		{
			CheckEditor.BeforeCheckStateChangedHandler handler =
				(CheckEditor.BeforeCheckStateChangedHandler)Events[ EVENT_BEFORECHECKSTATECHANGED ];

			if ( null != handler )
				handler( this, e );
		}
		#endregion // CheckEditor_BeforeCheckStateChanged

		#region CheckEditor_ValidateCheckState

		private void CheckEditor_ValidateCheckState( object sender, ValidateCheckStateEventArgs e )
		{
			this.OnValidateCheckState( e );
		}

		/// <summary>
		/// Called when the Check State of a CheckEditor will be changes, either interactively or programatically, but after the BeforeCheckStateChanged event
		/// </summary>
		/// <seealso cref="CheckEditor.ValidateCheckState"/>
		[LocalizedDescription("LD_UltraCheckEditorColumn_E_ValidateCheckState")]
		public event CheckEditor.ValidateCheckStateHandler ValidateCheckState
		{
			add
			{
				this.Events.AddHandler( EVENT_VALIDATECHECKSTATE, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_VALIDATECHECKSTATE, value );
			}
		}

		/// <summary>
		/// Raises the <see cref="CheckEditor.ValidateCheckState"/> event.
		/// </summary>
		/// <param name="e">A ValidateCheckStateEventArgs that contains the event data.</param>
		protected virtual void OnValidateCheckState( ValidateCheckStateEventArgs e )
		{
			CheckEditor.ValidateCheckStateHandler handler =
				(CheckEditor.ValidateCheckStateHandler)Events[ EVENT_VALIDATECHECKSTATE ];

			if ( null != handler )
				handler( this, e );
		}
		#endregion // CheckEditor_ValidateCheckState

		#endregion // Events
    }
	#endregion // UltraCheckEditorColumn
}
