using System.Xml.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	using System.Runtime.CompilerServices;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	#region UltraGridCaptionArea Class
	/// <summary>
	///	UIElement that displays the grid's caption.
	/// </summary>
	public class CaptionAreaUIElement : Infragistics.Win.HeaderUIElementBase
	{
		System.Windows.Forms.AccessibleObject accessibilityObject;

		#region Constructor
		/// <summary>
		/// UltraGridCaptionArea constructor
		/// </summary>
		public CaptionAreaUIElement( Infragistics.Win.UIElement parent ) : base ( parent, false, false ) { }
		#endregion Constructor

		#region PositionChildElements
		/// <summary>
		/// Positions caption's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			Infragistics.Win.TextUIElement textUIElement = null;
			Infragistics.Win.ImageUIElement imageUIElement = null;

			if ( this.childElementsCollection != null )
			{
				// extract existing elements if they exist
				textUIElement  = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof(TextUIElement),  true );
				imageUIElement = (Infragistics.Win.ImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof(Infragistics.Win.ImageUIElement), true );

				// clear the element collection
				this.childElementsCollection.Clear();
			}        
            
			// create caption's text sub-element and position it 
			//
			if ( null == textUIElement )
			{
				textUIElement = new TextUIElement( this, this.Control.Text );
				textUIElement.MultiLine = true;
			}
			else
				textUIElement.Text = this.Control.Text;


			Rectangle rect = this.RectInsideBorders;
			rect.Inflate (-1, 0);

			// create (or reuse) the image element
			//
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.Image |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign;
			this.InitAppearance( ref appearance, ref requestedProps );

			Image image = appearance.Image != null ? appearance.GetImage(((UltraGridBase)this.Control).ImageList) : null;

			if ( image != null )
			{
				Size imageSize = image.Size;
                
				if ( null == imageUIElement )
				{
					imageUIElement = new Infragistics.Win.ImageUIElement( this, image );
				}
				else
				{
					imageUIElement.Image = image;
				}

				imageUIElement.Scaled = true;

				// set the size so the image centers properly
				//
				if ( rect.Height > 2 && imageSize.Height > rect.Height - 2 )
				{
					imageSize.Width = (int)(imageSize.Width * ((double)(rect.Height-2) / (double)imageSize.Height));
					imageSize.Height = rect.Height-2;
				}

				if ( rect.Width > 2 && imageSize.Width > rect.Width -2 )
					imageSize.Width = rect.Width-2;

				Rectangle temp = rect;
				temp.Width = imageSize.Width;
				temp.Height = imageSize.Height;

				// adjust the box based upon our align
				DrawUtility.AdjustHAlign( appearance.ImageHAlign, ref temp, rect);
				DrawUtility.AdjustVAlign( appearance.ImageVAlign, ref temp, rect);

				// if the rect is flush with the top or bottom of the caption
				// then inset it or else it will get clipped (since it shares the
				// same border with the caption element)
				//
				if ( temp.Top == rect.Top )
					temp.Y ++;
				else if ( temp.Bottom == rect.Bottom )
					temp.Y --;

				switch ( appearance.ImageHAlign )
				{
					case HAlign.Left:
					default:
						temp.X ++;
						rect.Width = rect.Width - ( temp.Width + 1);
						rect.X = rect.X + ( temp.Width + 1 );
						break;
					case HAlign.Center:
						break;
					case HAlign.Right:
						temp.X --;
						rect.Width = rect.Width - ( temp.Width + 1);
						break;
				}

				imageUIElement.Rect = temp;
				this.ChildElements.Add( imageUIElement );
			}

			// position the text
			//
			textUIElement.Rect = rect;
			this.ChildElements.Add( textUIElement );              
		}
		#endregion PositionChildElements

		#region InitUIElementAppearance
		/// <summary>
		/// Initializes UIElement appearance
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( Infragistics.Win.UltraWinGrid.UltraGridLayout ), requestedProps );
			context.IsCaption = true;

			UltraGridLayout layout = ((UltraGridBase)this.Control).DisplayLayout;

			context.Role = StyleUtils.GetRole( layout, StyleUtils.Role.GridCaption, out context.ResolutionOrder );

			layout.ResolveAppearance( ref appearance, ref context );
		}
		#endregion InitUIElementAppearance

		#region BorderStyle

		/// <summary>
		/// Returns the border style for this element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// use the general borderstyle property off display layout
				return ((UltraGridBase)this.Control).DisplayLayout.BorderStyleCaptionResolved;
			}
		}

		#endregion BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns the what sides of the element have borders.
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				return ( System.Windows.Forms.Border3DSide.Bottom |
					System.Windows.Forms.Border3DSide.Top |
					System.Windows.Forms.Border3DSide.Left |
					System.Windows.Forms.Border3DSide.Right );
			}
		}

		#endregion BorderSides

		#region IsAccessibleElement
		/// <summary>
		/// Gets a value indicating whether this element is accessible.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}
		#endregion IsAccessibleElement

		#region AccessibilityInstance
		/// <summary>
		/// Gets the AccessibilityObject for the object.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.accessibilityObject )
				{
					UltraGridUIElement ultraGridUIElement = this.GetAncestor( typeof( UltraGridUIElement ) ) as UltraGridUIElement;

					if ( null != ultraGridUIElement )
					{
						UltraGridBase grid = ultraGridUIElement.Grid;

						if ( null != grid )
							this.accessibilityObject = grid.CreateAccessibilityInstance( this );
					}
				}
	
				return this.accessibilityObject;
			}
		}
		#endregion AccessibilityInstance

		#region Layout
		/// <summary>
		///  UltraGridLayout this instance belongs to.
		/// </summary>
		internal UltraGridLayout Layout
		{
			get
			{
				return ((UltraGridBase)this.Control).DisplayLayout;
			}
		}
		#endregion Layout

		/// <summary>
		/// Returns the role used to resolve the caption's style.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.Layout, StyleUtils.Role.GridCaption); }
		}

		#region CaptionAreaAccessibleObject

		/// <summary>
		/// AccessibleObject class for this class.
		/// </summary>
		public class CaptionAreaAccessibleObject : UIElementAccessibleObject
		{
			#region Constructor
			/// <summary>
			/// Constuctor
			/// </summary>
			/// <param name="captionElement"> CaptionArea ui element.</param>
			public CaptionAreaAccessibleObject( CaptionAreaUIElement captionElement ) : base( captionElement, System.Windows.Forms.AccessibleRole.TitleBar, Infragistics.Shared.SR.GetString("AccessibleName_Caption") ) 
			{
			}
			#endregion Constructor	

			#region State
			/// <summary>
			/// Returns the accessibility state.
			/// </summary>
			public override System.Windows.Forms.AccessibleStates State
			{
				get
				{
					return base.State | System.Windows.Forms.AccessibleStates.ReadOnly;
				}
			}
			#endregion State

			#region Value
			/// <summary>
			/// Returns or sets the value of the AccessibleObject.
			/// </summary>
			public override string Value
			{
				get
				{
					return this.Grid.Text;
				}
			
				set
				{
				}
			}
			#endregion Value

			#region Grid
			/// <summary>
			/// Returns the grid implementing the element we expose.
			/// </summary>
			public UltraGridBase Grid
			{
				get
				{
					UltraGridUIElement ultraGridUIElement = this.UIElement.GetAncestor( typeof( UltraGridUIElement ) ) as UltraGridUIElement;

					if ( null != ultraGridUIElement )
						return ultraGridUIElement.Grid;

					return null;
				}
			}
			#endregion Grid
		}
		#endregion CaptionAreaAccessibleObject
	}
	#endregion UltraGridCaptionArea Class
}
