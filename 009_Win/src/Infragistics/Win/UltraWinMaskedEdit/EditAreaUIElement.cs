using System;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UIElement for EditorWithMask
	/// </summary>
	public class EditAreaUIElement : UIElement
	{
		#region Member vars

		private int sectionsOffset;

		#endregion // Member vars

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element of this ui element.</param>
		public EditAreaUIElement( UIElement parent )
			: base( parent )
		{
		}

		#endregion // Constructor

		#region MaskedEdit

		// MaskedEdit property so we can get to the IsInEditMode and other properties
		// in the masked edit.
		//
		internal EditorWithMask MaskedEdit
		{
			get
			{
				return (EditorWithMask)this.GetContext( typeof( EditorWithMask ), true );
			}
		}

		#endregion // MaskedEdit

		#region MaskedEditEmbeddableElement

		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get{ return (EditorWithMaskEmbeddableUIElement)this.GetAncestor( typeof(EditorWithMaskEmbeddableUIElement) ); }
		}
		#endregion // MaskedEditEmbeddableElement

		#region MaskInfo

		internal MaskInfo MaskInfo
		{
			get
			{
				if ( null != this.MaskedEditEmbeddableElement )
					return this.MaskedEditEmbeddableElement.MaskInfo;

				return null;
			}
		}
		#endregion // MaskInfo

		#region CalcSize

		internal System.Drawing.Size CalcSize( )
		{
			SectionsCollection sections = this.MaskInfo.Sections;

			if ( null == sections )
				return Size.Empty;

			// Also refresh the cached positions of the display chars.
			//
			this.MaskInfo.DirtyDisplayCharLocations( );
            
			int totalWidth = 0;
			int maxHeight = 0;
			int loopCount = sections.Count;
			for ( int i = 0; i < loopCount; i++ )
			{
				SectionBase section = sections[i];
				Size sz = section.CalcSize( );

				totalWidth += sz.Width;
				
				if ( maxHeight < sz.Height )
					maxHeight = sz.Height;
			}


			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.TextHAlign;
			this.MaskInfo.ResolveAppearance( ref appData, ref flags );

			// The x margin is 1/7th of the height.
			//
			double preciseXMargin = (double)maxHeight / 7.0;
			int xMargin = (int)Math.Round( preciseXMargin );


			int rtMargin = 0;
			bool useGdiPlus = false;

			EditorWithMaskEmbeddableUIElement mee = this.MaskedEditEmbeddableElement;
			if ( null != mee )
			{
				useGdiPlus = mee.UseGdiPlus;
				if ( useGdiPlus )
					rtMargin = (int)Math.Ceiling( preciseXMargin );
				else
					rtMargin = (int)Math.Round( preciseXMargin / 2.0 );
			}

            
			if ( HAlign.Center == appData.TextHAlign )
			{
				totalWidth += xMargin + rtMargin;
				this.sectionsOffset = rtMargin;
			}
			else if ( HAlign.Right == appData.TextHAlign )
			{
				// The right margin is only kept in GDI rendering mode. With GDI+
				// rendering the last char ends up not being shown when right aligned.
				//
				totalWidth += xMargin + ( ( useGdiPlus ) ? 0 : rtMargin );
				this.sectionsOffset = rtMargin;
			}
			else
			{
				this.sectionsOffset = xMargin + ( ( useGdiPlus ) ? 0 : rtMargin );
				totalWidth += this.sectionsOffset;
			}
			

			return new Size( totalWidth, maxHeight );
		}

		#endregion // CalcSize

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements. Since EditArea element is not an output element,
		/// PositioChildElements at this level doesn't need to call RollbackState.
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( null == this.MaskedEdit )
				return;

			SectionsCollection sections = null == this.MaskedEditEmbeddableElement.MaskInfo ? null
				: this.MaskedEditEmbeddableElement.MaskInfo.Sections;

			if ( null == sections )
				return;

			UIElementsCollection existingChildElements = this.ChildElements;
			this.childElementsCollection = null;

			// Adjust for margins.
			//
			Rectangle rect = this.RectInsideBorders;
			rect.X += this.sectionsOffset;
			rect.Width -= this.sectionsOffset;

			UIElementsCollection tmpChildElements = new UIElementsCollection( 1 + sections.Count );

			for ( int i = 0, loopCount = sections.Count; i < loopCount; i++ )
			{
				// Get the SectionBase object and its calculated width.
				//
				SectionBase section = sections[i]; 

				// Get the existing SectionUIElement to reuse.
				//
				SectionUIElement sectionElement = UIElement.ExtractExistingElement( existingChildElements, typeof(SectionUIElement), true ) as SectionUIElement;

				Size sz = section.CalcSize( );
				int w = sz.Width;

				// Allow sections with 0 width to be drawn when animating.
				// 
				if ( 0 == w && !this.MaskInfo.IsBeingEditedAndFocused )
					continue;


				if ( null != sectionElement )
				{
					// Initialize the section's element to reuse it.
					//
					sectionElement.Initialize( section );
				}
				else
				{
					sectionElement = new SectionUIElement( this, section );
				}

				sectionElement.Rect = new Rectangle( rect.X, rect.Y, w, rect.Height );
				rect.Offset( w, 0 );
                
				tmpChildElements.Add( sectionElement );
			}

			for ( int i = tmpChildElements.Count - 1; i >= 0; i-- )
			{
				if ( null != tmpChildElements[ i ] )
					this.ChildElements.Add( tmpChildElements[ i ] ); 
			}

			existingChildElements.Clear( );
		}

		#endregion // PositionChildElements

		#region Base class overrides

		/// <summary>
		/// Resolves the appearance. Don't resole appearance for the EditArea ui element.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{			
		}

		/// <summary>
		/// Overriden. Doesn't draw anything.
		/// </summary>
		/// <param name="drawParams">An object that encapsulates all the draw parameters.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overriden. Doesn't draw anything.
		/// </summary>
		/// <param name="drawParams">An object that encapsulates all the draw parameters.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}


		/// <summary>
		/// Overriden. Returns UIElementBorderStyle.None.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // Base class overrides
	}
}
