namespace Infragistics.Win
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Design;	
	using Infragistics.Shared;
    using System.Drawing.Text;

    /// <summary>
    /// UIElement class used to represent a line of text.
    /// </summary>
    /// <remarks>
    /// <para class="body">The TextUIElement class is used to display a string. The alignment of the string within the element 
    /// can be set using the TextHAlign and TextVAlign properties.</para>
    /// </remarks>
    public class TextUIElement : TextUIElementBase
    {
        #region Member Variables

        private bool vertical;
        private bool multiLine;
        private bool wrapText;
        private Size padding;
        private string text;
        private UIElementBorderStyle borderStyle;
        private Border3DSide borderSides;
        private HAlign textHAlign;
        private VAlign textVAlign;
        private HotkeyPrefix hotkeyPrefix;

        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Creates a new instance of the TextUIElement class with the specified parent element and text.
        /// </summary>
        /// <param name="parent">The parent element containing this element.</param>
        /// <param name="text">The text to be displayed</param>
        public TextUIElement(UIElement parent, string text) : base(parent)
        {
            this.text = text;
            this.borderStyle = UIElementBorderStyle.None;
            this.borderSides = Border3DSide.All;
            this.textHAlign = HAlign.Default;
            this.textVAlign = VAlign.Default;
            this.vertical = false;
            this.hotkeyPrefix = HotkeyPrefix.None;
        }

        #endregion // Constructor
        
        #region InitAppearance

		/// <summary>
		/// Used to initialize the appearance of element. 
		/// </summary>
		/// <param name="appearance">An appearance object.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && 
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) &&
                HAlign.Default != this.textHAlign )
            {                
                appearance.TextHAlign = this.textHAlign;                
                requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
            }

            if( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) && 
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) &&
                VAlign.Default != this.textVAlign )
            {
                appearance.TextVAlign = this.textVAlign;
                requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
            }            
        }

		#endregion InitAppearance

		#region TextHAlign

		/// <summary>
        /// Sets or gets the alignment of the text in the containing element.
        /// </summary>
        /// <remarks>
        /// <para class="body">The Align property is used to set how the items are aligned inside the containing element.</para>
        /// </remarks>
        public HAlign TextHAlign
        {
            get 
            {
                return this.textHAlign;
            }
            set 
            {
                if ( this.textHAlign != value )
                {
                    if ( !Enum.IsDefined( typeof( HAlign ), value ) )                            
                        throw new ArgumentException();

                    this.textHAlign = value;

                    if ( false == this.Parent.IsDrawing )
                        this.Invalidate( );
                }
            }
        }

        #endregion // TextHAlign

        #region TextVAlign

		/// <summary>
        /// Sets or gets the alignment of the text in the containing element.
        /// </summary>
        /// <remarks>
        /// <para class="body">The Align property is used to set how the items are aligned inside the containing element.</para>
        /// </remarks>
        public VAlign TextVAlign
        {
            get 
            {
                return this.textVAlign;
            }
            set 
            {
                if ( this.textVAlign != value )
                {
                    if ( !Enum.IsDefined( typeof( VAlign ), value ) )                            
                        throw new ArgumentException();

                    this.textVAlign = value;

                    if ( false == this.Parent.IsDrawing )
                        this.Invalidate( );
                }
            }
        }

        #endregion // TextVAlign

        #region DefaultTextHAlign, DefaultTextVAlign

		/// <summary>
		/// The horizontal alignment the text takes when the element sets none: the one the appearances of
		/// its parents resolve to, else Left (as the text is drawn).
		/// </summary>
		public HAlign DefaultTextHAlign
		{
			get
			{
				HAlign hAlign = this.ResolveParentAlignment( ).TextHAlign;
				return HAlign.Default != hAlign ? hAlign : HAlign.Left;
			}
		}

		/// <summary>
		/// The vertical alignment the text takes when the element sets none: the one the appearances of
		/// its parents resolve to, else Top (as the text is drawn).
		/// </summary>
		public VAlign DefaultTextVAlign
		{
			get
			{
				VAlign vAlign = this.ResolveParentAlignment( ).TextVAlign;
				return VAlign.Default != vAlign ? vAlign : VAlign.Top;
			}
		}

		private AppearanceData ResolveParentAlignment( )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

			if ( null != this.Parent )
				this.Parent.ResolveParentAppearance( ref appData, ref flags );

			return appData;
		}

        #endregion // DefaultTextHAlign, DefaultTextVAlign

        #region Text

        /// <summary>
        /// Gets or sets the text in the UI element.
        /// </summary>
        public override string Text
        {
            get 
            { 
                return this.text;
            }
            set
            {
                this.text = value;

                if ( false == this.Parent.IsDrawing )
                    this.Invalidate();
            }
        }

        #endregion // Text

        #region MultiLine

        /// <summary>
        /// Indicates whether to show all text (regardless of length) or only as much as
        /// will fit in the space available to display the element.
        /// </summary>
        public override bool MultiLine
        {
            get { return this.multiLine; }
            set { this.multiLine = value; }
        }

        #endregion // MultiLine

        #region WrapText

        /// <summary>
        /// When multiline is false, indicates whether to display lines that are too wide to fit
        /// in the space available using an ellipsis (false) or to cut off the words (true).
        /// </summary>
        public override bool WrapText
        {
            get { return this.wrapText; }
            set { this.wrapText = value; }
        }

        #endregion // WrapText

        #region Vertical

        /// <summary>
        /// Indicates whether to display the text vertically (rotated).
        /// </summary>
        public override bool Vertical
        {
            get { return this.vertical; }
            set { this.vertical = value; }
        }

        #endregion // Vertical

		#region Padding

		/// <summary>
		/// Determines how much extra space to add around the text (overriden).
		/// </summary>
		public override Size Padding
		{
			get { return this.padding; }
			set { this.padding = value; }
		}
		#endregion // Padding

		#region BorderStyle

		/// <summary>
        /// Sets or gets the border style of the element.
        /// </summary>
        /// <remarks>
        /// <para class="body">Gets or sets the border style of the element.
        /// </para>
        /// <blockquote>
        /// Note: Assigning Infragistics Appearance will ignore this property.
        /// </blockquote>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
                    throw new ArgumentException();

                this.borderStyle = value;
            }
        }
        #endregion // BorderStyle

        #region BorderSides

		/// <summary>
        /// Sets or gets the which sides to draw relief on the element
        /// </summary>
        public override Border3DSide BorderSides
        {
			get { return this.borderSides; }
			set { this.borderSides = value; }
        }
		#endregion //BorderSides

		#region HotkeyPrefix

		/// <summary>
		/// Gets or sets the display style of the hotkey prefix.
		/// </summary>
		public override HotkeyPrefix HotkeyPrefix
		{
			get
			{
				return this.hotkeyPrefix;
			}
			set
			{
				this.hotkeyPrefix = value;
			}
		}

		#endregion HotkeyPrefix
    }
}
