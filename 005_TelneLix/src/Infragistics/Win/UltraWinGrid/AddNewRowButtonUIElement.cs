using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Implements the Ui for the add row button in the AddNewBox.
	/// </summary>
	public class AddNewRowButtonUIElement : ButtonUIElement
	{
		private System.Windows.Forms.AccessibleObject accessibleObject;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="band"></param>
        public AddNewRowButtonUIElement(UIElement parent, UltraGridBand band)
            : base(parent)
		{
			this.Initialize ( band );
            this.ElementClick += new UIElementEventHandler(LeftClick);
		}
		#region Initialize
		internal void Initialize(UltraGridBand band)
		{
			this.PrimaryContext = band;
		}

		#endregion	//Initialize

		#region OnDispose

		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
            this.ElementClick -= new UIElementEventHandler(LeftClick);
			base.OnDispose();
		}
		#endregion // OnDispose

		#region Enabled

		/// <summary>
		/// Returns false if button is not enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				return base.Enabled ? this.Band.AddNewBoxButtonEnabledResolved : false;
			}
		}

		#endregion  // Enabled

		#region Band

		/// <summary>
		/// The <see cref="UltraGridBand"/> from the <see cref="UIElement.PrimaryContext"/>
		/// </summary>
		protected UltraGridBand Band
		{
			get
			{
				return (UltraGridBand)this.PrimaryContext;
			}
		}
		#endregion // Band

		#region ButtonStyle

		/// <summary>
		/// Returns the resolved button style of the add row button.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraGridBand band = this.Band;
				return band.Layout.AddNewBox.GetButtonStyleResolved( band );
			}
		}

		#endregion // ButtonStyle

		#region InitControlAppearance

		/// <summary>
		/// Initializes the appearance from the control's settings.
		/// </summary>
		/// <param name="appData">Appearance container to be filled in.</param>
		/// <param name="flags">Specifies the required properties.</param>
		protected override void InitControlAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			base.InitControlAppearance( ref appData, ref flags );
			this.Band.Layout.AddNewBox.ResolveButtonAppearance( ref appData, ref flags, false );
		}
		#endregion // InitControlAppearance
		
		#region InitializeDefaultAppearance

		/// <summary>
		/// Called to initialize the default look of an element. An element restores
		/// the original settings by resetting any depending attributes
		/// </summary>
		/// <param name="appData">Appearance container to be filled in.</param>
		/// <param name="flags">Specifies the required properties. The element should remove a property from the flag when it sets it.</param>
		protected override void InitializeDefaultAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			base.InitializeDefaultAppearance(ref appData, ref flags);

			// Apply the settings from the AddNewBox.ButtonAppearance along with its
			// default values.
			//
			this.Band.Layout.AddNewBox.ResolveButtonAppearance(ref appData, ref flags, true);
		}

		#endregion InitializeDefaultAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements and shows the hotkey prefix of the caption.
		/// </summary>
        protected override void PositionChildElements()
        {
			base.PositionChildElements();

			// Make sure the hotkey accelerators are shown underlined under the button caption.
			// 
			TextUIElementBase textElem = this.textElement;
			if ( null == textElem )
				textElem = (TextUIElementBase)this.GetDescendant( typeof( TextUIElementBase ) );
			if ( null != textElem )
				textElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
		}

        #endregion // PositionChildElements

		#region Event Handlers

		#region LeftClick

		private void LeftClick( object sender, UIElementEventArgs e )
		{
			if ( this.Enabled )
			{
				Band.InternalAddNew();
			}
        }
        #endregion //LeftClick

		/// <summary>
		/// Determines if the element wants mouse hover notifications.
		/// </summary>
		protected override bool WantsMouseHoverNotification { get { return true; } }

		#region OnMouseHover

		/// <summary>
		/// Called when the mouse is stationary for the hover interval over the element.
		/// </summary>
		protected override void OnMouseHover()
		{
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			if ( this.Band.AddButtonToolTipText != null )
			{
				ToolTip toolTip = grid.TooltipTool;
				if ( toolTip != null )
				{
					toolTip.SetMargin( 1, 1, 1, 1 );

                    toolTip.ToolTipText = this.Band.AddButtonToolTipText;
					toolTip.Show();
				}
			}
		}
		#endregion // OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Invoked when the mouse moves off the element.
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave();

			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
			if ( null == grid )
				return;

			if ( grid.HasTooltipTool )
			{
				ToolTip t = grid.TooltipTool;
				if ( null != t )
				{
					t.Hide();
				}
			}
		}
		#endregion // OnMouseLeave

		#endregion	// Event Handlers

		#region IsAccessibleElement

		/// <summary>
		/// Property: Returns true if the element exposes accessibility information.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion // IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the IAccessibleObect instance associated with this element
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.accessibleObject )
					this.accessibleObject = this.Band.Layout.Grid.CreateAccessibilityInstance( this );

				return this.accessibleObject;
			}
		}
		#endregion // AccessibilityInstance

		#region DrawTheme

		/// <summary>
		/// Draws the element using the themes only for the Windows XP command button style.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>True if the element was drawn with the themes.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if ( this.ButtonStyle == UIElementButtonStyle.WindowsXPCommandButton )
				return base.DrawTheme( ref drawParams );

			return false;
		}

		#endregion // DrawTheme

		#region  AddNewButtonAccessibleObject Implementation

		/// <summary>
        ///  Class AddNewButtonAccessibleObject.
        /// </summary>
        public class AddNewButtonAccessibleObject : ButtonUIElementBase.ButtonElementAccessibleObject
        {
            #region  AddNewButtonAccessibleObject

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="element">The add row button element.</param>
            public AddNewButtonAccessibleObject(AddNewRowButtonUIElement element)
                : base(element)
            {
            }

            #endregion

            #region Private Properties 

            private AddNewRowButtonUIElement Button
            {
                get
                {
                    return base.UIElement as AddNewRowButtonUIElement;
                }
            }

            private UltraGridBand Band
            {
                get
                {
                    return this.Button.Band;
                }
            }

            #endregion

            #region Overrides

            /// <summary>
            /// Returns the mnemonic of the button caption.
            /// </summary>
            public override string KeyboardShortcut
            {
                get
                {
                    char c = Utilities.GetFirstMnemonicChar(this.Band.AddButtonCaptionResolved);
                    if (c != (char)0)
                        return new string(c, 1);
                    return null;
                }
            }

            /// <summary>
            /// Returns or sets the name of the accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;
                    if (null == name)
                        name = Utilities.StripMnemonics(this.Band.AddButtonCaptionResolved);
                    return name;
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion
        }
		#endregion //AddNewButtonAccessibleObject implementation

		#region UIRole

		/// <summary>
		/// Gets the UIRole object for the current element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
                return StyleUtils.GetRole(this.Band, StyleUtils.Role.AddNewBoxButton);
			}
		}
		#endregion UIRole
	}
}
