using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win
{
	#region EmbeddableCheckUIElement
	/// <summary>
	/// Embeddable element that displays a check editor as a check box, a toggle button or a custom button.
	/// </summary>
	public class EmbeddableCheckUIElement : EmbeddableUIElementBase
	{
		// Cached roles used for the UIRole functionality.
		// 
		private Infragistics.Win.AppStyling.UIRole cachedCheckEditorRole;
		private Infragistics.Win.AppStyling.UIRole cachedCheckEditorWithButtonRole;

		CheckEditorCheckBoxUIElement checkElement = null;
		CheckEditorImageAndTextButtonUIElement stateButtonElement = null;
		CustomToggleButton customButtonElement = null;

		#region Constructors
		/// <summary>
		/// Constructs a new EmbeddableCheckUIElement object.
		/// </summary>
		/// <param name="parentElement">The embeddable element's parent element. May not be null</param>
		/// <param name="owner">The owner of the embeddable element. May not be null.</param>
		/// <param name="editor">The editor attached to the embeddable element. May not be null.</param>
		/// <param name="ownerContext">Owner context associated with this embeddable element.</param>
		/// <param name="includeEditElements">True to draw editing/spinning buttons.</param>
		/// <param name="reserveSpaceForEditElements">True to reserve space at the right for edit buttons.</param>
		/// <param name="drawOuterBorders">True to inset the display area to allow for outter editor borders.</param>
		/// <param name="isToolTip">True if the embeddable element is being used to draw a toolTip.</param>
		public EmbeddableCheckUIElement
			(
			UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip
			)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}
		#endregion Constructors

		#region DrawFocus
		/// <summary>
		/// Called when the UI element is drawn in a focused state
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawFocus(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			Rectangle focusRect = new Rectangle();

			if (this.CheckEditor.Style == EditCheckStyle.Check)
			{
				focusRect = this.checkElement.TextArea;
			}
			else if (this.CheckEditor.Style == EditCheckStyle.Button)
			{
				focusRect = this.RectInsideBorders;
				focusRect.Inflate(-3, -3);
			}
			else
			{
				focusRect = this.RectInsideBorders;
			}

			drawParams.DrawFocusRectangle(focusRect);
		}

		/// <summary>
		/// Indicates whether to draw an evelope around the element when it is focused
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// Only draw the focus UI when the editor has focus
				return this.Editor.Focused;
			}
		}
		#endregion //DrawFocus

		#region InitAppearance
		/// <summary>
		/// Initializes an appearance object based on values stored in
		/// a RolePropertyCollection.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance(ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

		#region UIRole
		/// <summary>
		/// Role of the element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// check our cached role property
				Infragistics.Win.AppStyling.UIRole role;

				// For CheckEditor with Button style, we use CheckEditorWithButton role.
				// 
				Infragistics.Win.AppStyling.ResolutionOrderInfo checkEditorRoleResolutionOrder;
				if (EditCheckStyle.Button == this.CheckEditor.Style)
					role = Infragistics.Win.AppStyling.StyleUtilities.GetCachedRoleHelper(ref this.cachedCheckEditorWithButtonRole, this.Owner, this.OwnerContext, "CheckEditorWithButton", out checkEditorRoleResolutionOrder);
				else
					role = Infragistics.Win.AppStyling.StyleUtilities.GetCachedRoleHelper(ref this.cachedCheckEditorRole, this.Owner, this.OwnerContext, "CheckEditor", out checkEditorRoleResolutionOrder);

				return role;
			}
		}
		#endregion // UIRole

		#region ResolveAppearance
		internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Certain props will be resolved by calling CheckEditor.ResolveAppearance
			// so set resolved props here as well and pass it to ResolveAppearance
			CheckEditor c = this.CheckEditor;
			CheckState state = (IsInEditMode == false) ? this.GetOwnerCheckState() : c.CheckState;

			// Get the resolution order and role state for the UIRole functionality.
			// 
			Infragistics.Win.AppStyling.ResolutionOrderInfo roleResolutionOrder = Infragistics.Win.AppStyling.StyleUtilities.GetResolutionOrder( this );
			Infragistics.Win.AppStyling.RoleState roleState = Infragistics.Win.AppStyling.StyleUtilities.GetRoleStateFromCheckState( state );

			Infragistics.Win.AppStyling.UIRole role = this.UIRole;

			bool isHotTrackingEnabled = base.IsHotTracking;
			
			if ( isHotTrackingEnabled )
			{
				// Resolve the appearance with HotTracked role state.
				// 
				if ( roleResolutionOrder.UseStyleBefore || roleResolutionOrder.UseStyleAfter)
				{
					if ( null != role )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );
				}
			}

			if ( roleResolutionOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

            if (roleResolutionOrder.UseControlInfo)
            {
				if (Owner != null)
					Owner.ResolveAppearance(OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, isHotTrackingEnabled, state.ToString());

				c.ResolveAppearance(ref appearance, ref requestedProps, isHotTrackingEnabled, state);
			}
			
			if ( roleResolutionOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, roleState );

			if ( null != this.Owner )
				this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);
		}
		#endregion ResolveAppearance

		#region PositionChildElements
		/// <summary>
		/// Sets the sizes of the child elements
		/// </summary>
		/// 
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();

			bool vertical = (this.Owner != null) ? this.Owner.IsVertical( this.OwnerContext ) : false;

			switch (this.CheckEditor.Style)
			{
				case EditCheckStyle.Check:
					this.PositionCheckElements(vertical);
					break;
				case EditCheckStyle.Button:
					this.PositionStateButtonElements(vertical);
					break;
				case EditCheckStyle.Custom:
					this.PositionCustomElements(vertical);
					break;
			}

			this.VerifyChildElements(true);

			// set the hotkeyprefix accordingly
			//
			TextUIElementBase textElement = this.GetDescendant( typeof( TextUIElementBase ) ) as TextUIElementBase;
			if ( textElement != null && textElement.GetType() != typeof(Infragistics.Win.ImageAndTextUIElement.ImageAndTextDependentTextUIElement))
			{
				bool showHotkeyPrefix  = this.Owner.ShowHotkeyPrefix(this.OwnerContext);
				bool showKeyboardCues  = this.Owner.ShowKeyboardCues(this.OwnerContext);
				
				if ( showHotkeyPrefix )
					textElement.HotkeyPrefix = showKeyboardCues ? System.Drawing.Text.HotkeyPrefix.Show : System.Drawing.Text.HotkeyPrefix.Hide;
				else
					textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
			}

			// If any image element that belongs to this embeddable element has a transparent color, then set that
			// to the image elements.
			// 
			ImageUIElementBase imageElem = this.GetDescendant( typeof( ImageUIElementBase ) ) as ImageUIElementBase;
			Color transparentColor = this.Owner.GetImageTransparentColor( this.OwnerContext );
			ApplyTransparentColor( transparentColor, ref imageElem );
		}

		private void PositionCheckElements(bool vertical)
		{
			if (this.checkElement == null)
				this.checkElement = new CheckEditorCheckBoxUIElement(this);
				
			this.checkElement.Rect = this.RectInsideBorders;
			this.checkElement.ReadOnly = this.Owner.IsReadOnly(this.OwnerContext);
			this.checkElement.DrawsBackColor = false;
			this.checkElement.ThreeState = this.CheckEditor.ThreeState;
			this.checkElement.CheckState = this.GetOwnerCheckState();
			this.checkElement.CheckAlign = this.CheckEditor.CheckAlign;
			this.checkElement.Text = this.CheckEditor.Text;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.InitAppearance(ref appData, ref flags);

			this.checkElement.Image = appData.GetImage(this.Owner.GetImageList(this.OwnerContext));
			this.checkElement.ImageAlign = ResolveImageAlignment(appData);

			this.ChildElements.Add(this.checkElement);
		}

		/// <summary>
		/// Converts the ImageHAlign and ImageVAlign properites of an appearance object into a ContentAlignment value.
		/// </summary>
		/// <param name="appearance">The appearance object.</param>
		/// <returns>A ContentAlignment value.</returns>
		private static System.Drawing.ContentAlignment ResolveImageAlignment(AppearanceData appearance)
		{
			switch (appearance.ImageHAlign)
			{
				case Infragistics.Win.HAlign.Center:
					if (appearance.ImageVAlign == VAlign.Top )
						return System.Drawing.ContentAlignment.TopCenter;
					else if (appearance.ImageVAlign == VAlign.Bottom )
						return System.Drawing.ContentAlignment.BottomCenter;
					else
						return System.Drawing.ContentAlignment.MiddleCenter;
				case Infragistics.Win.HAlign.Right:
					if (appearance.ImageVAlign == VAlign.Top )
						return System.Drawing.ContentAlignment.TopRight;
					else if (appearance.ImageVAlign == VAlign.Bottom )
						return System.Drawing.ContentAlignment.BottomRight;
					else
						return System.Drawing.ContentAlignment.MiddleRight;
				default:
					if (appearance.ImageVAlign == VAlign.Top )
						return System.Drawing.ContentAlignment.TopLeft;
					else if (appearance.ImageVAlign == VAlign.Bottom )
						return System.Drawing.ContentAlignment.BottomLeft;
					else
						return System.Drawing.ContentAlignment.MiddleLeft;
			}
		}

		internal CheckState GetOwnerCheckState()
		{
			return this.GetOwnerCheckState( false );
		}

		internal CheckState GetOwnerCheckState( bool forceGetFromOwner )
		{
			if ( this.CheckEditor.ElementBeingEdited != this || 
				this.Owner.IsReadOnly(this.OwnerContext) || forceGetFromOwner )
				return this.CheckEditor.GetOwnerCheckState(this.Owner, this.OwnerContext);
			
			// When we are in edit mode, return the checkstate off of the editor.
			return this.CheckEditor.CheckState;
		}

		private void PositionStateButtonElements(bool vertical)
		{
			if (this.stateButtonElement == null)
				this.stateButtonElement = new CheckEditorImageAndTextButtonUIElement(this, UIElementButtonType.Toggle);

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.InitAppearance(ref appData, ref flags);

			this.stateButtonElement.ThreeState = this.CheckEditor.ThreeState;
			this.stateButtonElement.InitializeCheckState(this.GetOwnerCheckState());

			this.stateButtonElement.Image = appData.GetImage(this.Owner.GetImageList(this.OwnerContext));

			this.stateButtonElement.Rect = this.RectInsideBorders;
			this.stateButtonElement.Text = this.CheckEditor.Text;
			this.stateButtonElement.Vertical = vertical;

			// Don't make the embeddable button stretch the image.
			//
			this.stateButtonElement.ScaleImage = ScaleImage.Never;

			this.stateButtonElement.UseTextPlacement = false;

			this.ChildElements.Add(this.stateButtonElement);
		}

		private void PositionCustomElements(bool vertical)
		{
			if ( this.customButtonElement == null )
				this.customButtonElement = new CustomToggleButton( this, UIElementButtonType.Toggle);

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.InitAppearance(ref appData, ref flags);

			this.customButtonElement.ThreeState = this.CheckEditor.ThreeState;
			this.customButtonElement.UseDefaultAppearance = false;

			this.customButtonElement.Image = appData.GetImage(this.Owner.GetImageList(this.OwnerContext));

            this.customButtonElement.Rect = this.RectInsideBorders;
			this.customButtonElement.Text = this.CheckEditor.Text;
			this.customButtonElement.Vertical = vertical;
			this.customButtonElement.UseTextPlacement = false;
			this.customButtonElement.InitializeCheckState(this.GetOwnerCheckState());

			this.customButtonElement.ScaleImage = ScaleImage.Never;
			
			this.ChildElements.Add( this.customButtonElement );
		}

		/// <summary>
		/// If the imageElement's color maps need to be updated based on the transparent color, this method
		/// would update the color maps on the image element.
		/// </summary>
		/// <param name="transparentColor">Color that is to be considered as transparent colored. This is typically
		/// specified on the editor's owner object. For example, UltraGridColumn.ImageTransparentColor.</param>
		/// <param name="imageElement"></param>
		internal static void ApplyTransparentColor( Color transparentColor, ref ImageUIElementBase imageElement )
		{
			if ( null != imageElement )
			{
				if ( transparentColor == Color.Transparent )
					imageElement.ColorMaps = null;
				else
				{
					ColorMap[] colorMaps = new ColorMap[ 1 ];
					colorMaps[ 0 ] = new ColorMap( );
					colorMaps[ 0 ].NewColor = Color.Transparent;
					colorMaps[ 0 ].OldColor = transparentColor;

					imageElement.ColorMaps = colorMaps;
				}
			}
		}
		#endregion PositionChildElements

		#region CheckEditor
		internal CheckEditor CheckEditor
		{
			get 
			{ 
				return this.Editor as CheckEditor; 
			}
		}
		#endregion CheckEditor

		#region OnDispose
		protected override void OnDispose()
		{
			if ( this.checkElement != null )
			{
				this.checkElement.Dispose();
				this.checkElement = null;
			}

			if ( this.stateButtonElement != null )
			{
				this.stateButtonElement.Dispose();
				this.stateButtonElement = null;
			}

			if ( this.customButtonElement != null )
			{
				this.customButtonElement.Dispose();
				this.customButtonElement = null;
			}

			base.OnDispose();
		}
		#endregion OnDispose

		#region OnBeforeDraw
		protected override void OnBeforeDraw()
		{		
			ButtonUIElementBase buttonElement = this.GetDescendant( typeof( ButtonUIElementBase ) ) as ButtonUIElementBase;

			if ( buttonElement == null || 
				buttonElement != null && this.GetOwnerCheckState() != buttonElement.CheckState )
				this.DirtyChildElements( false );

			base.OnBeforeDraw ();
		}
		#endregion OnBeforeDraw

		#region OnMouseEnter/OnMouseLeave

		// The child elements are dirtied on mouse enter and leave so that the check
		// editor button draws hot tracked, unless the owner suppresses this through
		// SuppressEnterLeaveInvalidation.
		// 
		/// <summary>
		/// Called when the mouse enters the element's rectangle while the element is being displayed.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			if ( !this.Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.DirtyChildElements();
		}

		/// <summary>
		/// Called when the mouse leaves the element's rectangle while the element is being displayed.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			if ( !this.Owner.SuppressEnterLeaveInvalidation( this.OwnerContext ) )
				this.DirtyChildElements();
		}
		#endregion // OnMouseEnter/OnMouseLeave
	}
	#endregion EmbeddableCheckUIElement
}
