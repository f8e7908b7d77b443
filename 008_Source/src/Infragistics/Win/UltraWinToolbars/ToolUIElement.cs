using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a UI element for a ToolBase object
	/// </summary>
	public class ToolUIElement : UIElement
	{
		#region Private Variables

		private ToolBase tool;

        #endregion Private Variables

        #region Constructor

        internal ToolUIElement(UIElement parent, ToolBase tool) : base(parent)
		{
			this.InitializeElement(tool);
		}

        #endregion Constructor

        #region Base Class Overrides

        #region BorderStyle

        /// <summary>
		/// Returns/sets the borders to draw.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get			
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( null == manager )
					return UIElementBorderStyle.Default;

				if ( this.tool.DrawAsActive && this.ActiveBorders )
				{
					if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
						return UIElementBorderStyle.RaisedSoft;
					else
						return UIElementBorderStyle.Solid;
				}
				else
					return UIElementBorderStyle.None;					
			}
		}

        #endregion BorderStyle

        #region InitAppearance

        /// <summary>
        /// Initializes the ToolButtonUIElement to resolve the structure containing the appearance information for this object and determine which properties the
        /// caller needs to resolve.
        /// </summary>
        /// <param name="appearance">An AppearanceData structure whose members contain the Appearance properties for this object</param>
        /// <param name="requestedProps">An AppearancePropFlags enumeration that when passed in specify which properties are being requested, and when returned specify the properties that are still unresolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.tool.ResolveAppearance( ref appearance, ref requestedProps, this.tool.DrawAsActive, this.tool.IsPressed );
		}

        #endregion InitAppearance

        #region OnClick

        /// <summary>
        /// Called when the element is clicked.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            if ( this.ToolbarsManager != null )
            {				
				if ( !this.ToolbarsManager.Customizing )
				{
                    this.tool.IncrementClickCount();

                    // Check whether activetool is still the same as this tool. It could have been
                    // changed in the call to OnToolHighlighted by a subclass.
                    //
                    if ( this.ToolbarsManager.ActiveTool != this.tool )
                        this.ToolbarsManager.InternalSetActiveTool( this.tool, true, true, true );

                    if ( this.ToolbarsManager.ActiveTool == this.tool )
                        this.tool.OnToolClick();
				}
            }
        }

        #endregion OnClick

        #region OnDoubleClick

        /// <summary>
        /// Called when the control is double clicked.
        /// </summary>
        /// <param name="adjustableArea">Indicates if this object or it's parent contains the 
        /// adjustable area.</param>
        protected override void OnDoubleClick( bool adjustableArea )
        {
            this.OnClick();
        }

        #endregion OnDoubleClick

        #region OnMouseEnter

        /// <summary>
        /// Called when the user's mouse has entered the UIElement.
        /// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter();

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

            // only set the active tool when not customizing
			if ( !manager.Customizing )
				manager.InternalSetActiveTool( this.tool, true, false );
		}

        /// <summary>
        /// Called when the user's mouse has left the UIElement.
        /// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			this.tool.ForceDrawAsActive = false;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager == null )
				return;

			// When the user is editing a tool and we drag the tool out of the toolbar,
			// OnMouseLeave gets called after the tool enters button editor was hidden
			// because it had tool editor using it. Thus the tool button would try to 
			// slide it's button editor out of the visible region and make the button
			// editor visible. So prevent that. Haven't figured out why OnMouseLeave
			// gets called after the tool has lost focus. 
			// 
			if ( !manager.Customizing && null == manager.ToolBeingEdited )
			{					
				ToolBase active = manager.ActiveTool;

				// If the active tool is the same as this.tool then call DeactivateToolUnlessOwnerHasCapture
				//
				if (active == this.tool ||
					active == this.tool.UnderlyingTool)
					this.tool.DeactivateToolUnlessOwnerHasCapture( );
			}
		}

        #endregion OnMouseEnter

        #region UIRole

        /// <summary>
        /// Returns the UIRole for this element.
        /// </summary>
		public override UIRole UIRole
		{
			get
			{
				ToolBase stylable = this.tool;

				if (stylable != null)
					if ( stylable.OwnerIsRibbonGroup )
						return stylable.UIRoleOnRibbonGroups;
					else
						return stylable.UIRoleOnToolbars;

				return null;
			}
		}

		#endregion UIRole

		#endregion Base Class Overrides

		#region Properties

			#region Public Properties

				#region Tool

		/// <summary>
		/// Returns the tool.
		/// </summary>
		public ToolBase Tool { get { return this.tool; } }

				#endregion Tool

				#region ToolbarManager

        /// <summary>
        /// Returns the toolbars manager to which we belong.
        /// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.tool.ToolbarsManager; }
		}

				#endregion ToolbarManager

			#endregion Public Properties

			#region Protected Properties

				#region ActiveBorders

		/// <summary>
		/// Returns whether to draw the borders on the tool to be of active type. Derived classes can access it to
		/// decide whether to draw the borders as active or not.
		/// </summary>
		protected internal virtual bool ActiveBorders
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager == null )
					return false;

				if ( manager.ToolBeingEdited != null )
					return false;

				if ( manager.ActiveTool != this.tool )
					return false;

				if ( manager.ToolbarWithCapture != null )
				{
					if ( this.tool.OwnerIsToolbarInternal && this.tool.OwningToolbarInternal == manager.ToolbarWithCapture )
						return true;
					else if ( this.tool.OwnerIsToolbarInternal && ToolbarType.Popup == this.tool.OwningToolbarInternal.ToolbarType )
						return true;
					else
						return false;
				}
					
				if ( manager.RibbonGroupWithCapture != null )
				{
					if ( this.tool.OwnerIsRibbonGroup && this.tool.OwningRibbonGroup == manager.RibbonGroupWithCapture )
						return true;
					else
						return false;
				}
				else if ( manager.ToolOwnerWithCapture != null && this.tool.IsWithinOwner( manager.ToolOwnerWithCapture ) )
					return true;

				if ( manager.ToolOwnerWithCapture == null )
					return true;
				else
					return false;
			}
		}

				#endregion ActiveBorders

			#endregion Protected Properties

			#region Internal Methods

				#region InitializeElement

		internal void InitializeElement( ToolBase tool )
		{
			this.PrimaryContext = tool;
			this.tool = tool;
		}

				#endregion InitializeElement

			#endregion Internal Methods

		#endregion Properties
	}
}
