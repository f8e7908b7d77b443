using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Checkbox user interface element.
	/// </summary>
	public class CheckIndicatorUIElement : UIElement
	{
		#region Private Vars

		private IButtonDrawStateSource buttonDrawStateSource;

		// Used to draw three state checkboxes appropriately.
		// 
		private bool threeState;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="CheckIndicatorUIElement"/>
		/// </summary>
		/// <param name="parent">The parent ui element.</param>
		/// <param name="buttonDrawStateSource"></param>
		public CheckIndicatorUIElement( UIElement parent, IButtonDrawStateSource buttonDrawStateSource ) : base( parent ) 
		{
			this.buttonDrawStateSource = buttonDrawStateSource;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region DrawBackColor

		/// <summary>
		/// Draws the background color. Implementors overriding this method can
		/// take over the painting of the back color.
		/// </summary>
		/// <param name="drawParams">Used to pass draw parameters.</param>
		/// <remarks>
		/// <p class="body">A derived element may not need or want to draw the background color. For
		/// instance, if it is using themes and wants to let the theme manager draw the back color
		/// or if it is using transparency and may not want to draw the back color to avoid artifacts
		/// around the rounded edges, it can override this method and not do anything.</p>
		/// </remarks>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draws the background picture. Implementors overriding this method
		/// can take over the painting of the backround image.
		/// </summary>
		/// <param name="drawParams">Used to pass draw parameters.</param>
		/// <remarks>
		/// <p class="body">A derived element may not need or want to draw the background image.</p>
		/// </remarks>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}
		#endregion DrawImageBackground

		#region DrawBorders

		/// <summary>
		/// Draws the border.  Implementors overriding this method can take
		/// over the painting of the border.
		/// </summary>
		/// <param name="drawParams">Used to pass draw parameters.</param>
		/// <remarks>
		/// <p class="body">A derived element may not need or want to draw the border.</p>
		/// </remarks>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}
		#endregion DrawBorders

		#region DrawForeground

		/// <summary>
		/// Draws the check box check mark. Implementors overriding this method can
		/// take over the painting of the check box check mark.
		/// </summary>
		/// <param name="drawParams">Used to pass draw parameters.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			ButtonState buttonState = this.buttonDrawStateSource.ButtonDrawState;

			if ( drawParams.IsPrint && 1.0f != drawParams.Graphics.PageScale )
			{
				Rectangle rect = this.Rect;
				int width = rect.Width, height = rect.Height;

				Bitmap bitmap = new Bitmap( width, height );
                Graphics graphics = System.Drawing.Graphics.FromImage( bitmap );

				DrawUtility.DrawBackColor( null == drawParams.ControlElement ? null : drawParams.ControlElement.Control, 
					graphics, ref drawParams.AppearanceData, new Rectangle( 0, 0, width, height ), 
					new Rectangle( 0, 0, width, height ), this.Enabled );

                if ( buttonDrawStateSource.CheckState == CheckState.Indeterminate )
                    ControlPaint.DrawMixedCheckBox( graphics, new Rectangle( 0, 0, width, height ),  buttonState);
                else
					ControlPaint.DrawCheckBox( graphics, new Rectangle( 0, 0, width, height), buttonState);
				
				drawParams.Graphics.DrawImage( bitmap, this.Rect, 0, 0, width, height, GraphicsUnit.Pixel );

				if ( null != graphics )
					graphics.Dispose( );
				graphics = null;

				if ( null != bitmap )
					bitmap.Dispose( );
				bitmap = null;
			}
			else
			{
				// Draw a mixed checkbox to accomodate three state checkboxes.
				// 
                if ( buttonDrawStateSource.CheckState == CheckState.Indeterminate )
					drawParams.DrawMixedCheckBox( this.rectValue, buttonDrawStateSource );
				else
					drawParams.DrawCheckBox( this.rectValue, buttonDrawStateSource );
			}
		}		
		#endregion DrawForeground

		#region DrawTheme

		/// <summary>
		/// Draws the themed background for the element
		/// </summary>
		/// <param name="drawParams">Structure containing the draw parameters</param>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// if a CheckBox glyph has been set and the theme is fully transparent,
			// dont try to theme it
			//
			if ( 0 == drawParams.AppearanceData.ThemedElementAlpha )
			{
				GlyphInfoBase ginfo = UIElementDrawParams.GetGlyphInfo( GlyphType.CheckBox, this );
				if ( null != ginfo && ginfo != UIElementDrawParams.StandardCheckBoxGlyphInfo )
					return false;
			}

			return XPThemes.Button.DrawCheckBox( ref drawParams, this.Rect, drawParams.InvalidRect, 
				this.buttonDrawStateSource.ElementButtonState, this.buttonDrawStateSource.CheckState );
		}
		#endregion DrawTheme
		
		/// <summary>
		/// Determines whether clipping should be done.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return this.Rect != this.ClipRect;
			}
		}

		#region Region
		/// <summary>
		/// Region of space occupied by this UIElement.
		/// </summary>
		public override Region Region
		{
			get
			{
				// The clip rect is equivalent to the check box's region.
				//
				return new Region( this.ClipRect );
			}
		}
		#endregion Region
		
		#endregion Base Class Overrides

		#region Checked

		// Used to draw a checkbox appropriately.
		// 
		internal bool ThreeState
		{
			get{ return this.threeState; }
			set{ this.threeState = value; }
		}

		#endregion Checked
	}
}
