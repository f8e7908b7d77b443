#region Using directives

using System;
using System.Drawing;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The element of a section of a mask in the edit area; holds a <see cref="DisplayCharUIElement"/> for each
	/// display char that is drawn.
	/// </summary>
	public class SectionUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Creates the element of a section.
		/// </summary>
		/// <param name="parent">The edit area element.</param>
		/// <param name="section">The section displayed.</param>
		public SectionUIElement( UIElement parent, SectionBase section )
			: base( parent )
		{
			this.Initialize( section );
		}

		#endregion // Constructor

		#region Initialize

		internal void Initialize( SectionBase section )
		{
			if ( null == section )
				throw new ArgumentNullException( "section" );

			this.PrimaryContext = section;
		}

		#endregion // Initialize

		#region Section

		/// <summary>
		/// Returns the section displayed.
		/// </summary>
		public SectionBase Section
		{
			get { return (SectionBase)this.PrimaryContext; }
		}

		#endregion // Section

		#region Base Class Overrides

		/// <summary>
		/// Positions an element for each display char that is drawn, at the char regions the mask info measured.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			SectionBase section = this.Section;
			Rectangle[] charRects = section.CalcCharRegions( );
			Rectangle rect = this.Rect;
			int rectIndex = 0;

			for ( int i = 0, count = section.DisplayChars.Count; i < count && null != charRects && rectIndex < charRects.Length; i++ )
			{
				DisplayCharBase displayChar = section.DisplayChars[i];

				// the mask info only measures the chars that are drawn
				if ( '\0' == displayChar.GetDrawChar( ) )
					continue;

				Rectangle charRect = charRects[ rectIndex++ ];

				DisplayCharUIElement element = UIElement.ExtractExistingElement( oldElements, typeof( DisplayCharUIElement ), true ) as DisplayCharUIElement;

				if ( null == element )
					element = new DisplayCharUIElement( this, displayChar );
				else
					element.Initialize( displayChar );

				element.Rect = new Rectangle( rect.X + charRect.X, rect.Y, charRect.Width, rect.Height );
				this.ChildElements.Add( element );
			}

			if ( null != oldElements )
				oldElements.Clear( );
		}

		/// <summary>
		/// The display chars draw their own appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
		}

		/// <summary>
		/// The display chars draw their own back color.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// The display chars draw their own background.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Sections have no borders.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		#endregion // Base Class Overrides
	}
}
