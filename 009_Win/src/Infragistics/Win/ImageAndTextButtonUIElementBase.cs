using System.Drawing;
using System.Drawing.Imaging;
namespace Infragistics.Win
{
	/// <summary>
	/// An UIElement-derived class that displays both an image and a text and maintains a same state for its consequent repaints.
	/// </summary>
	public abstract class ImageAndTextButtonUIElementBase : ButtonUIElementBase
	{
		#region Nested Class: ImageAndTextUIElementEx
		/// <summary>
		/// Overrides some of the protected/internal/virtual methods of the ImageAndText element.
		/// </summary>
		private sealed class ImageAndTextUIElementEx : ImageAndTextUIElement
		{
			#region Private Members

			private ImageAndTextButtonUIElementBase owner;

			#endregion //Private Members

			#region Constructor
			internal ImageAndTextUIElementEx( ImageAndTextButtonUIElementBase owner, IUIElementImageAndTextProvider imageAndtextProvider, UIElement parent ) : base( imageAndtextProvider, parent )
			{
				this.owner = owner;
			}
			#endregion //Constructor	
                
			#region AdjustImageAttributes
			/// <summary>
			/// Can be overriden by the derived classes to adjust the ImageAttributes being passed into the DrawImage method. Remember that ImageAttgributes is an expensive object and also remember that ImageAttributes is also may be passed into the CachedImageStrip class and hence should not be Disposed right away.
			/// </summary>
			/// <param name="drawParams">The DrawParameters under which this element is being drawn.</param>
			/// <param name="attributes">The ImageAttributes being passed into the DrawImage method.</param>
			protected internal override void AdjustImageAttributes( ref UIElementDrawParams drawParams, ImageAttributes attributes ) 
			{
				this.owner.AdjustImageAttributes( ref drawParams, attributes );
			}
			#endregion //AdjustImageAttributes			
            
		}
		#endregion Nested Class: ImageAndTextUIElementEx

		#region Private Members

		private ImageAndTextUIElement imageAndtextElement;
		private UIElementButtonStyle style = UIElementButtonStyle.Button;
		private bool useDefaultAppearance = true; 

		#endregion //Private Members

		#region Constructor & protected properties

		/// <summary>
		/// Initializes a new instance of the ImageAndTextButtonUIElementBase.
		/// </summary>
		/// <param name="parent">The parent.</param>
		protected ImageAndTextButtonUIElementBase( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Initializes a new instance of the ImageAndTextButtonUIElementBase.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <param name="buttonType">The button type.</param>
		protected ImageAndTextButtonUIElementBase( UIElement parent, UIElementButtonType buttonType ) : base( parent )
		{
			this.ButtonType = buttonType;
		}

		/// <summary>
		/// When UseDefaultAppearance is true, emdedded ImageAndTextElement will take its appearance from the Control's BorderAppearance or for derived classes e.g from ImageAndTextLabelUIElement  from its control's (LabelControl) Appearance etc... When UseDefaultAppearance is false, embedded element calls base.InitAppearance (UIElement InitApeparance) instead of calling the Provider's one.
		/// </summary>
		public bool UseDefaultAppearance 
		{ 
			get { return this.useDefaultAppearance; } 
			set { this.useDefaultAppearance = value; } 
		}

		#endregion //Constructor & private properties
		
		#region Style
		/// <summary>
		/// Gets or sets a UIElementButtonStyle value to impact the state of text and image appeareance. When set to Default, the style is supplied by the provider (for example, EditAreaStyle is for TextEditor and GridStyle is for DropDownEditButtonEditor etc. ) 
		/// </summary>
		public UIElementButtonStyle Style 
		{
			get { return this.style; } 
			set 
			{
				if ( this.style == value )
					return;
				
				this.style = value; 
			
				if ( ! this.IsDrawing )
					this.DirtyChildElements( );
			}
		}

		/// <summary>
		/// Returns the ButtonStyle of the MouseState.
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.Style;	
			}
		}
		#endregion //Style

		#region ImageAndTextElement
		/// <summary>
		/// Returns the embedded ImageAndTextUIElementEx instance which draws the image with the text
		/// </summary>
		public ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if ( this.imageAndtextElement == null || this.imageAndtextElement.Disposed )
					this.imageAndtextElement = new ImageAndTextUIElementEx( this, this.Provider, this );
				else
					this.imageAndtextElement.InitProvider( this.Provider );
	
				return this.imageAndtextElement;
			}
		}
		#endregion //ImageAndTextElement
		
		#region Abstract Provider
		/// <summary>
		/// Gets the IUIElementImageAndTextProvider object which provides values to text and image appearances and style.
		/// </summary>
		abstract protected IUIElementImageAndTextProvider Provider { get; }
		#endregion //Abstract Provider
		
		#region UI Element overrides
		#region PositionChildElements

		/// <summary>
		/// Sets the sizes of the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideButtonBorders;
			
			this.ImageAndTextElement.Rect = rect;
			
			this.ChildElements.Add( this.ImageAndTextElement );
		}
		#endregion // PositionChildElements

		#region Initialize Appearance
		/// <summary>
		/// Initializes an appearance object based on the states of the UIElements
		/// and any additional properties specified on the element's control or object.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.useDefaultAppearance == false )
				return;

			base.InitAppearance( ref appearance, ref requestedProps );

			return;
		}
		#endregion // Initialize Appearance
		#endregion //UI Element overrides

		#region Virtual methods and properties

		#region AdjustImageAttributes
		/// <summary>
		/// Can be overriden by the derived classes to adjust the ImageAttributes being passed into the DrawImage method. Remember that ImageAttgributes is an expensive object and also remember that ImageAttributes is also may be passed into the CachedImageStrip class and hence should not be Disposed right away.
		/// </summary>
		/// <param name="drawParams">The DrawParameters under which this element is being drawn.</param>
		/// <param name="attributes">The ImageAttributes being passed into the DrawImage method.</param>
		protected internal virtual void AdjustImageAttributes( ref UIElementDrawParams drawParams, ImageAttributes attributes ) { }
		#endregion //AdjustImageAttributes					

		#endregion //Virtual methods and properties				
	}
}
