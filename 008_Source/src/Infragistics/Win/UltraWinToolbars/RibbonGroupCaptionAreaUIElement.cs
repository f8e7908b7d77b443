using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Text;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// UIElement for the caption area of a <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroupUIElement"/>.
	/// </summary>
	public class RibbonGroupCaptionAreaUIElement : UIElement
	{
        
        #region Private Members



		private ImageAndTextUIElementEx textImageElement = null;
		private RibbonGroupDialogBoxLauncherUIElement advancedElement = null;


        #endregion //Private Members

        #region Constructor


		internal RibbonGroupCaptionAreaUIElement(RibbonGroupUIElement parent) : base ( parent )
		{
		}


        #endregion //Constructor

        #region Properties

		// The DialogBoxLauncherUIElement is a sub-item of this element.
		// 
		#region DialogBoxLauncherElement

		internal RibbonGroupDialogBoxLauncherUIElement DialogBoxLauncherElement
		{
			get
			{
				if ( null == this.advancedElement )
					this.advancedElement = new RibbonGroupDialogBoxLauncherUIElement( this );

				return this.advancedElement;
			}
		}

		#endregion // DialogBoxLauncherElement

        #region Group

        /// <summary>
        /// Returns the group that draws this element.
        /// </summary>
		internal RibbonGroup Group
		{
			get
			{
				return this.GetContext( typeof(RibbonGroup) ) as RibbonGroup;
			}
		}


        #endregion //Group

        #region TextElement


        private ImageAndTextUIElementEx TextImageElement
		{
			get
			{
				if (this.textImageElement == null)
				{
					this.textImageElement = new ImageAndTextUIElementEx(this);
				}
				return this.textImageElement;
			}            
		}


		#endregion //TextElement

        #endregion //Properties

		#region Overrides



		#region ClipSelf


		/// <summary>
		/// Indicates whether the element will clip elements that overlap its edges.
		/// </summary>
		/// <remarks>
		/// <p><b>Note:</b> This property is only valid at runtime and will return false at design time.</p>
		/// </remarks>
		protected override bool ClipSelf { get { return true; } }
 
		#endregion //ClipSelf
		#region ContinueDescendantSearch

		/// <summary>
		/// Overriden to provide the ability to stop the search early.
		/// </summary>
		/// <param name="type">The Type that we are searching for.</param>
		/// <param name="contexts">The Array of contexts to get from
		/// the element we are after. If we get to an element
		/// that references the first item in this array, we
		/// should continue the search with the second item
		/// (if any).</param>
		/// <returns>True to continue search.</returns>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			// If we are looking for a specific tool we only
			// continue if it is the dialog box launcher tool
			// since there is no need to look any further.
			//
			if ( null != contexts )
			{
				for ( int i = 0; i < contexts.Length; i++ )
				{
					if ( contexts[i] is ToolBase )
					{
						ToolBase toolBase = (ToolBase) contexts[i];
						return toolBase == this.Group.DialogBoxLauncherTool;
					}
				}
			}

			return true;
		}

		#endregion // ContinueDescendantSearch

		#region DrawBorders

		/// <summary>
		/// Draws the border.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams that you can use to get the current drawing cache, if any.</param>
		/// <seealso cref="UIElement.DrawBorders"/>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( Infragistics.Win.Utilities.IsHighContrast )
			{
				Rectangle rect = drawParams.Element.Rect;
				Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, drawParams.AppearanceData.BorderColor );

				drawParams.Graphics.DrawLine( pen, 
					new Point( rect.Left + 4, rect.Top ),
					new Point( rect.Right - 4, rect.Top ) );
				return;
			}
			
			base.DrawBorders( ref drawParams );
		}

		#endregion // DrawBorders

        #region InitAppearance


		/// <summary>
		/// Invoked to allow the element to init the appearance used to draw the element.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			RibbonGroup group = this.Group;
			if ( null != group )
				group.ResolveCaptionAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}


		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the caption text and the dialog box launcher.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			
			this.ChildElements.Clear();

			// Should never happen. Check just in case.
			if ( rect.Height <= 0 && rect.Width <= 0 )
				return;						

			RibbonGroup group = this.Group;
			if ( null == group )
				return;

			Ribbon ribbon = group.Ribbon;
			if ( null == ribbon )
				return;

			if ( group.IsDialogBoxLauncherVisible )
			{
				ButtonTool tool = group.DialogBoxLauncherTool;

				Size sz = ribbon.Metrics.DialogBoxLauncherSize;

				Rectangle r = this.Rect;
				Rectangle advBtnRect = new Rectangle( 
					rect.Right - sz.Width, r.Y + ( rect.Height - sz.Height ) / 2, 
					sz.Width, sz.Height );

				this.DialogBoxLauncherElement.Rect = advBtnRect;
				this.DialogBoxLauncherElement.Initialize( tool );
				this.ChildElements.Add( this.DialogBoxLauncherElement );

				rect.Width -= advBtnRect.Width + 2;
			}
			

			// Determine the position of the group's image element, if the group has an image.
			//
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = ToolBase.LargeRibbonButtonTextInfoCache.ImageTextPropFlags;

			// Make sure we init the image using the element's appearance
			//
			
			this.InitAppearance( ref appearance, ref flags );


			// Make sure the text is not obstructed
			//
			ImageAndTextUIElementEx textImageElement = this.TextImageElement;
			textImageElement.Text = group.Caption;
			textImageElement.HotkeyPrefix = HotkeyPrefix.Hide;
			textImageElement.Image = appearance.GetImage( group.ImageList );
			textImageElement.TextHAlign = appearance.TextHAlign;
			textImageElement.TextVAlign = appearance.TextVAlign;
			textImageElement.ImageHAlign = appearance.ImageHAlign;
			textImageElement.ImageVAlign = appearance.ImageVAlign;

			textImageElement.ScaledImageSize = group.Ribbon.ImageSize;
			textImageElement.ScaleImage = ScaleImage.Always;
									
			textImageElement.Rect = rect;
			this.ChildElements.Add( textImageElement );
		}


		#endregion //PositionChildElements

		#region RectInsideBorders

		/// <summary>
		/// Returns the area inside the borders.
		/// </summary>
		/// <exception cref="ArgumentException">
		/// <para>Element.Parent is null. In order to find the rect inside the borders, this UIElement must be a parent of some other UIElement.</para></exception>
        public override Rectangle RectInsideBorders
        {
			get
			{
				// if we have a parent - return the intersection of the 
				// current rect and the parents RectInsideBorders
				//
				UIElement parent = this.parentElement;

				if (parent != null)
				{
					Rectangle parentRectInsideBorders = parent.RectInsideBorders;
					Rectangle thisRect = this.Rect;
                
					return Rectangle.Intersect(parentRectInsideBorders, thisRect);
				}

				return base.RectInsideBorders;
			}
        }


		#endregion //RectInsideBorders

		#region Region

		/// <summary>
		/// Returns the 3D Region from the UIElement.
		/// </summary>
		/// <remarks><para>This property is used internally to determine the clip region when items are contained within another as well as for mouse hit testing on the elements within the ui.</para></remarks>
		public override  Region Region 
		{
			get
			{
				Ribbon ribbon = this.Group.Ribbon;
				if ( null != ribbon )
				{
					UIElementBorderStyle borderStyle = ribbon.GroupBorderStyleResolved;
					

					if ( !DrawUtility.IsRoundedBorderStyle( borderStyle ) )
						return new Region( this.RectInsideBorders );

					UIElementBorderStyle borderStyle_Region;
					int adjustAmount;
					Corners corners = Corners.BottomLeft | Corners.BottomRight;
					Rectangle rect = this.Rect;

					switch ( borderStyle )
					{
						case UIElementBorderStyle.RoundAmbience:
							adjustAmount = 1;
							borderStyle_Region = UIElementBorderStyle.RoundAmbience;
							break;
						case UIElementBorderStyle.RoundSoft:
							adjustAmount = 1;
							rect.Width -= 1;
							borderStyle_Region = UIElementBorderStyle.RoundAmbience;
							break;
						case UIElementBorderStyle.RoundGlass:
							adjustAmount = 0;
							borderStyle_Region = UIElementBorderStyle.RoundGlass;
							break;
						case UIElementBorderStyle.RoundFirm:
							adjustAmount = 1;
							borderStyle_Region = UIElementBorderStyle.RoundFirm;
							break;
						default:
							borderStyle_Region = UIElementBorderStyle.Rectangular;
							adjustAmount = 0;
							corners = Corners.None;
							break;
					}
					rect.X += adjustAmount;
					rect.Width -= adjustAmount * 2;
					rect.Height -= adjustAmount;
					return DrawUtility.CreateBorderRegion( rect, borderStyle_Region, corners );				
				}
				return base.Region;
			}
		}


		#endregion //Region

        #region UIRole

		/// <summary>
		/// Role for this element.
		/// </summary>
		public override AppStyling.UIRole UIRole 
		{
			get
			{
				RibbonGroup group = this.Group;
				if ( null == group )
					return null;

				return group.UIRoleCaption;
			}
		}


        #endregion //UIRole

		#endregion //Overrides
    }
}
