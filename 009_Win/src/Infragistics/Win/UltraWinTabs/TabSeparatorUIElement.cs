
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// TabSeparatorUIElement derived from UIElement class. 
	/// </summary>
	public class TabSeparatorUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UIElement"/>
		/// </summary>
		/// <param name="parent">The parent for this UIElement</param>
		/// <remarks>
		/// <para class="body">
		/// If you create <see cref="UIElement">UIElements</see> derived from this class, these must be referenced in their constructors and should not be 
		/// otherwise instantiated. If items are supported on your element, you must add an invoke this constructor in the constructor
		/// for your <see cref="TabManager">TabManager</see> derived class in the <b>InitTabUIElements()</b> method.
		/// </para>
		/// </remarks>
		public TabSeparatorUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion // Constructor

		#region DrawBorders

		/// <summary>
		/// Overrides <see cref="UIElement.DrawBorders"/>
		/// </summary>
		/// <param name="drawParams">
		/// <see cref="UIElementDrawParams">Drawing params.</see> <see cref="UIElementDrawParams.DrawStage"/>
		/// determines whether this call is to erase the background portion of the element area or to paint the foreground.</param>
		/// <remarks>
		/// <para class="note">
		/// <b>Note</b> Do not call base when overriding this method
		/// </para>
		/// </remarks>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			TabManager tabManager = this.GetContext( typeof( TabManager ), true ) as TabManager;

			if ( null != tabManager )
				tabManager.DrawTabSeparator( tabAfter, ref drawParams );
		}

		/// <summary>
		/// The tab item on the left (when tabs are laid out horizontally) or at the top (when tabs are laid out vertically)
		/// of the separator element this method is being called for. This tab item is used to get appearance and 
		/// other data to render the element.
		/// <seealso cref="TabManager.DrawTabSeparator"/>
		/// </summary>
		internal ITabItem TabAfter
		{
			get
			{
				return this.tabAfter;
			}
			set
			{
				this.tabAfter = value;
			}
		}

		#endregion

		#region Vertical 

		/// <summary>
		/// Specifies orientation of this element
		/// </summary>
		/// <remarks>Set this to true to make this element vetical. False by default.</remarks>
		public bool Vertical
		{
			get{
				return this.vertical;
			}
			set
			{
				if ( this.vertical == value )
					return;

				this.vertical = value;

				if (!this.IsDrawing)
					this.Invalidate();
			}
		}
	
		#endregion // Vertical

		#region Member Variables

		private bool vertical;
		private ITabItem tabAfter;

		#endregion // Member Variables

        #region DrawBackColor

        /// <summary>
        /// Draws the back color of the element.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure containing helpful info for drawing the element.</param>
        /// <remarks>
        /// <p class="note"><b>Note:</b> Be sure not to call the base class's method when overriding this one.</p>
        /// </remarks>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // do nothing
        }

        #endregion //DrawBackColor
    }

    // A separate separator element for tab buttons, so tab buttons can be themed
    // to look like buttons.
    #region TabButtonSeparatorUIElement
    /// <summary>
    /// UIElement used to display a separator before a tab button.
    /// </summary> 
    public class TabButtonSeparatorUIElement : TabSeparatorUIElement
    {
        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="TabButtonSeparatorUIElement"/>	
        /// </summary>
        /// <param name="parent">The parent for this UIElement</param>
        /// <remarks>
        /// <para class="body">
        /// If you create <see cref="UIElement">UIElements</see> derived from this class, these must be referenced in their constructors and should not be 
        /// otherwise instantiated. If items are supported on your element, you must add an invoke this constructor in the constructor
        /// for your <see cref="TabManager">TabManager</see> derived class in the <b>InitTabUIElements()</b> method.
        /// </para>
        /// </remarks>
        public TabButtonSeparatorUIElement(UIElement parent)
            : base(parent)
        {

        }
        #endregion //Constructor

    }
    #endregion //TabButtonSeparatorUIElement
}
