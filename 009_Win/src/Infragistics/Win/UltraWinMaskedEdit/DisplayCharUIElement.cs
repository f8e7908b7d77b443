using System;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// UIElement for DisplayChar object. 
	/// </summary>
	public class DisplayCharUIElement : UIElement
	{
		
		#region Constructor		

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="displayChar">A DisplayCharBase object.</param>
		public DisplayCharUIElement( SectionUIElement parent, DisplayCharBase displayChar )
			: base ( parent )
		{
			this.Initialize( displayChar );
		}

		#endregion // Constructor

		#region Initialize

		internal void Initialize( DisplayCharBase displayChar )
		{
			if ( null == displayChar )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_49") );

			this.PrimaryContext = displayChar;
		}

		#endregion // Initialize

		#region MaskedEditEmbeddableElement
		
		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement 
		{
			get{ return (EditorWithMaskEmbeddableUIElement)this.GetAncestor( typeof( EditorWithMaskEmbeddableUIElement ) ); }
		}

		#endregion // MaskedEditEmbeddableElement

		#region MaskInfo
		
		internal MaskInfo MaskInfo
		{
			get
			{
				EditorWithMaskEmbeddableUIElement maskedEditEmbeddableElement = this.MaskedEditEmbeddableElement;

				return null != maskedEditEmbeddableElement ? maskedEditEmbeddableElement.MaskInfo : null;
			}
		}

		#endregion // MaskInfo

		#region CharHeight

		private int charHeight = 0;

		
		internal int CharHeight
		{
			get{ return this.charHeight; }
			set{ this.charHeight = value; }
		}
		#endregion // CharHeight

		#region DisplayChar

		/// <summary>
		/// Returns the DisplayCharBase object associated with this element.
		/// </summary>
		public DisplayCharBase DisplayChar
		{
			get{ return (DisplayCharBase)this.PrimaryContext; }
		}

		#endregion // DisplayChar

		#region Base class overrides

		// Resolve the ForeColor from the display char and if that's
		// not resolved then resolve it from the masked edit.
		//
		/// <summary>
		/// Resolves the appearance.
		/// </summary>
		/// <param name="appData"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			EditorWithMaskEmbeddableUIElement maskedEditElement = this.MaskedEditEmbeddableElement;
			
			// First resolve appearance from this display char object.
			this.DisplayChar.ResolveAppearance( ref appData, ref requestedProps, maskedEditElement, false );

			// If the fore color is requested but not resolved, resolve it from the masked edit element.
			//
			if ( ( ( requestedProps & AppearancePropFlags.ForeColor ) == AppearancePropFlags.ForeColor )
				&& ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				AppearancePropFlags requestedFC = AppearancePropFlags.ForeColor;

				maskedEditElement.InitAppearanceInternal( ref appData, ref requestedFC );

				if ( 0 == ( requestedFC & AppearancePropFlags.ForeColor ) )
					requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}


		/// <summary>
		/// Overriden. Doesn't draw anything.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}



		/// <summary>
		/// Overriden. Only draws the back color if the display char object hasn't been set.
		/// Masked edit draws the appearance at the section level.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor;

			this.DisplayChar.ResolveAppearance( ref appData, ref requestedProps, this.MaskedEditEmbeddableElement, false );

			if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				base.DrawBackColor( ref drawParams );
		}

		#endregion // Base class overrides

		#region DrawComma

		private void DrawComma( ref UIElementDrawParams drawParams
			, Rectangle rect
			, StringFormat format
			, System.Drawing.SolidBrush foreBrush1
			, System.Drawing.SolidBrush foreBrush2
			, Font baseFont
			, GdiDrawStringFlags gdiDrawStringFlags )
		{
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
			DisplayCharBase dChar = this.DisplayChar;
			dChar.ResolveAppearance( ref appData, ref requestedProps, this.MaskedEditEmbeddableElement, true );

			if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				AppearanceData backAppearanceData = new AppearanceData( );
				AppearancePropFlags backRequestedProps = AppearancePropFlags.BackColor | 
					AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle;

				this.InitAppearance( ref backAppearanceData, ref backRequestedProps );

				// Not fatal, just determination of whether or not to draw the back color like for merged cells
				//
				bool drawBackColor = false;
				if ( backAppearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
					backAppearanceData.BackColor.Equals( appData.BackColor ) )
				{

				}
				else
				{
					drawBackColor = true;
				}

				if ( drawBackColor )
				{
					DrawUtility.DrawBackColor( drawParams.ControlElement == null ? null : drawParams.ControlElement.Control, drawParams.Graphics, ref appData, rect, rect, true, drawParams.AlphaBlendMode );
				}
			}

			Font font = baseFont;
			Font tmpFont = appData.CreateFont( baseFont );
			if ( null != tmpFont )
				font = tmpFont;

			// If the display char has an appearance with fore color then use it
			// to draw in edit/drop modes.
			//
			bool needToDisposeFore = false;
			if ( appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				System.Drawing.SolidBrush tmpForeBrush = drawParams.CreateSolidBrush( appData.ForeColor );
				
				if ( null != tmpForeBrush )
				{
					needToDisposeFore = true;
					foreBrush1 = tmpForeBrush;
				}
			}

			string s = new string( dChar.Section.CommaChar, 1 );

			// In edit mode, its possible that the previous display char is drawn selected. Also
			// set the NoClip flag so the comment is not clipper on the right.
			//
			if ( dChar.DrawSelected )
			{
				DisplayCharBase next = dChar.NextDisplayChar;

				if ( null != next && next.DrawSelected )
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, foreBrush2, rect, format, gdiDrawStringFlags );
				}
				else
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, foreBrush1, rect, format, gdiDrawStringFlags );
                    format.FormatFlags &= ~StringFormatFlags.NoClip;
					
					DrawUtility.DrawString( drawParams.Graphics, s, font, foreBrush2, rect, format, gdiDrawStringFlags );
				}
			}
			else
			{
				DisplayCharBase next = dChar.NextDisplayChar;

				if ( null != next && next.DrawSelected )
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, foreBrush2, rect, format, gdiDrawStringFlags );
                    format.FormatFlags &= ~StringFormatFlags.NoClip;
					
					DrawUtility.DrawString( drawParams.Graphics, s, font, foreBrush1, rect, format, gdiDrawStringFlags );
				}
				else
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, foreBrush1, rect, format, gdiDrawStringFlags );
				}
			}

			if ( null != tmpFont )
				tmpFont.Dispose( ); tmpFont = null;

			if ( needToDisposeFore )
				foreBrush1.Dispose( ); foreBrush1 = null;
		}

		#endregion // DrawComma
		
		#region DrawForeground

		/// <summary>
		/// Draws foreground.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{			
			Rectangle rect = this.RectInsideBorders;			
			Rectangle r = rect;

			if ( this.CharHeight > 0 && this.CharHeight < r.Height )
			{
				r.Y = r.Bottom - this.CharHeight;
				r.Height = this.CharHeight;
			}


			DisplayCharBase dChar = this.DisplayChar;
			char ch = dChar.GetDrawChar();

			if ( 0 == ch ) // Empty
				return;

			Font font = drawParams.Font;

			if ( null == font )
			{
				EditorWithMaskEmbeddableUIElement editorWithMaskEmbeddable =
					this.MaskedEditEmbeddableElement;

				font = ( editorWithMaskEmbeddable.Owner.GetControl( editorWithMaskEmbeddable.OwnerContext ) as Control ).Font;
			}
			

			// Create a copy of the GenericTypographic string format object without
			// some of its existing flags.
			//
			StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone( );
			format.FormatFlags &= ~StringFormatFlags.FitBlackBox;
            format.FormatFlags &= ~StringFormatFlags.LineLimit;
            format.FormatFlags &= ~StringFormatFlags.NoWrap;

			string s = new string(ch, 1);

			// Calculate the width of the comma.
			//
			int commaWidth = 0;
			if ( dChar.DrawComma )
			{
				Size sz, charsFitSize;
				dChar.Section.MeasureChar( drawParams.Graphics, dChar, out sz, out charsFitSize, out commaWidth, this.MaskInfo );
			}
	
			// Now adjust the left over width for the comma. The comma is draw in the
			// right most CommaWidth pixels of the leftover space that remained after
			// drawing the display char.
			//
			r.Width -= commaWidth;

			SolidBrush foreBrush1 = drawParams.TextBrush as SolidBrush;
			SolidBrush foreBrush2 = drawParams.CreateSolidBrush( this.MaskInfo.SelectedTextForeColorResolved );
			DisplayCharBase next = dChar.NextDisplayChar;


			TextRenderingMode textRendering = this.MaskInfo.Owner.GetTextRenderingMode( this.MaskInfo.OwnerContext );
			GdiDrawStringFlags gdiDrawStringFlags = GdiDrawStringFlags.None;
			switch (textRendering)
			{
				case TextRenderingMode.GDI:
				case TextRenderingMode.Default:
					if (textRendering == TextRenderingMode.GDI || !DrawUtility.UseGDIPlusTextRendering)
						gdiDrawStringFlags = GdiDrawStringFlags.GDI | GdiDrawStringFlags.NoPadding;
					break;
				case TextRenderingMode.GDIPlus:
					gdiDrawStringFlags = GdiDrawStringFlags.GDIPlus;
					break;
			}


			if ( dChar.DrawSelected )
			{
				if ( dChar.DrawComma || null != next && next.DrawSelected )
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, 
						foreBrush2, r, format, gdiDrawStringFlags );
                }
				else
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, 
						foreBrush1, r, format, gdiDrawStringFlags );
                    format.FormatFlags &= ~StringFormatFlags.NoClip;

					DrawUtility.DrawString( drawParams.Graphics, s, font, 
						foreBrush2, r, format, gdiDrawStringFlags );
				}
			}
			else
			{
                if (!dChar.DrawComma && null != next && next.DrawSelected)
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, 
						foreBrush2, r, format, gdiDrawStringFlags );
                    format.FormatFlags &= ~StringFormatFlags.NoClip;
					
					DrawUtility.DrawString( drawParams.Graphics, s, font, 
						foreBrush1, r, format, gdiDrawStringFlags );
				}
				else
				{
					format.FormatFlags |= StringFormatFlags.NoClip;
					DrawUtility.DrawString( drawParams.Graphics, s, font, 
						foreBrush1, r, format, gdiDrawStringFlags );
				}
			}


			if ( dChar.DrawComma )
			{
				r = rect;
				r.X = r.Right - commaWidth;
				r.Width = commaWidth;
				format.Alignment = StringAlignment.Center;

				this.DrawComma( ref drawParams, r, format, foreBrush1, foreBrush2, font , gdiDrawStringFlags);
			}

			if ( null != foreBrush2 )
				foreBrush2.Dispose( ); foreBrush2 = null;

			if ( null != format )
				format.Dispose( ); format = null;
		}

        

		#endregion // DrawForeground

        #region UIRole

        // Empty chars and literal chars get their own character uiroles.
        // 
        /// <summary>
        /// Access the UIRole that will be used to provide style settings for the element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                DisplayCharBase displayChar = this.DisplayChar;
                if ( null != displayChar )
				{
					if ( displayChar.IsEmpty )
						return this.GetUIRole(  "MaskPromptChar" );

					if ( !displayChar.IsEditable )
						return this.GetUIRole(  "MaskLiteralChar" );
				}

                return base.UIRole;
            }
        }
        #endregion // UIRole
    }
}
