using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// UIElement class used to hold the GroupByBoxPromptUIElement
    /// </summary>
	public class GroupByBoxPromptUIElement : UIElement
	{
        internal GroupByBoxPromptUIElement( GroupByBoxUIElement parent, IUIElementTextProvider promptProvider )
			: base(parent)
		{
            this.promptProvider = promptProvider;
		}

		internal void InitProvider( IUIElementTextProvider promptProvider )
		{
			this.promptProvider = promptProvider;

			if ( null != this.childElementsCollection &&
				this.childElementsCollection.Count > 0 &&
				this.childElementsCollection[0] is DependentTextUIElement )
			{
				((DependentTextUIElement)this.childElementsCollection[0]).InitProvider(promptProvider);
			}
		}

		#region GroupByBox
		/// <summary>
		/// GroupByBox that this element is displaying.
		/// </summary>
		public GroupByBox GroupByBox
		{
			get
			{
				return (GroupByBox)this.Parent.GetContext(typeof(GroupByBox), true);
			}
		}
		#endregion GroupByBox

		#region BorderStyle
		/// <summary>
		/// The border style that should be applied to the UIElement
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
            get
            {
                if ( !StyleUtils.GetCachedPropertyVal( this.GroupByBox.Layout,
                                                       StyleUtils.CachedProperty.BorderStyleGroupByBoxPrompt,
                                                       out object val ) )
                {
                    return (UIElementBorderStyle)StyleUtils.CacheBorderStylePropertyValue( this.GroupByBox.Layout,
                                                                                           StyleUtils.CachedProperty.BorderStyleGroupByBoxPrompt,
                                                                                           StyleUtils.Role.GroupByBoxPrompt,
                                                                                           UIElementBorderStyle.Default,
                                                                                           UIElementBorderStyle.None );
                }

                return (UIElementBorderStyle)val;
            }
		}

		#endregion BorderStyle

		#region InitAppearance
		/// <summary>
		/// Captures the appearance attributes for the element
		/// </summary>
		/// <param name="appearance">AppearanceData structure to be used for setting appearance attributes</param>
		/// <param name="requestedProps">Structure indicating which fields of the <see cref="AppearanceData"/> structure should be set.</param>
		protected override void InitAppearance(
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			this.GroupByBox.ResolvePromptAppearance( ref appearance, requestedProps );
		}
		#endregion InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Called when the UIElement is required to create children elements to represent its underlying object.
		/// </summary>
		protected override void PositionChildElements()
		{
			// we move the existing element out and remember it in case we need one
			// and it happens to be there, we'll just reuse it. This avoids having
			// to create a whole bunch of new objects for each column
			UIElementsCollection oldCollection = this.childElementsCollection;

			// peform the positioning, using a new collection
			this.childElementsCollection = null;

			//get a DependentTextUIElement
			DependentTextUIElement textUIElem = (DependentTextUIElement)
				ExtractExistingElement(oldCollection, typeof(DependentTextUIElement), true);
			
			if ( null == textUIElem )
			{
				// there wasn't one, so we'll have to create a new one
				textUIElem = new DependentTextUIElement( this, this.promptProvider );
			}
			textUIElem.InitProvider(this.promptProvider);

			Rectangle rcInsideBorders = this.RectInsideBorders;
			
			textUIElem.Rect = rcInsideBorders;

			this.ChildElements.Add( textUIElem );
		}


        /// <summary>
        /// Indicates whether the element should be exposed via <see cref="System.Windows.Forms.Accessibility"/> framework.
        /// </summary>
        public override bool IsAccessibleElement
        {
            get 
            {
                // we want this element to show up in accessibility
                return true;
            }
        }

        private System.Windows.Forms.AccessibleObject accessibleObject = null;
        
        /// <summary>
        /// An AccessibleObject that represents the element.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method is only called if the overridden <see cref="IsAccessibleElement"/>
        /// property returns true.</p>
        /// </remarks>
        public override AccessibleObject AccessibilityInstance
        {
            get 
            {
                if (this.accessibleObject == null)
                    this.accessibleObject =  this.GroupByBox.Layout.Grid.CreateAccessibilityInstance(this);

                return this.accessibleObject;
            }
        }

        /// <summary>
        /// Returns the UIRole associated with this element.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                return StyleUtils.GetRole( this.GroupByBox.Layout, StyleUtils.Role.GroupByBoxPrompt );
            }
        }

        #endregion // PositionChildElements

        #region GroupByPromptAccessibleObject

        /// <summary>
        /// Defines the accessibility framework object that represents a <see cref="GroupByBoxPromptUIElement"/>. 
        /// </summary>
        public class GroupByPromptAccessibleObject : UIElementAccessibleObject    
        {
            #region Constructor
            /// <summary>
            /// Creates an instance of <b>GroupByPromptAccessibleObject</b>. 
            /// </summary>
            /// <param name="element">UIElement to create accesssibility object for.</param>
            public GroupByPromptAccessibleObject(GroupByBoxPromptUIElement element) : base(element, System.Windows.Forms.AccessibleRole.StaticText)
            {
            }

            #endregion //Constructor

            /// <summary>
            /// Gets or sets the value of <b>GroupByPromptAccessibleObject</b> name.
            /// </summary>
            /// <value>Returns the name of the <b>GroupByPromptAccessibleObject</b> object.</value>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if (name == null)
                    {
                        name = ((GroupByBoxPromptUIElement)this.UIElement).GroupByBox.Prompt;

                        name = Infragistics.Win.Utilities.StripMnemonics(name);
                    }

                    return name;
                }
                set
                {
                    base.Name = value;
                }
            }
        }
        #endregion //GroupByPromptAccessibleObject


        #region Private Variables


		private IUIElementTextProvider promptProvider;

		#endregion

	}// end of  GroupByBoxPromptUIElement class
	
}// end of namespace
