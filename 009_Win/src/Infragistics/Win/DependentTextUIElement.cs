using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Describes a class which provides text for a <see cref="DependentTextUIElement"/>.
	/// </summary>
	public abstract class TextProviderBase : IUIElementTextProvider, IUIElementProvider
	{
		private UIElement element;

		/// <summary>
		/// Retrieves the current text for the <paramref name="element"/>.
		/// </summary>
		/// <param name="element">Element for which to retrieve the text.</param>
		/// <returns>The current element text</returns>
		public abstract string GetText(DependentTextUIElement element);

		/// <summary>
		/// Creates a new provider instance.
		/// </summary>
		/// <param name="element">Associated element.</param>
		protected TextProviderBase(UIElement element)
		{
			this.element = element;
		}
		
		/// <summary>
		/// Retrieves the border style for the <paramref name="element"/>.
		/// </summary>
		/// <param name="element">Element for which to retrieve the border style.</param>
		/// <returns>The border style for the element.</returns>
		public virtual UIElementBorderStyle GetBorderStyle(UIElement element) 		
		{
			return UIElementBorderStyle.None;
		} 

		/// <summary>
		/// Retrieves the border sides for the <paramref name="element"/>.
		/// </summary>
		/// <param name="element">Element for which to retrieve the border sides.</param>
		/// <returns>The border sides for the element.</returns>
		public virtual Border3DSide GetBorderSides(UIElement element) 
		{
			return (Border3DSide)0;
		} 

		/// <summary>
		/// Retrieves the mouse cursor for the <paramref name="element"/>.
		/// </summary>
		/// <param name="element">Element for which to retrieve the mouse cursor.</param>
		/// <returns>The mouse cursor for the element.</returns>
		public virtual Cursor GetCursor(UIElement element)
		{
			return this.element.Parent.Cursor;
		}

		/// <summary>
		/// Initializes the <paramref name="appearance"/> for <paramref name="element" />.
		/// </summary>
		/// <param name="element">Element for wihch the appearance is being resolved.</param>
		/// <param name="appearance">Resolved appearance for the element.</param>
		/// <param name="requestedProps">Indicates which properties are being resolved.</param>
		public virtual void InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		/// <summary>
		/// Indicates if the <paramref name="element"/> supports multiple lines of text.
		/// </summary>
		/// <param name="element">Element to verify if multi line text is supported.</param>
		/// <returns>True if mutli line text is supported, otherwise false.</returns>
		public virtual bool IsMultiLine(DependentTextUIElement element)
		{
			return false;
		}

		/// <summary>
		/// Retrieves the amount of space to to leave around the <paramref name="element"/>'s text.
		/// </summary>
		/// <param name="element">Element for which to retrieve the text padding.</param>
		/// <param name="padding">Amount of padding to leave around the element's text.</param>
		public virtual void GetTextPadding(DependentTextUIElement element, ref Size padding)
		{
		}

		/// <summary>
		/// Allows for adjustments to the display rectangle of the <paramref name="element"/>.
		/// </summary>
		/// <param name="element">Element that is being asked to adjust its display rectangle.</param>
		/// <param name="displayRect">Display rectangle.</param>
		public virtual void AdjustTextDisplayRect(DependentTextUIElement element, ref Rectangle displayRect)
		{
		}

		/// <summary>
		/// Indicated if the <paramref name="element"/> is vertical or horizontal.
		/// </summary>
		/// <param name="element">Element to verify is vertical or horizontal.</param>
		/// <returns>True if vertical, false if horizontal.</returns>
		/// <remarks>To create a rotated control, set this property to true and set 
		/// <see cref="VisibleUIElement.UseOrientation"/> to true, as well as specify a 
		/// <see cref="VisibleUIElement.Orientation"/> value.</remarks>
		public virtual bool IsVertical(DependentTextUIElement element)
		{
			return false;
		}

		/// <summary>
		/// Indicates if text should be wrapped for the <paramref name="element"/>.
		/// </summary>
		/// <param name="element">Element for which to retrieve the recommended word wrap setting.</param>
		/// <returns>True if text should be wrapped, otherwise false.</returns>
		public virtual bool WrapText(DependentTextUIElement element)
		{
			return IsMultiLine(element);
		}

		/// <summary>
		/// Indicates how the hot key prefix is displayed for the <paramref name="element"/>.
		/// </summary>
		/// <param name="element">Element for which to retrieve the hot key prefix</param>
		/// <returns>Value indicating how to display prefix characters.</returns>
		public virtual HotkeyPrefix HotkeyPrefix(DependentTextUIElement element)
		{
			return System.Drawing.Text.HotkeyPrefix.None;
		}
    
	}

	/// <summary>
	/// Describes a UIElement that is based off of the parent's text
	///  using the <see cref="IUIElementTextProvider.GetText"/> 
	/// method of the text provider to get the text string.
	/// </summary>
	public class DependentTextUIElement : TextUIElementBase
	{
		/// <summary>
		/// The text provider for the element.
		/// </summary>
		private IUIElementTextProvider provider;

		/// <summary>
		/// The ui role for this element.
		/// </summary>
		private AppStyling.UIRole role = null;

		/// <summary>
		/// Creates a new TextUIElement.
		/// </summary>
		/// <param name="parent">The parent of this element.</param>
		/// <param name="provider">The provider for this element.</param>
        public DependentTextUIElement(UIElement parent, IUIElementTextProvider provider) : base( parent ) 
		{
			this.InitProvider( provider );
        }

		#region Extended Properties

		/// <summary>
		/// The text provider for this element.
		/// </summary>
		public IUIElementTextProvider Provider
		{
			get
			{
				return this.provider;
			}
		}


		/// <summary>
		/// Initializes the text provider.
		/// </summary>
		/// <param name="provider">The text provider.</param>
		public void InitProvider( IUIElementTextProvider provider )
		{
			if ( provider == null )
				throw new ArgumentNullException();
		
			this.provider = provider;
		}

		/// <summary>
		/// The object the text stands for (the row of a cell's button): it is the element's own context,
		/// so that the element is found and hit-tested as an element of that object.
		/// </summary>
		public object NavigationTarget
		{
			get { return this.PrimaryContext; }
			set { this.PrimaryContext = value; }
		}
		#endregion

		#region Overridden Properties

		/// <summary>
		/// Overridden. Calls the provider's InitElementAppearance
		/// </summary>
		/// <param name="appearance">The appearance of the UIElement.</param>
		/// <param name="requestedProps">The appearance properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.provider != null )
				this.provider.InitElementAppearance( this, ref appearance, ref requestedProps );
		}


		/// <summary>
		/// Overridden. Gets the text from the provider.
		/// </summary>
		public override string Text
		{
			get
			{
				if ( this.provider != null )
					return this.provider.GetText( this );

				return string.Empty;
			}

			set 
			{
				throw new NotSupportedException();
			}
		}


		/// <summary>
		/// Overridden. Determines whether the UIElement supports multiple lines of text.
		/// </summary>
		/// <value>Returns the provider's value, or false if there is no provider.</value>	
		public override bool MultiLine
		{
			get
			{
				if ( this.provider != null )
					return this.provider.IsMultiLine( this );

				return false;
			}

			set 
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Determines whether the UIElement supports text wrapping.
		/// </summary>
		public override bool WrapText
		{
			get
			{
				if ( this.provider != null )
					return this.provider.WrapText( this );

				return false;
			}

			set 
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Determines whether the UIElement is horizontal or vertical.  Returns the provider's value.
		/// </summary>
		public override bool Vertical
		{
			get
			{
				if ( this.provider != null )
					return this.provider.IsVertical( this );

				return false;
			}

			set
			{
				throw new NotSupportedException();
			}
		}


		/// <summary>
		/// The amount of space to leave around the text.  
		/// Gets the padding supplied by the provider.
		/// </summary>
		public override Size Padding
		{
			get
			{
				Size padding = new Size( 0, 0);

				if ( this.provider != null )
					this.provider.GetTextPadding( this, ref padding );

				return padding;
			}

			set
			{
				throw new NotSupportedException();
			}
		}


		/// <summary>
		/// Calculated the display rect returned from <see cref="UIElement.RectInsideBorders"/>.
		/// </summary>
		/// <param name="displayRect">The display rectangle.</param>
		protected override void AdjustTextDisplayRect( ref Rectangle displayRect )
		{
			if ( this.provider != null )
				this.provider.AdjustTextDisplayRect( this, ref displayRect );
		}


		/// <summary>
		/// Overridden. Determines how the border is drawn for 
		/// the UIElement when it or one of its descendants has focus.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.provider != null )
					return this.provider.GetBorderStyle( this );

				return UIElementBorderStyle.None;
			}
		}

		
		/// <summary>
		/// Overridden. Determines which sides of the UIElement.Rect 
		/// the border is drawn on. Can be used with BorderStyle to 
		/// specify a Border3DSide.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if ( this.provider != null )
					return this.provider.GetBorderSides( this );

				return (Border3DSide)0;
			}
		}


		/// <summary>
		/// Overridden. Determines whether or how &amp; and
		/// characters are interpreted in the text for the UIElement.
		/// </summary>
		public override HotkeyPrefix HotkeyPrefix
		{
			get
			{
				if ( this.provider != null )
					return this.provider.HotkeyPrefix( this );

				return HotkeyPrefix.None;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Overridden. Returns the ui role set for this element.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				return this.role;
			}
		}

		#endregion Overridden Properties	

		#region Extended Methods

		/// <summary>
		/// Sets the ui role for this element.
		/// </summary>
		/// <param name="role">The ui role to set
		/// for this element.</param>
		public void SetUIRole( AppStyling.UIRole role )
		{
			this.role = role;
		}

		#endregion

	}


	
}
