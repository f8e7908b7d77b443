using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract base class for all button UI elements that support display of text.
	/// </summary>
	public abstract class ButtonWithTextUIElementBase : ButtonUIElementBase
	{
		#region Private Variables

		// The text element.
		//
		protected TextUIElement textElement;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ButtonWithTextUIElementBase"/>
		/// </summary>
		/// <param name="parent">The parent ui element.</param>
		protected ButtonWithTextUIElementBase(UIElement parent) : base(parent) { }

		#endregion Constructor

		#region Base Class Overrides

		#region InitAppearance

		/// <summary>
		/// Derived classes must override this method and use it to initialize their appearance
		/// information based on the values obtained from the resolved appearance object.
		/// </summary>
		/// <param name="appearance">An uninitialized structure that should receive the appearance information.</param>
		/// <param name="requestedProps">A bitwise combination of one or more of the AppearancePropFlags enumeration values representing the requested values, </param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// If the text horizontal alignment was requested, but not explicitly set,
			// then default it to centered.
			//
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;

				// Reset the request flag since it is now resolved
				requestedProps &=~AppearancePropFlags.TextHAlign;
			}

			// If the text vertical alignment was requested, but not explicitly set,
			// then default it to centered.
			//
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;

				// Reset the request flag since it is now resolved
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called to position the element's child elements. This is called by the Rect 
		/// property during a property get. This allows elements to position there child
		/// elements only when needed.
		/// </summary>
		protected override void PositionChildElements()
		{
			// clear out any previous text element
			if ( this.childElementsCollection != null )
				this.childElementsCollection.Clear();

			if ( this.textElement == null )
				return;

			this.ChildElements.Add( this.textElement );	

			// position the text element in the calculated text rect
			//
			this.textElement.Rect = this.TextRect;
			

		}
		#endregion PositionChildElements


		#region OnClick

		/// <summary>
		/// Called from OnMouseUp. This is an internal method used for derived classes automatic processing
		/// of clicks within the derived elements rect
		/// </summary>
		protected internal override void OnClick()
		{
			if(this.leftButtonDown)
				this.FireClickEvent();
		}
		#endregion OnClick

		#endregion Base Class Overrides

		#region Internal Properties


		/// <summary>
		/// Specifies the text to be displayed on the button.
		/// </summary>
		public string Text
		{
			get
			{
				if ( this.textElement != null )
					return this.textElement.Text;

				return null;
			}
			set
			{
				if ( value == null )
				{
					this.textElement = null;
				}
				else
				{
					if ( this.textElement == null )
						this.textElement = new TextUIElement( this, value );
					else
					{
						this.textElement.Text = value;
					}
				}

				this.childElementsCollectionDirty = true;

				if ( false == this.Parent.IsDrawing )
					this.Invalidate( false );
							
			}			
		}

		/// <summary>
		/// Indicates whether the text should be drawn vertically. Setting this
		/// property is equivelant to setting the Appearance's TextOrientation property to
		/// VerticalLeftward if set to false and VerticalRightward if set to true.
		/// Getting the property is equivelant to checking if the TextOrientation is either
		/// VerticalRightward or VerticalLeftward.
		/// </summary>
		public bool Vertical
		{
			get
			{
				if ( this.textElement != null )
					return this.textElement.Vertical;
				else
					return false;
			}
			set
			{
				if ( this.textElement != null )
				{
					this.textElement.Vertical = value;
					this.childElementsCollectionDirty = true;

					if ( false == this.Parent.IsDrawing )
						this.Invalidate( false );
				}
			}
		}

		/// <summary>
		/// Determines the text horizontal alignment.
		/// </summary>
		public HAlign TextHAlign
		{
			get   
			{ 
				if ( this.textElement != null )
					return this.textElement.TextHAlign;
				else
					return HAlign.Default; 
			}
			set 
			{
				if ( this.textElement != null && this.textElement.TextHAlign != value ) 
				{
					if ( !Enum.IsDefined( typeof( HAlign ), value ) ) 
					{
						throw new ArgumentException();
					}

					this.textElement.TextHAlign = value;
					this.childElementsCollectionDirty = true;

					if ( false == this.Parent.IsDrawing )
						this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Determines the text vertical alignment.
		/// </summary>
		public VAlign TextVAlign
		{
			get   
			{ 
				if ( this.textElement != null )
					return this.textElement.TextVAlign;
				else
					return VAlign.Default; 
			}
			set 
			{
				if ( this.textElement != null && this.textElement.TextVAlign != value ) 
				{
					if ( !Enum.IsDefined( typeof( VAlign ), value ) ) 
					{
						throw new ArgumentException();
					}

					this.textElement.TextVAlign = value;
					this.childElementsCollectionDirty = true;

					if ( false == this.Parent.IsDrawing )
						this.Invalidate( );
				}
			}
		}

		#endregion Internal Properties
		
		#region Abstract Properties

		/// <summary>
		/// This abstract property must be implemented by derived classes to calculate the
		/// rect available for the button text.
		/// </summary>
		public abstract System.Drawing.Rectangle TextRect { get; }

		#endregion Abstract Properties
	}
}
