using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Interface for objects which can offer up a <see cref="CheckState"/>. This will commonly be implemented
	/// by elements which paint check states (such as <see cref="CheckBoxUIElement"/>) which would like to 
	/// cooperate by (a) drawing other elements (that they own) which are part of their UI and will toggle with
	/// the parent element based on its <see cref="CheckState"/> value, and by (b) optionally use the
	/// <see cref="OptionButtonIndicatorUIElement"/>
	/// </summary>
	public interface IButtonDrawStateSource
	{
		/// <summary>
		/// Gets the check state of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>CheckState</b> of an element determines how the element is painted. For example, a <see cref="CheckBoxUIElement"/> 
		/// which is in the <see cref="CheckState.Checked"/> state will make its checkmark visible. Similarly, a <see cref="OptionButtonUIElement"/>
		/// which is checked will have the appearance of the 'button' that has popped inward to indicate its checked state.
		/// </p>
		/// <p class="body">
		/// Also note that elements, such as <see cref="UltraOptionSet"/>, which offer little to no visual difference between checked and 
		/// unchecked states still use their <b>CheckState</b> to indicate where user interaction will flow. Also the <b>CheckState</b>
		/// is the preferred mechanism a developer should use to detect (and/or set) the value of an element since the state will always
		/// be valid regardless of whether the element is visually percieved as different in states such as checked and unchecked.
		/// </p>
		/// </remarks>
		/// <seealso cref="ICheckState"/>
		/// <seealso cref="Infragistics.Win.Misc.Option"/>
		/// <seealso cref="Infragistics.Win.Misc.Option.CheckedState"/>
		/// <seealso cref="CheckBoxUIElement"/>
		/// <seealso cref="CheckBoxUIElement.CheckState"/>
		/// <seealso cref="UltraCheckEditor"/>
		/// <seealso cref="Infragistics.Win.Misc.Check"/>
		/// <seealso cref="Infragistics.Win.Misc.Check.CheckedState"/>
		/// <seealso cref="OptionButtonUIElement"/>
		/// <seealso cref="OptionButtonUIElement.CheckState"/>
		/// <seealso cref="UltraOptionSet"/>
		/// <seealso cref="UltraOptionSet.SelectedIndex"/>
		CheckState CheckState { get;}

		/// <summary>
		/// Gets the ButtonState of the button element
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>ButtonState</b> indicates the state of the element with respect to its composite state for mouse-related actions such as hit-testing and 
		/// mouse down/hover indication.
		/// </p></remarks>
		UIElementButtonState ElementButtonState { get;}

		/// <summary>
		/// Gets the <see cref="ButtonState"/> which can be passed to various drawing routines which expect
		/// <see cref="ButtonState"/> instead of an <see cref="UIElementButtonState"/> parameter.
		/// </summary>
		ButtonState ButtonDrawState { get;}
	}

	/// <summary>
	/// Specialized subclass of the UIElement class which is used to draw the Indicator
	/// for a specialized check UIElement such as CheckBoxUIElement or OptionButtonUIElement.
	/// </summary>
	public class OptionButtonIndicatorUIElement : UIElement
	{
		#region Member Vairables
		private IButtonDrawStateSource	buttonDrawStateSource;
		#endregion Member Vairables

		#region Constructor
		/// <summary>
		/// Constructor for the OptionButtonIndicatorUIElement class.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/> to which the check indicator element will be added.</param>
		/// <param name="buttonDrawStateSource">The object which implements the <see cref="IButtonDrawStateSource"/> from which
		/// the element will get the state required to determine how it should be drawn, such as unchecked, checked, hot, etc.</param>
		public OptionButtonIndicatorUIElement( UIElement parent, IButtonDrawStateSource buttonDrawStateSource ) : base( parent )
		{
			this.buttonDrawStateSource = buttonDrawStateSource;
		}

		#endregion Constructor
	
		#region SimularToOptionSetItemElement

		#region DrawBackColor
		/// <summary>
		/// Drawing is managed by Drawforeground.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Drawing is managed by Drawforeground.
		}
		#endregion //DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Overridden. Called to provide custom drawing of an element's image background.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> which contains the information required for the derived class to perform its rendering</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			//do nothing because ControlPaint.Draw... methods do everything for us, no need to call base instance method to do extra crap			
		}
		#endregion //DrawImageBackground

		#region DrawBorders
		/// <summary>
		/// Overridden. Called to provide custom drawing of an element's borders.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> which contains the information required for the derived class to perform its rendering</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			//do nothing because ControlPaint.Draw... methods do everything for us, no need to call base instance method to do extra crap
		}
		#endregion //DrawBorders

		#region DrawForeground
		/// <summary>
		/// Overridden. Called to provide custom drawing of an element's foregrounds.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> which contains the information required for the derived class to perform its rendering</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			//	Redirect drawing through the drawing buffer when printing
			//	and we're resizing to accomodate printer resolution
			if ( drawParams.IsPrint && 1.0f != drawParams.Graphics.PageScale )
			{
				Rectangle rect = this.Rect;
				int width  = rect.Width;
				int height = rect.Height;

				Bitmap bitmap = new Bitmap( width, height );
				Graphics graphics = System.Drawing.Graphics.FromImage( bitmap );

				//	Draw into the buffer rather than the destination surface
				//	
				DrawUtility.DrawBackColor( drawParams.ControlElement != null ? drawParams.ControlElement.Control : null, graphics, 
					ref drawParams.AppearanceData, new Rectangle( 0, 0, width, height ), new Rectangle( 0, 0, width, height ), this.Enabled );

				ControlPaint.DrawRadioButton(graphics, new Rectangle(0, 0, width, height), this.buttonDrawStateSource.ButtonDrawState);
				drawParams.Graphics.DrawImage( bitmap, rect, 0, 0, width, height, GraphicsUnit.Pixel );

				if ( graphics != null )
					graphics.Dispose();
				graphics = null;

				if ( bitmap != null )
					bitmap.Dispose();
				bitmap = null;
			}
			else
				drawParams.DrawRadioButton(this.rectValue, this.buttonDrawStateSource);
			 
		}
		#endregion //DrawForeground

		#region DrawTheme
		/// <summary>
		/// Called when theming is enabled for a platform that supports Themes. This enables
		/// elements to draw using the themes (e.g. - Buttons should look like XPB buttons when
		/// Themes are enabled)
		/// </summary>
		/// <param name="drawParams">Information required to support drawing of the element</param>
		/// <returns>True if themes were supported by the parent and the appropriate portion of the element was drawn.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method is only called if theming is enabled on a platform that supports themes (e.g. - Win XP). If themed drawing
		/// is not performed, the regular drawing method of the element is called (e.g. <see cref="UIElement.DrawImageBackground"/>).
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> If developers implement this method on derived elements, they should carefully observe the <see cref="UIElementDrawParams.AppearanceData"/> 
		/// property and the <see cref="UIElementDrawParams.IsPartOfAnimation"/> property since the base class implementation of this method calls them.
		/// </p>
		/// </remarks>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			if (0 == drawParams.AppearanceData.ThemedElementAlpha)
			{
				GlyphInfoBase radioButtonGlyphInfo = UIElementDrawParams.GetGlyphInfo(GlyphType.RadioButton, this);
				if (null != radioButtonGlyphInfo && radioButtonGlyphInfo != UIElementDrawParams.StandardRadioButtonGlyphInfo)
					return false;
			}

			return XPThemes.Button.DrawRadioButton( ref drawParams, this.Rect, drawParams.InvalidRect, this.buttonDrawStateSource.ElementButtonState);
		}
		#endregion //DrawTheme
		#endregion SimularToOptionSetItemElement
	}

	/// <summary>
	/// A derived ButtonUIElementBase designed for use as a check 
	/// indicator of a row in a control supporting hierarchical data.
	/// </summary>
	public class OptionButtonUIElement : ButtonWithTextUIElementBase, IButtonDrawStateSource
	{
		#region Member Variables
		private CheckState				checkState;
		private OptionButtonIndicatorUIElement				checkIndicator;
		private ContentAlignment		checkAlign;
		private int						textIndentation;
		#endregion Member Variables
	
		#region Constructor
		/// <summary>
		/// Constructor for the OptionButtonUIElement class.
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/> to which the option button element will
		/// be added.</param>
		public OptionButtonUIElement( UIElement parent ) : base( parent )
		{
			this.checkAlign = ContentAlignment.MiddleLeft;
			this.checkState = CheckState.Unchecked;

			this.checkIndicator = new OptionButtonIndicatorUIElement( this, this );
		}
		#endregion Constructor

		#region ButtonState
		/// <summary>
		/// Gets the ButtonState of the element
		/// </summary>
		public override UIElementButtonState ButtonState
		{
			get
			{
				UIElementButtonState buttonElemState = base.ButtonState;
    
				if ( this.CheckState == CheckState.Checked )
					buttonElemState |= UIElementButtonState.StateButtonDown;

				return buttonElemState;
			}
		}
		#endregion ButtonState

		#region CheckState

		CheckState IButtonDrawStateSource.CheckState
		{
			get { return this.CheckState; }
		}
		#endregion CheckState

		#region ButtonState Implementation

		UIElementButtonState IButtonDrawStateSource.ElementButtonState
		{
			get { return this.ButtonState; }
		}
		#endregion ButtonState Implementation

		#region ButtonDrawState Implementation
		ButtonState IButtonDrawStateSource.ButtonDrawState
		{
			get
			{
				ButtonState	drawState = System.Windows.Forms.ButtonState.Normal;
		
				
				UIElementButtonState buttonState = this.ButtonState;

				// Use the mouseover also in addition to the mousedown check.
				//
				if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
					drawState |= System.Windows.Forms.ButtonState.Pushed;

				// The Indeterminate state is drawn the same as the Checked state.
				// The option button implementation doesn't let the checked state
				// be Indeterminate so this doesn't break anything here.
				//
				if ( CheckState.Checked == this.checkState
					||
					CheckState.Indeterminate == this.checkState )
				{
					drawState |= System.Windows.Forms.ButtonState.Checked;
				}

				// If this button element is disabled, pass the Inactive flag down
				// to the ButtonState that we will return.
				//
				if ( false == this.Enabled )
					drawState |= System.Windows.Forms.ButtonState.Inactive;

				ControlUIElementBase cue = this.ControlElement;

				if ( cue != null && cue.UltraControl.IsFlatMode )
					drawState |= System.Windows.Forms.ButtonState.Flat;

				return drawState;
			}
		}
		#endregion ButtonState Implementation

		#region PositionChildElements
		/// <summary>
		/// Overridden. Called by the <see cref="UIElement.PositionElements"/> method, PositionChildElements manages the 
		/// <see cref="UIElement.Rect"/> of the control's child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.childElementsCollection = null;

			// add the check indicator
            //
			if ( null == this.checkIndicator )
				return;

			this.ChildElements.Add( this.checkIndicator );
			this.checkIndicator.Rect = this.CheckRect;

			if ( null == this.textElement )
				return;

			this.ChildElements.Add( this.textElement );
			this.textElement.Rect = this.TextRect;
		}
		#endregion PositionChildElements

		#region CheckSize
		/// <summary>
		/// Read-only. Returns the size of the check element.
		/// </summary>
		public virtual Size CheckSize
		{
			get
			{
				return UIElementDrawParams.GetGlyphSize( GlyphType.RadioButton, this);
			}
		}
		#endregion CheckSize

		#region TextIndentation
		/// <summary>
		/// A number indicating a number of pixels to indent the text from the actual check indicator left 
		/// (or right if the alignment is set to right justified) edge.
		/// </summary>
		public virtual int TextIndentation
		{
			get
			{
				return this.textIndentation;
			}
			set
			{
				this.textIndentation = value;
			}
		}
		#endregion TextIndentation

		#region CheckRect
		/// <summary>
		/// A read-only rectangle which determines where the actual check should be drawn; offset from the element's rectangle alignment.
		/// </summary>
		public virtual Rectangle CheckRect
		{
			get
			{
				Rectangle r = this.rectValue;

				Size checkSize = this.CheckSize;
				Rectangle	checkRect = new Rectangle( r.Left, r.Top, checkSize.Width, checkSize.Height );
				int yoffset = 0, xoffset = 0;

				switch( this.checkAlign )
				{
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.BottomCenter:
					{
						xoffset = ( r.Width - checkRect.Width ) / 2;
						break;
					}				
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
					{
						xoffset = r.Width - checkRect.Width;
						break;
					}				
					default:
						break;
				}

				switch( this.checkAlign )
				{
					case ContentAlignment.MiddleLeft:
					case ContentAlignment.MiddleCenter:
					case ContentAlignment.MiddleRight:
					{
						yoffset = ( r.Height - checkRect.Height ) / 2;
						break;
					}				
					case ContentAlignment.BottomLeft:
					case ContentAlignment.BottomCenter:
					case ContentAlignment.BottomRight:
					{
						yoffset = r.Height - checkRect.Height;
						break;
					}
					default:
						break;
				}


				checkRect.Offset( xoffset, yoffset );

				return checkRect;
			}
		}
		#endregion CheckRect

		#region TextRect
		/// <summary>
		/// A read-only rectangle which determines in what area should the text of an 
		/// element be drawn by its children; offset from the element's rectangle alignment.
		/// </summary>
		public override Rectangle TextRect
		{
			get
			{
				Rectangle r = this.rectValue;

				Rectangle checkRect = this.CheckRect;

				Rectangle textRect;

				switch ( this.checkAlign )
				{
					case ContentAlignment.TopCenter:
					case ContentAlignment.MiddleCenter:
						textRect = this.Rect;
						r.Height = textRect.Bottom - checkRect.Bottom;
						r.Offset( 0, checkRect.Bottom - textRect.Top );
						break;
					case ContentAlignment.BottomCenter:
						r.Height -= checkRect.Height;
						break;
					case ContentAlignment.TopRight:
					case ContentAlignment.MiddleRight:
					case ContentAlignment.BottomRight:
						r.Width -= checkRect.Width;
						break;
					default:
						r.Width -= checkRect.Width;
						r.Offset( checkRect.Width, 0 );
						break;
				}

				// check if there is an indentation set for the text element.
				//
				r.X += this.textIndentation;
				r.Width -= this.textIndentation;

				return r;
			}
		}
		#endregion TextRect

		#region InvalidateBtnStateArea
		/// <summary>
		/// Called to invalidate the check area of the check element.
		/// </summary>
		protected override void InvalidateBtnStateArea()
		{
			// Use the check indicator's invalidate method
			//
			this.checkIndicator.Invalidate();
		}
		#endregion InvalidateBtnStateArea
	
		#region CheckState
		/// <summary>
		/// Gets or sets the check state of the option button.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>CheckState</b> of an element determines how the element is painted. For example, a <see cref="CheckBoxUIElement"/> 
		/// which is in the <see cref="CheckState.Checked"/> state will make its checkmark visible. Similarly, a <see cref="OptionButtonUIElement"/>
		/// which is checked will have the appearance of the 'button' that has popped inward to indicate its checked state.
		/// </p>
		/// <p class="body">
		/// Also note that elements, such as <see cref="UltraOptionSet"/>, which offer little to no visual difference between checked and 
		/// unchecked states still use their <b>CheckState</b> to indicate where user interaction will flow. Also the <b>CheckState</b>
		/// is the preferred mechanism a developer should use to detect (and/or set) the value of an element since the state will always
		/// be valid regardless of whether the element is visually percieved as different in states such as checked and unchecked.
		/// </p>
		/// </remarks>
		/// <seealso cref="ICheckState"/>
		/// <seealso cref="Infragistics.Win.Misc.Option"/>
		/// <seealso cref="Infragistics.Win.Misc.Option.CheckedState"/>
		/// <seealso cref="CheckBoxUIElement"/>
		/// <seealso cref="CheckBoxUIElement.CheckState"/>
		/// <seealso cref="UltraCheckEditor"/>
		/// <seealso cref="Infragistics.Win.Misc.Check"/>
		/// <seealso cref="Infragistics.Win.Misc.Check.CheckedState"/>
		/// <seealso cref="OptionButtonUIElement"/>
		/// <seealso cref="OptionButtonUIElement.CheckState"/>
		/// <seealso cref="UltraOptionSet"/>
		/// <seealso cref="UltraOptionSet.SelectedIndex"/>
		public override CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				if ( this.checkState != value )
				{
					this.checkState = value;

					if ( !this.Parent.IsDrawing )
					{
						this.InvalidateBtnStateArea();

						// fire the event when the state of element has changed
						//
						base.OnClick();
					}
				}	
			}
		}
		#endregion CheckState

		#region CheckAlign
		/// <summary>
		/// Gets or sets the ContentAlignment defined that specifies where should the check element 
		/// be drawn relative to the text element (e.g. attached to the right edge with the text 
		/// extending to the left of the element's rectangle - or - left edge)
		/// </summary>
		public ContentAlignment CheckAlign
		{
			get{ return this.checkAlign; }
			set
			{
				if ( !Enum.IsDefined( typeof( ContentAlignment ), value ) )
					throw new ArgumentException();

				if ( value != this.checkAlign )
				{
					this.checkAlign = value;

					if ( !this.Parent.IsDrawing )
						this.Invalidate();
				}
			}
		}	
		#endregion CheckAlign
		
		#region ButtonStyle

		/// <summary>
		/// Returns the style of the button element.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Borderless; }
		}
		#endregion ButtonStyle

		#region IsButtonStyleMouseActive
		/// <summary>
		/// Returns true if the element draws mouse hover effects. Otherwise returns false.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property looks at the value returned by the element's Style.IsMouseSensitive
		/// property and also takes the <see cref="UIElement.Enabled"/> and ::Interactive settings
		/// of the control into effect. If Interactive is false, the element is
		/// grayed out and does not react to mouse actions. If the control is not enabled, no UI Feel.
		/// Hot state elements are grayed out and do not react to mouse actions.
		/// </p>
		/// </remarks>
		protected override bool IsButtonStyleMouseActive
		{
			get 
			{
				// The option buttons should always respond to mouse over events and behave
				// hot along with the other buttons in the same UltraOptionSet.
				//
				return true;
			}
		}
		#endregion IsButtonStyleMouseActive

		#region ButtonClick
		/// <summary>
		/// Called when the user actually clicks a 'button' element. Return true to indicate something 
		/// actually happened (e.g. the 'button' click toggled the item between an expanded/collapsed state) 
		/// so that other processing is skipped (which would have resulted from a parent's response to the click).
		/// Return false otherwise.
		/// </summary>
		/// <returns>True if the method actually 'did' something; false otherwise.</returns>
		protected override bool ButtonClick()
		{
			if ( this.checkState == CheckState.Unchecked ) 
				this.checkState = CheckState.Checked;
			
			return true;
		}
		#endregion ButtonClick

	}

}
