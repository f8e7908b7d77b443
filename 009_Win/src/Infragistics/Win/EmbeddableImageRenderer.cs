using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Microsoft.Win32;
using System.IO;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	/// <summary>
	/// Embeddable editor used for rendering (but not editing) image values.
	/// </summary>
	public class EmbeddableImageRenderer : EmbeddableEditorBase
    {
        #region Constants

        #region AppStylingProperty Names

        internal const string AppStylingBorderShadowColor = "BorderShadowColor";
        internal const string AppStylingDefaultImage = "DefaultImage";
        internal const string AppStylingTransparentColor = "TransparentColor";

        #endregion AppStylingProperty Names

        #endregion Constants

        #region Members

        private System.Drawing.Image defaultImage;

        private EditorStylePropertyCache stylePropertyCache;

        #endregion //Members

        /// <summary>
		/// Constructor
		/// </summary>
		public EmbeddableImageRenderer() 
			: this(null)
		{
		}

		private ScaleImage scaleImage = ScaleImage.OnlyWhenNeeded;
		private bool maintainAspectRatio = true;
		private bool drawBorderShadow = true;
		private Color borderShadowColor = Color.Empty;
		private byte borderShadowDepth = 6;
		private Color transparentColor = Color.Empty;
		private Color lastTransparentColor = Color.Empty;
		private bool renderGrayScaleDisabledImages = true;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="defaultOwner">Owner for that editor.</param>
		public EmbeddableImageRenderer(EmbeddableEditorOwnerBase defaultOwner)
			: base(defaultOwner)
		{
			this.EditorSharedObjectName = "EmbeddableImageRenderer";
		}

		internal static void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedFlags, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			if (owner != null)
				owner.ResolveAppearance(ownerContext, ref appData, ref requestedFlags, EmbeddableEditorArea.Default, false, null);
		}

		internal static void ThrowEditingNotSupported()
		{
			throw new NotSupportedException("EmbeddableImageRenderer does not support editing.");
		}

		internal Color GetResolvedTransparentColor(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Color color = this.TransparentColor;

			// If not specified that explicitly for the editor itself then try to preserve 
			// backward compatibility and check to see if the embeddable editor via 
			// which the editor is being used has the value specified. Default to Color.Empty.
			// 
			if (color.IsEmpty)
				color = owner.GetImageTransparentColor(ownerContext);

            // Re-cache the value when the color changes - otherwise the cached value ends up
            // overriding the new transparent color.
            //
            object val;
			if ( this.lastTransparentColor != color || !this.StylePropertyCache.GetCachedProperty(
				owner, ownerContext, (int)CachedStyleProperties.TransparentColor, out val) )
			{
				#region Color Perf

				val = this.StylePropertyCache.CachePropertyValue(owner, ownerContext,
				    (int)CachedStyleProperties.TransparentColor, 
					color, Color.Empty, Color.Empty);
				
				#endregion Color Perf
			}

			this.lastTransparentColor = color;

			return (Color)val;
		}

		/// <summary>
		/// Returns the Image to render based on owner's value.
		/// </summary>
		/// <param name="owner">The owning object.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="imageStream">Output parameter. If the output Image is created from a stream, the stream is returned via this parameter.</param>
		/// <param name="disposeImage">If true then the image (<see cref="EmbeddableImageRenderer.GetImage"/> return value) should be disposed.</param>
		/// <returns>The image to render or null.</returns>
		public Image GetImage(EmbeddableEditorOwnerBase owner, object ownerContext, out Stream imageStream, out bool disposeImage)
		{
			object ownerValue = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

			return this.GetImage(ownerValue, owner, ownerContext, out imageStream, out disposeImage);
		}

		/// <summary>
		/// Returns the Image to render based on the specified val.
		/// </summary>
		/// <param name="val">An Image or the bytes of an image.</param>
		/// <param name="owner">The owning object.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="imageStream">Output parameter. If the output Image is created from a stream, the stream is returned via this parameter.</param>
		/// <param name="disposeImage">If true then the image (<see cref="EmbeddableImageRenderer.GetImage"/> return value) should be disposed.</param>
		/// <returns>The image to render or null.</returns>
		public Image GetImage(object val, EmbeddableEditorOwnerBase owner, object ownerContext, out Stream imageStream, out bool disposeImage)
		{
			imageStream = null;
			disposeImage = false;

			if (val is Image)
				return (Image)val;

			if ( val is byte[] )
			{
				#region Load Image

				byte[] vals = (byte[])val;
				Image tmpImage = null;
				System.IO.MemoryStream stm = null;

				try
				{
                    // Some stored images are preceded by a header of known length;
                    // try to skip it when its signature is present.
                    //
                    if (21 == vals[0] && 28 == vals[1])
                    {
                        try
                        {
                            stm = new System.IO.MemoryStream(vals, 78, vals.Length - 78);
                            tmpImage = Image.FromStream(stm);
                        }
                        catch (System.Exception)
                        {
                            try
                            {
                                if (stm != null)
                                    stm.Close();

                                stm = new System.IO.MemoryStream(vals, 71, vals.Length - 71);
                                tmpImage = Image.FromStream(stm);
                            }
                            catch (System.Exception) { }
                        }
                    }

					if (tmpImage == null)
					{
						if (stm != null)
							stm.Close();

                        stm = new System.IO.MemoryStream(vals);
						tmpImage = Image.FromStream(stm);
					}
				}
                // don't throw exceptions for invalid images
				catch (System.Exception)
				{
				}
				finally
				{
					#region Only Set imageStream For Transparent Images

					// Only keep the stream if a transparent color is to be used;
					// otherwise it is closed here.
					//
					Color imgTransparColor = this.GetResolvedTransparentColor(owner, ownerContext);

					if (tmpImage == null || imgTransparColor.IsEmpty)
					{
						if (stm != null)
							stm.Close();

						stm = null;
					}

					#endregion Only Set imageStream For Transparent Images

					imageStream = stm;
					disposeImage = true;
				}

				return tmpImage;

				#endregion Load Image
			}
			
			return null;
		}

		#region Base Class Overrides

		#region CanFocus

		/// <summary>
		/// Indicates whether the editor described by this object can shift focus to an embeddable element.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				return false;
			}
		}
		#endregion //CanFocus

		#region Focused
		/// <summary>
		/// Indicates whether the editor has an embeddable element that has focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				return false;
			}
		}
		#endregion //Focused

		#region Value
		/// <summary>
		/// Not supported; the renderer does not edit values and throws a NotSupportedException.
		/// </summary>
		public override object Value
		{
			get
			{
				EmbeddableImageRenderer.ThrowEditingNotSupported();
				return null;
			}
			set
			{
				EmbeddableImageRenderer.ThrowEditingNotSupported();
			}
		}
		#endregion //Value

		#region CurrentEditText

		/// <summary>
		/// Returns the current editing text if the editor is in edit mode; otherwise
		/// returns the string representation of the current value.
		/// </summary>
		[Browsable(false)]
		public override string CurrentEditText
		{
			get
			{
				EmbeddableImageRenderer.ThrowEditingNotSupported();
				return null;
			}
		}
		#endregion //CurrentEditText

		#region IsValid
		/// <summary>
		/// Indicates whether the editor's Value is valid. Editors can override this and
		/// provide their own validation logic.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				EmbeddableImageRenderer.ThrowEditingNotSupported();
				return false;
			}
		}
		#endregion //IsValid

		#region RenderGrayScaleDisabledImages
		/// <summary>
		/// Gets/sets whether the images should be rendered as a gray scale images if
		/// the element using the editor images is disabled.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool RenderGrayScaleDisabledImages
		{
			get { return this.renderGrayScaleDisabledImages; }
			set { this.renderGrayScaleDisabledImages = value; }
		}
		#endregion //RenderGrayScaleDisabledImages

		#endregion //Base Class Overrides

		#region Methods

		/// <summary>
		/// Attempts to give the embeddable element focus
		/// </summary>
		/// <returns>True if element takes focus, false if it's not possible</returns>
		public override bool Focus()
		{
			return false;
		}

		/// <summary>
		/// Checks to see if the editor can be used to edit values of the specified type.
		/// </summary>
		/// <param name="type">The type in question</param>
		/// <returns>True if the editor can edit they type and false if it can't.</returns>
		public override bool CanEditType(Type type)
		{
			return false;
		}

		/// <summary>
		/// Returns a boolean indicating whether the editor can render the specified type.
		/// </summary>
		/// <param name="type">The <see cref="Type"/> in question</param>
		/// <returns>True if the value can be rendered.</returns>
		public override bool CanRenderType( Type type )
		{
			// Support for DataFilter
			if (this.DataFilter != null)
				return true;

			// Image derived types are supported too
			if (typeof(Image) == type || 
				type.IsSubclassOf(typeof(Image)) ||
				typeof(byte[]) == type )
				return true;

			return false;
		}

		/// <summary>
		/// Returns the size of the editor
		/// </summary>
		/// <param name="sizeInfo">Sizing information</param>
		/// <returns>size of the editor</returns>
		protected override Size GetSize(ref EmbeddableEditorBase.EditorSizeInfo sizeInfo)
		{
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

			Size size = Size.Empty;

			Image defaultImage = GetDefaultImageResolved(owner, ownerContext);

			if (defaultImage != null)
				size = defaultImage.Size;
			else
			{
				size = new Size(16, 16);
			}

			Stream imageStream;
			bool disposeImage;

			if (sizeInfo.Full)
			{
				Image image = GetImage(owner, ownerContext, out imageStream, out disposeImage);

				// if image is null then the default image size was used above
				if (image != null)
				{
					size = image.Size;

					if (disposeImage)
					{
						image.Dispose();
						
						if (imageStream != null)
							imageStream.Close();
					}
				}
			}

			Size imgSize = size;

			if (this.DrawBorderShadow)
			{
				size.Width += this.BorderShadowDepth;
				size.Height += this.BorderShadowDepth;
			}

			#region Border Widths

            if (sizeInfo.IncludeBorders)
            {
                // Get the Parent's Border Style so that the Cell Sizing
                // calculations take the border into consideration.
                //
                // --------------------------------------------------------------
                EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(ownerContext);

				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

                if (EmbeddableElementDisplayStyle.Standard == displayStyle)
                {
                    if (!owner.GetBorderStyle(ownerContext, out borderStyle))
                        borderStyle = UIElementBorderStyle.None;
                }
                else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle)
                    borderStyle = UIElementBorderStyle.Inset;
                else
                    borderStyle = UIElementBorderStyle.Solid;

                if (UIElementBorderStyle.None != borderStyle)
                {
                    Control ctrl = owner.GetControl(ownerContext);
					bool isControlElementFlatMode = false;

					if (ctrl is Infragistics.Win.IUltraControl)
					    isControlElementFlatMode = ((Infragistics.Win.IUltraControl)ctrl).IsFlatMode;
					else if (ctrl is Infragistics.Win.IUltraControlElement)
					{
						Infragistics.Win.ControlUIElementBase ctrlElement = ((Infragistics.Win.IUltraControlElement)ctrl).MainUIElement;
						if (ctrlElement != null && ctrlElement.UltraControl != null)
							isControlElementFlatMode = ctrlElement.UltraControl.IsFlatMode;
					}

                    if (isControlElementFlatMode)
						borderStyle = DrawUtility.AdjustBorderStyle(borderStyle, isControlElementFlatMode);
                }

                UIElementBorderWidths borderWidths =
                    DrawUtility.CalculateBorderWidths( borderStyle, System.Windows.Forms.Border3DSide.All );

                size.Width += borderWidths.Left + borderWidths.Right;
                size.Height += borderWidths.Top + borderWidths.Bottom;
                // --------------------------------------------------------------
            }

			#endregion Border Widths

			Size paddingSize;
			if ( owner.GetPadding( ownerContext, out paddingSize ) )
			{
				size.Width += paddingSize.Width << 1;
				size.Height += paddingSize.Height << 1;
			}

			if ( sizeInfo.MaxTextWidth > 0 )
			{
				int padWidth = size.Width - imgSize.Width;
				int padHeight = size.Height - imgSize.Height;

				// The value of one is arbitrary to make sure that the height does get adjusted
				// even if there is no space left for the actual image.
				//
				int availableImageSpace = Math.Max( 1, sizeInfo.MaxTextWidth - padWidth );

				ScaleImage sci = this.ScaleImage;
				if ( sci == ScaleImage.Always ||
					 sci == ScaleImage.OnlyWhenNeeded && size.Width > availableImageSpace )
				{
					Size adjSize = imgSize;
					adjSize.Height = imgSize.Height * availableImageSpace / imgSize.Width;
					adjSize.Width = availableImageSpace;
					adjSize.Width += padWidth;
					adjSize.Height += padHeight;
					
					size = adjSize;
				}
			}

			return size;
		}

		/// <summary>
		/// Gets the Type of the embeddable element that this editor produces.
		/// </summary>
		/// <returns>The type of the embeddable element.</returns>
		public override Type GetEmbeddableElementType()
		{
			return typeof(EmbeddableImageRendererUIElement);
		}

		/// <summary>
		/// Returns an instance of the embeddable element that will be used to display data associated with the editor.
		/// </summary>
		/// <param name="parentElement">The parent element</param>
		/// <param name="owner">The editor's owner</param>
		/// <param name="ownerContext">The editor's owner context</param>
		/// <param name="includeEditElements">true if the element should include any UI elements required for editing; false to return a readonly representation of the value</param>
		/// <param name="reserveSpaceForEditElements">True if the element should include any UI elements required for editing even if includeEditElements is false; otherwise, false</param>
		/// <param name="drawOuterBorders">True if the embedded element should include border(s) around the editing area. If false, the element's content will fill the area between any borders drawn by the parent element</param>
		/// <param name="isToolTip">True of if the element is being used for a tooltip</param>
		/// <param name="previousElement">Prior instance of the element</param>
		/// <returns>returns an instance of the embeddable element that will be used to display data associated with the editor.</returns>
		public override Infragistics.Win.EmbeddableUIElementBase GetEmbeddableElement(
			Infragistics.Win.UIElement parentElement, 
			EmbeddableEditorOwnerBase owner, 
			object ownerContext, 
			bool includeEditElements, 
			bool reserveSpaceForEditElements, 
			bool drawOuterBorders, 
			bool isToolTip,
			EmbeddableUIElementBase previousElement)
		{
			#region EmbeddableImageRendererUIElement

			// The following construct facilitates re-use of existing elements if possible to improve performance
			EmbeddableImageRendererUIElement element = null;

			if (previousElement!= null && typeof(EmbeddableImageRendererUIElement) == previousElement.GetType())
				element = (EmbeddableImageRendererUIElement) previousElement;

			if (element != null && parentElement == element.Parent)
			{
				// If the parent matches then just reinitialize the existing element.
				//
				element.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
			}
			else
			{
				// create new element if not recycled
				element = new EmbeddableImageRendererUIElement(
					parentElement, 
					owner, 
					this, 
					ownerContext,
					includeEditElements, 
					reserveSpaceForEditElements, 
					drawOuterBorders,
					isToolTip
					);
			}
			#endregion EmbeddableImageRendererUIElement

			return element;
		}

		/// <summary>
		/// Indicates whether the editor should handle the specified key for its purposes. Note: Any key specified
		/// when this is false will result in the editor exiting edit mode and handling the action for the key.
		/// </summary>
		/// <param name="keyDataArg">The pressed key</param>
		/// <returns>Returns whether the editor wants the key for its purposes</returns>
		public override bool IsInputKey(Keys keyDataArg)
		{
			return false;
		}

		#region SupportsSelectableText

		/// <summary>
		/// Returns a boolean indicating whether editor element's drawing surface can receive 
		/// character focus. Derived editor classes should override this property and return false
		/// from the getter if the editor element cannot receive character focus.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get
			{
				return false;
			}
		}

		#endregion //SupportsSelectableText

		#region OnDispose

		/// <summary>
		/// Called when the editor is no longer going to be used. Gives it a chance to flush 
		/// stuff and other things. Derived editors should override this to cleanup any resources 
		/// that they need to get clean up on disposal.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}
		#endregion //OnDispose

		#region OnBeforeEnterEditMode
		/// <summary>
		/// Virtual method invoked before the editor is about to enter edit mode.
		/// </summary>
		/// <param name="cancel">If set to true on return will cancel the attempt to enter edit mode</param>
		protected override void OnBeforeEnterEditMode(ref bool cancel)
		{
			EmbeddableImageRenderer.ThrowEditingNotSupported();
		}
		#endregion //OnBeforeEnterEditMode

		#endregion //Methods

		#region Properties

		#region BorderShadowColor

		/// <summary>
		/// Returns or sets the image border shadow color. If this is null then value is obtained 
		/// from the owning component.
		/// </summary>
		public Color BorderShadowColor
		{
			get { return this.borderShadowColor; }
			set 
			{
				if (this.borderShadowColor == value)
					return;

				this.borderShadowColor = value; 

				if (null != this.stylePropertyCache)
					this.stylePropertyCache.ClearCachedPropertyValues();
			}
		}

		#endregion // BorderShadowColor

		#region BorderShadowDepth

		/// <summary>
		/// Returns or sets the image border shadow depth.
		/// </summary>
		public byte BorderShadowDepth
		{
			get { return this.borderShadowDepth; }
			set { this.borderShadowDepth = value; }
		}

		#endregion // BorderShadowDepth

		#region DrawBorderShadow

		/// <summary>
		/// Returns or sets whether to draw a border shadow under the image.
		/// </summary>
		public bool DrawBorderShadow
		{
			get { return this.drawBorderShadow; }
			set { this.drawBorderShadow = value; }
		}

		#endregion // DrawBorderShadow

		#region MaintainAspectRatio

		/// <summary>
		/// Returns or sets whether to maintain the image aspect ratio when the image is scaled
		/// because its size exceeds the owner's max size of the image. The default value
		/// of this property is true.
		/// </summary>
		public bool MaintainAspectRatio
		{
			get { return this.maintainAspectRatio; }
			set { this.maintainAspectRatio = value; }
		}

		#endregion // MaintainAspectRatio

		#region ScaleImage

		/// <summary>
		/// Returns or sets whether to scale the image when the embeddable
		/// element is being sized. For instance when the image is displayed in an 
		/// UltraGridCell this setting controls whether the image should be scaled when the cell
		/// is sized up to the max size of the image.
		/// </summary>
		public ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set 
			{ 
				if ( this.scaleImage != value )
				{
					if ( !Enum.IsDefined( typeof( ScaleImage ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "ScaleImage", (int)value, typeof( ScaleImage ) );

					this.scaleImage = value; 
				}
			}
		}

		#endregion // ScaleImage

		#region TransparentColor

		/// <summary>
		/// Returns or sets the transparent color for the image. Images can be contained within a collection(ImageList).
		/// At such a scenario a transparent color can be specified for the collection on the <see cref="ImageListBase.TransparentColor"/>
		/// property. Here you can specify the transparent color for this particular Infragistics image object.
		/// </summary>
		public Color TransparentColor
		{
			get { return this.transparentColor; }
			set 
			{
				if (this.transparentColor == value)
					return;

				this.transparentColor = value; 

				if (null != this.stylePropertyCache)
					this.stylePropertyCache.ClearCachedPropertyValues();
			}
		}


		#endregion //TransparentColor

		#region DefaultImage

		/// <summary>
		/// Returns or sets the default image used when the editor attempts to render an Image
		/// and no valid image was provided by the owner. If not specified and the embeddable
		/// element has no other means of obtaining the default image, it will render an opaque rect.
		/// </summary>
		public System.Drawing.Image DefaultImage
		{
            get
            { return this.defaultImage; }
            
            set
            {
				if (this.defaultImage == value)
					return;

                this.defaultImage = value;

				if (null != this.stylePropertyCache)
					this.stylePropertyCache.ClearCachedPropertyValues();
            }
		}

		#endregion //DefaultImage

		#endregion //Properties

		#region Private Properties

		internal EditorStylePropertyCache StylePropertyCache
		{
			get
			{
				if (null == this.stylePropertyCache)
					this.stylePropertyCache = new EditorStylePropertyCache(this, new string[] { EmbeddableImageRenderer.AppStylingBorderShadowColor, EmbeddableImageRenderer.AppStylingDefaultImage, EmbeddableImageRenderer.AppStylingTransparentColor });

				return this.stylePropertyCache;
			}
		}

		internal Image GetDefaultImageResolved(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object val;
			if (!this.StylePropertyCache.GetCachedProperty(owner, ownerContext, (int)CachedStyleProperties.DefaultImage, out val))
			{
				val = this.StylePropertyCache.CachePropertyValue(owner, ownerContext,
				    (int)CachedStyleProperties.DefaultImage, 
					this.DefaultImage, null, null);
			}

			return (Image)val;
		}

		internal Color GetBorderShadowColorResolved(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object val;
			if (!this.StylePropertyCache.GetCachedProperty(owner, ownerContext, (int)CachedStyleProperties.BorderShadowColor, out val))
			{
				#region Color Perf

				val = this.StylePropertyCache.CachePropertyValue(owner, ownerContext,
				    (int)CachedStyleProperties.BorderShadowColor, 
					this.BorderShadowColor, Color.Empty, XPThemes.Button.GetThemeSystemColor( SystemColor.Highlight ));
				
				#endregion Color Perf
			}

			return (Color)val;
		}

		#endregion //Private Properties

		#region AppStyling

		#region CachedAppStylingProperty enum

		internal enum CachedStyleProperties
		{
			BorderShadowColor,
			DefaultImage,
			TransparentColor
		}

		#endregion CachedAppStylingProperty enum

		#endregion // AppStyling

		#region Overrides

		#region Clone

		/// <summary>
		/// Returns a copy of this editor.
		/// </summary>
		/// <param name="defaultOwner">The owner of the new editor instance</param>
		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner)
		{
			EmbeddableImageRenderer clone = new EmbeddableImageRenderer( defaultOwner );

			clone.InitializeFrom(this);

			return clone;
		}

		#endregion // Clone

		#region InitializeFrom
		/// <summary>
		/// Connects the dependent properties of the editor to the source editor.
		/// </summary>
		/// <param name="source">Another editor from which the property collection is being copied from.</param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom(source);

			EmbeddableImageRenderer imageSource = source as EmbeddableImageRenderer;

			if (null == imageSource)
				return;

			this.borderShadowColor = imageSource.borderShadowColor;
			this.borderShadowDepth = imageSource.borderShadowDepth;
			this.drawBorderShadow = imageSource.drawBorderShadow;
			this.maintainAspectRatio = imageSource.maintainAspectRatio;
			this.scaleImage = imageSource.scaleImage;
			this.transparentColor = imageSource.transparentColor;
		}
		#endregion // InitializeFrom

		#region CreateAccessibilityInstance

		/// <summary>
		/// Method for creating new instances of the editor's AccessibleObject.
		/// </summary>
		/// <param name="parent">AccessibleObject that serves as the parent of the AccessibleObject that will be created.</param>
		/// <param name="owner">Object to which the editor instance is related.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>AccessibleObject for the editor instance.</returns>
		public override AccessibleObject CreateAccessibilityInstance(
			AccessibleObject parent,
			EmbeddableEditorOwnerBase owner,
			object ownerContext)
		{
			return new EmbeddableImageRendererAccessibleObject(parent, this, owner, ownerContext).AccessibleObject;
		}

		/// <summary>
		/// AccessibleObject used by the EmbeddableImageRenderer class.
		/// </summary>
		protected class EmbeddableImageRendererAccessibleObject : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
		{
			/// <summary>
			/// Initializes a new EmbeddableImageRendererAccessibleObject.
			/// </summary>
			/// <param name="parent">The parent accessible object.</param>
			/// <param name="editor">The editor.</param>
			/// <param name="owner">The editor's owner.</param>
			/// <param name="ownerContext">The owner context.</param>
			public EmbeddableImageRendererAccessibleObject(
				AccessibleObject parent,
				EmbeddableImageRenderer editor,
				EmbeddableEditorOwnerBase owner,
				object ownerContext)
				: base(parent, editor, owner, ownerContext)
			{
			}

			/// <summary>
			/// Returns the role of the object, which is a graphic.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Graphic;
				}
			}

			/// <summary>
			/// Returns null; an image has no accessible value.
			/// </summary>
			public override string Value
			{
				get
				{
					return null;
				}

				set
				{
				}
			}
		}

		#endregion // CreateAccessibilityInstance

		#endregion // Overrides
	}
}
