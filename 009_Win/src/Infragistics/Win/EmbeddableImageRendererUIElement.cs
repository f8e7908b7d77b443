using Infragistics.Shared;
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Infragistics.Win.Design;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that can display and image and draws itself based on EmbeddableElementDisplayStyle values.
	/// </summary>
	public class EmbeddableImageRendererUIElement : EmbeddableUIElementBase
	{
		private object     lastOwnerVal;
		private System.IO.Stream imageStream = null;
		private bool		disposeCachedImage = false;
		private System.Drawing.Image cachedImage = null;

		#region Constructor

		public EmbeddableImageRendererUIElement(UIElement parentElement,
						EmbeddableEditorOwnerBase owner,
						EmbeddableEditorBase editor,
						object ownerContext,
						bool includeEditElements,
						bool reserveSpaceForEditElements,
						bool drawOuterBorders,
			bool isToolTip )
			: base (parentElement,owner,editor,ownerContext,includeEditElements,reserveSpaceForEditElements,drawOuterBorders, isToolTip)
		{
		}
		#endregion //Constructor
		
		internal void InitParent( UIElement parent )
		{
			this.parentElement = parent;
		}

		#region Properties

		#region ImageRenderer

		internal EmbeddableImageRenderer ImageRenderer
		{ 
			get { return (EmbeddableImageRenderer)this.Editor; }
		}
		#endregion //ImageRenderer

		#region DisplayStyle

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get 
			{
				EmbeddableEditorOwnerBase owner = this.Owner;
				object		  context = this.OwnerContext;

				if (owner != null)
				{
					return owner.GetDisplayStyle(context );
				}

				return EmbeddableElementDisplayStyle.Standard;
			}
		}
		#endregion //DisplayStyle

		#region DrawAsActive

		internal bool DrawAsActive
		{
			get
			{
				EmbeddableEditorBase editor = this.Editor;
				if ( editor == null )
					return false;

				EmbeddableElementDisplayStyle style = this.DisplayStyle;    

				// Office2000 & OfficeXP: Hot-track values
				if( EmbeddableElementDisplayStyle.Office2000  == style ||
					EmbeddableElementDisplayStyle.OfficeXP    == style )
				{
					bool isHotTracked = false;

					DefaultableBoolean drawAsActiveConfigSetting =
						this.Owner.DrawAsActive( this.OwnerContext );

					if ( drawAsActiveConfigSetting == DefaultableBoolean.True )
						isHotTracked = true;
					else if ( drawAsActiveConfigSetting == DefaultableBoolean.False )
						isHotTracked = false;
					else if ( this.Owner.IsHotTrackingEnabled ( this.OwnerContext ) )
					{
						UIElement highestLevelEditorElement = this.HighestLevelEmbeddableElement;
                    
						if ( highestLevelEditorElement == null )
							highestLevelEditorElement = this;

						if ( highestLevelEditorElement is EmbeddableUIElementBase )
						{
							if ( ((EmbeddableUIElementBase)highestLevelEditorElement).IsMouseOverElement )
								isHotTracked = true;
						}
						else
						{
							// we could have gotten here form a call to GetUpdateRegion
							// before the control was actually show and its being drawn to 
							// a transparent image.
							//
							Point pointMouse = Control.MousePosition;
							Control control = this.Owner.GetControl ( this.OwnerContext );

							if ( control != null && !control.IsDisposed && control.IsHandleCreated )
							{
								pointMouse = control.PointToClient ( pointMouse );

								Rectangle rectClip = highestLevelEditorElement.ClipRect;
							
								if ( rectClip.Contains ( pointMouse ) )
									isHotTracked = true;
							}
						}
					}
			    
					return isHotTracked;
				}

				return false;
			}
		}
		#endregion //DrawAsActive

		#endregion Properties

		private void DiposeCachedImage()
		{
			if ( this.disposeCachedImage )
			{
				if ( this.cachedImage != null )
					this.cachedImage.Dispose();

				this.cachedImage = null;

                if (this.imageStream != null)
                {
                    this.imageStream.Close();
                }

                this.imageStream = null;

				this.disposeCachedImage = false;
			}
		}

		private Image GetCachedImage()
		{
			object val = this.Editor.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );

			if ( this.lastOwnerVal != val)
			{
				this.DiposeCachedImage();

				EmbeddableImageRenderer imageRenderer = this.ImageRenderer;
				this.cachedImage = imageRenderer.GetImage( val, this.Owner, this.OwnerContext, out this.imageStream, out this.disposeCachedImage );

                if (this.cachedImage == null)
                {
                    this.cachedImage = imageRenderer.GetDefaultImageResolved(this.Owner, this.OwnerContext);
                }

				this.lastOwnerVal = val;
			}


			return this.cachedImage;
		}

		#region ClipSelf

		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}

		#endregion // ClipSelf
		#region GetContext


		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (null == type || typeof(EmbeddableImageRenderer) == type || typeof(EmbeddableImageRenderer).IsSubclassOf(type))
			{
				if (null != this.ImageRenderer)
					return this.ImageRenderer;
			}
            
			return base.GetContext(type, checkParentElementContexts);
		}
		#endregion // GetContext
		#region InitAppearance

		protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
            if (this.IsToolTip)
            {
                EmbeddableEditorBase.ApplyToolTipAppearance(ref appData, ref requestedProps, this);
            }

			EmbeddableElementDisplayStyle style = this.DisplayStyle;
			EmbeddableImageRenderer.ResolveAppearance( ref appData, ref requestedProps, this.Owner, this.OwnerContext );

			if ( EmbeddableElementDisplayStyle.OfficeXP == style )
			{
				appData.BorderColor = SystemColors.Highlight;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
		}
		#endregion //InitAppearance

		#region PositionChildElements

		protected override void PositionChildElements()
		{
			// Create the element used for rendering the image.
			//
			EmbeddableImageRenderer imageRenderer = this.ImageRenderer;

			ImageUIElement imageElem = (ImageUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof(ImageUIElement), true );
			
			this.ChildElements.Clear();

			if ( null == imageElem )
				imageElem = new ImageUIElement( this, null );

			// Now calculate the postition of the image element
			//
			Rectangle imageRect = this.RectInsideBorders;

			Size padding = Size.Empty;

			if ( this.Owner.GetPadding( this.OwnerContext, out padding ) )
			{
				imageRect.Inflate( -padding.Width, -padding.Height );
			}

			imageElem.Rect	= imageRect;    // set our element's rect so we don't mess up positioning calcs in here when we access the image element's rect
			imageElem.Scaled = true;
			
			imageElem.RenderGrayScaleDisabledImages = this.ImageRenderer.RenderGrayScaleDisabledImages;

			Image image = imageElem.Image;

			if (this.Owner != null)
				image = this.GetCachedImage();

			// must set the image because it invalidates the metafile
			imageElem.Image = image;


			// Punching out holes..
			//
			Color color = imageRenderer.GetResolvedTransparentColor( this.Owner, this.OwnerContext );

			if ( !color.IsEmpty && color.A != 0 )
			{
				ColorMap map = new ColorMap();
				map.OldColor = color;
				map.NewColor = Color.Transparent;
				imageElem.ColorMaps = new ColorMap[] { map } ;
			}
			else
				imageElem.ColorMaps = null;

			// These needs to set after setting the image, because the image needs to be scaled
			// back to its original size when drawing the shadow.
			Size imageSize = (image != null) ? image.Size : Size.Empty;

			if ( image != null && imageSize.Width > 0 && imageSize.Height > 0 )
			{
				imageElem.MaintainAspectRatio	= imageRenderer.MaintainAspectRatio ;
				imageElem.DrawBorderShadow		= imageRenderer.DrawBorderShadow ;
				imageElem.BorderShadowColor		= imageRenderer.GetBorderShadowColorResolved( this.Owner, this.OwnerContext ) ;
				imageElem.BorderShadowDepth		= imageRenderer.BorderShadowDepth ;

				switch (imageRenderer.ScaleImage)
				{
					case ScaleImage.Never	:
						
						imageElem.Scaled=false;
						break;

					case ScaleImage.Always	:
						
						imageElem.Scaled=true;
						break;
				
					case ScaleImage.OnlyWhenNeeded:
 
						// Determine whether we should scale the image
						//
						float factorW = imageRect.Width / (imageSize.Width + (imageRenderer.DrawBorderShadow ? (float)imageRenderer.BorderShadowDepth : 0) );

						if ( factorW > 1 )		// then the width of the image doesn't need scaling
						{
							float factorH = imageRect.Height / (imageSize.Height + (imageRenderer.DrawBorderShadow ? (float)imageRenderer.BorderShadowDepth : 0) );
							
							if ( factorH > 1 )	// then the height of the image doesn't need scaling
							{
								imageElem.Scaled=false;
							}
							else
							{
								// We need to scale only the heigth
								imageElem.Scaled=true;
							}
						}
						else
						{
							imageElem.Scaled=true;
						}					

						break;
				}
			
			}

			if (null != imageElem)
			{
				imageElem.Rect	= imageRect;	// set our element's rect so we don't mess up positioning calcs in here when we access the image element's rect
				this.ChildElements.Add(imageElem);
			}
		
		}
		#endregion //PositionChildElements

		#region PreDraw, PostDraw

		public override bool IsDataFullyVisible 
		{ 
			get { return true; } 
		}

		protected override void OnBeforeDraw()
		{
			// This would be hit before base height calcs would occur. We want to do it
			// so the image prop is not changed prior to the call to base.CalculateHeight.
			// This is because we don't want to be doing potentially intensive operations
			// in between those calls (such as the accessing of the Image property) since
			// it could result in the control having a different height when it is painted
			// as compared to the height when the resolvedpreferred height was calculated.
			//
			if (this.Owner != null)
			{
				System.Object newVal = this.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );
				if ( this.lastOwnerVal != newVal )
					this.DirtyChildElements( false );
			}

			base.OnBeforeDraw ();
		}

		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			base.OnAfterDraw(ref defaultDrawParams);
		}


		#endregion PreDraw, PostDraw

		#region OnMouseEnter/LeaveHelper

		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			// Instead of forcing a reposition, just call DirtyChildElements.
			// Note also that positioning will automatically occur since it
			// is done during draw.
			//
			this.DirtyChildElements();
		}

		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			// Instead of forcing a reposition, just call DirtyChildElements.
			// Note also that positioning will automatically occur since it
			// is done during draw.
			//
			this.DirtyChildElements();
		}

		#endregion OnMouseEnter/LeaveHelper

		#region DrawBackColor

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if ( this.HighestLevelEmbeddableElement != this )
				return;

			base.DrawBackColor(ref drawParams);
		}

		#endregion // DrawBackColor
			
		#region OnDispose

		protected override void OnDispose()
		{
			this.DiposeCachedImage();

			base.OnDispose ();
		}

		#endregion OnDispose
			
		#region BorderStyle

		// Overrode BorderStyle to return the border style.
		//
		public override UIElementBorderStyle BorderStyle 
		{ 
			get 
			{
				if ( !this.DrawOuterBorders )
					return UIElementBorderStyle.None;

                EmbeddableEditorBase emdedableEditor = this.Editor as EmbeddableEditorBase;
                if (null == emdedableEditor)
                    return UIElementBorderStyle.None;
                if (this.GetType() != emdedableEditor.GetEmbeddableElementType())
                    return UIElementBorderStyle.None;

				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;   

				UIElementBorderStyle style = UIElementBorderStyle.None;

				if ( EmbeddableElementDisplayStyle.Standard == displayStyle )
				{
					if ( !this.Owner.GetBorderStyle( this.OwnerContext, out style ) )
						style = UIElementBorderStyle.None;
				}
				else if( EmbeddableElementDisplayStyle.Office2000 == displayStyle ||
					EmbeddableElementDisplayStyle.OfficeXP == displayStyle ||
					EmbeddableElementDisplayStyle.Office2003 == displayStyle ||
					EmbeddableElementDisplayStyle.VisualStudio2005 == displayStyle )
				{
					if ( this.DrawAsActive )
						style = EmbeddableElementDisplayStyle.Office2000 == displayStyle ? UIElementBorderStyle.Inset : UIElementBorderStyle.Solid;
				}
				else if( EmbeddableElementDisplayStyle.Office2007 == displayStyle ||
					EmbeddableElementDisplayStyle.WindowsVista == displayStyle ||
					EmbeddableElementDisplayStyle.ScenicRibbon == displayStyle )
				{
					style = UIElementBorderStyle.Solid;
				}

				return style;

			}
		}

		#endregion // BorderStyle
	}
}
