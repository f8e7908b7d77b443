namespace Infragistics.Win.Misc
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	using System.Windows.Forms;


	/// <summary>
	/// UI element representing the expansion indicator in an UltraExpandableGroupBox.
	/// </summary>
	public class GroupBoxExpansionIndicatorUIElement : ButtonUIElementBase
	{
		private ImageUIElement imageElement;

		/// <summary>
		/// Constructor for the class. Does nothing but call our base's constructor.
		/// </summary>
		/// <param name="parent">The parent element</param>
		public GroupBoxExpansionIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}


		#region Overrides

		#region UIRole

		/// <summary>
		/// Gets the <see cref="Infragistics.Win.AppStyling.UIRole"/> associated with the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.ExpandableGroupBox, StyleUtils.Role.UltraGroupBoxExpansionIndicator ); }
		}

		#endregion UIRole

		#endregion Overrides

		
		#region Private Properties

		#region ButtonStyle
		/// <summary>
		/// Returns the button style to use when drawing
		/// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get
			{
				UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

				if ( null != expandableGroupBox &&
					false == expandableGroupBox.ExpansionIndicatorImageIsCustom )
				{
					GroupBoxViewStyle viewStyle = expandableGroupBox.ViewStyleResolved;

					if ( viewStyle == GroupBoxViewStyle.VisualStudio2005 )
					{
						if ( this.IsMouseOver)
							return UIElementButtonStyle.RoundedButton;
						else
							return UIElementButtonStyle.FlatBorderless;
					}
					else
						return base.ButtonStyle;
				}
				else
					return UIElementButtonStyle.FlatBorderless;
			}
		}
		#endregion ButtonStyle

		#region Region
		/// <summary>
		/// Returns the region of the element, extended towards the border of the group box.
		/// </summary>
		public override Region Region 
		{ 
			get
			{
				UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

				if ( null == expandableGroupBox )
					return base.Region;

				Rectangle rect = this.Rect;

				// When the mouse is inside the border if the groupboxs, we still
				// want to recognize the expansion indicator's region
				if ( expandableGroupBox.HeaderIsHorizontal )
					rect.Inflate( GroupBoxUtil.GapBetweenBorderAndExpansionIndicator, 0 );
				else
					rect.Inflate( 0, GroupBoxUtil.GapBetweenBorderAndExpansionIndicator );

				return new Region( rect );
				
			}
		}
		#endregion Region

		#endregion Private Properties
		
		#region Private Methods

		#region DrawFocus
		/// <summary>
		/// Overridden. Draws the focus cue for this element
		/// </summary>
		/// <param name="drawParams">Describes the draw operation.</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

			GroupBoxViewStyle viewStyle = null != expandableGroupBox ? expandableGroupBox.ViewStyleResolved : GroupBoxViewStyle.Office2000;

			
			switch ( viewStyle )
			{
				case GroupBoxViewStyle.Office2000:
				case GroupBoxViewStyle.XP:
				case GroupBoxViewStyle.Office2003:
				case GroupBoxViewStyle.VisualStudio2005:
				case GroupBoxViewStyle.Office2007:			
					base.DrawFocus( ref drawParams );
					break;

				default:
				{
					// draw a focus rect
					Rectangle rect = this.RectInsideBorders;

					// Reduce the rect by 3 pixels
					rect.Inflate( -3, -3 );

					drawParams.DrawFocusRectangle( rect );

					break;
				}
			}		
		}

		#endregion DrawFocus

		#region DrawTheme
		/// <summary>
		/// Overridden. Draws the background for this element.
		/// </summary>
		/// <param name="drawParams">Describes the draw operation.</param>
		/// <returns>True if the element's background was drawn using the XPThemes class, false otherwise.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

			// If there's no expandable group box, then there's nothing to do
			if ( null == expandableGroupBox )
				return true;

			// Don't try to draw with XP Themes if a custom
			// picture has been assigned.
			if ( expandableGroupBox.ExpansionIndicatorImageIsCustom )
				return false;

			switch( expandableGroupBox.ViewStyleResolved )
			{
				case GroupBoxViewStyle.Office2000:
				case GroupBoxViewStyle.XP:
				{
					return base.DrawTheme( ref drawParams );
				}
				case GroupBoxViewStyle.Office2003:
				case GroupBoxViewStyle.Office2007:		
				{
					ThemedExplorer.ExplorerButtonState state = ThemedExplorer.ExplorerButtonState.Normal;

					ThemedExplorer.ExplorerButtonType type = expandableGroupBox.Expanded ? ThemedExplorer.ExplorerButtonType.NormalGroupCollapse 
						: ThemedExplorer.ExplorerButtonType.NormalGroupExpand;
						
					return XPThemes.Explorer.DrawButton( type, state, ref drawParams, this.Rect, this.ClipRect );
				}
				case GroupBoxViewStyle.VisualStudio2005:
				{
					return	false;
				}
				default:
					return true;
			}
		}
		#endregion DrawTheme

		#region PropertyValueIsRelevant

		/// <summary>
		/// Returns true if the property is among the requested appearance properties.
		/// </summary>
		private static bool PropertyValueIsRelevant( AppearancePropFlags requestedProps, AppearancePropFlags prop )
		{
			return ( requestedProps & prop ) != 0;
		}

		#endregion // PropertyValueIsRelevant

		#region InitAppearance

		/// <summary>
		/// Overridden. Initializes an <see cref="AppearanceData"/> instance using the relevant properties from a 
		/// control's ultra-class.
		/// <para/>
		/// This method should set the appearance to transparent if the control does not have an 
		/// ultra-class (as is the case with base-class operation).
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> to initialize.</param>
		/// <param name="requestedProps">Bitflags for properties that need to be initialized.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

			// don't try to initialize any appearance properties if we don't have an ultra-class.
			if ( null == expandableGroupBox )				
				return;

			ResolutionOrderInfo ordinfo = StyleUtils.GetResolutionOrder( expandableGroupBox );
			UIRole role = this.UIRole;

			if ( ordinfo.UseStyleBefore || ordinfo.UseStyleAfter )
			{
				if ( null != role )
				{
					bool isMouseDownAndOver = this.IsMouseDownAndOver;
					if ( isMouseDownAndOver )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Pressed );

					bool isMouseOver = this.IsMouseOver && ! isMouseDownAndOver;
					if ( isMouseOver )
						role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );

					role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
				}
			}

			// Since we are telling the appearance to use the default font if the font is not 
			// already set, mask out the font bitflags.
			//
			requestedProps &= ~AppearancePropFlags.FontData;
			requestedProps &= ~AppearancePropFlags.Font;

			// Initialize the BackColor. For the XP style, fall back on the appearances of 
			// the header, then the groupbox, and then the actual back color of the control.
			// For all other styles, don't fall back on anything except transparent.
			//
			if ( PropertyValueIsRelevant(requestedProps, AppearancePropFlags.BackColor) &&
				false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				GroupBoxViewStyle viewStyle = expandableGroupBox.ViewStyleResolved;

				if ( viewStyle == GroupBoxViewStyle.Office2000 ||
					viewStyle == GroupBoxViewStyle.XP )
				{
					appearance.BackColor = ( expandableGroupBox.HasHeaderAppearance
							? expandableGroupBox.HeaderAppearance.BackColor
							: Color.Empty );
							
					if ( appearance.BackColor.IsEmpty )
					{
						appearance.BackColor = ( expandableGroupBox.HasAppearance ? expandableGroupBox.Appearance.BackColor
										: Color.Empty );
									
						if ( appearance.BackColor.IsEmpty )
							appearance.BackColor = expandableGroupBox.BackColor;

					}
				}
				else
				{
					// Set the back color to transparent.
					//
					appearance.BackColor = Color.Transparent;
				}
				
				requestedProps &= ~AppearancePropFlags.BackColor;
			}			
			
			// Allow the imagealign appearance prop to be reset.
			// 
			requestedProps &= ~AppearancePropFlags.ImageAlign;
			requestedProps &= ~AppearancePropFlags.ImageHAlign;
			requestedProps &= ~AppearancePropFlags.ImageVAlign;

			// Finally, call our base class so that the underlying element
			// can initialize any additional properties
			//
			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region OnMouseDown

		/// <summary>
		/// Captures the mouse and focuses the group box when the left button is pressed.
		/// </summary>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if ( e.Button == MouseButtons.Left )
			{
				captureMouseForElement = this;

				if ( null != this.HeaderElem )
					this.HeaderElem.ReceivedMouseDown = true;

				UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

				if ( null != expandableGroupBox )
					expandableGroupBox.Focus();
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		#endregion OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Performs the header click action if the click started on the header.
		/// </summary>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			GroupBoxHeaderUIElement headerElem = this.HeaderElem;

			UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

			if ( null != headerElem && null != expandableGroupBox ) 
			{
				Point mousePoint = new Point( e.X, e.Y );

				bool useHeaderRect = expandableGroupBox.HeaderClickActionResolved == GroupBoxHeaderClickAction.ToggleExpansion;
				Rectangle toTest = useHeaderRect ? headerElem.Rect : this.Rect;

				bool receivedMouseDown = headerElem.ReceivedMouseDown
					&& toTest.Contains( mousePoint )
					&& e.Button == MouseButtons.Left;

				headerElem.ReceivedMouseDown = false;

				// If the mouse was not pressed on the header, then don't 
				// consider this click a click.
				//
				if ( receivedMouseDown )
					headerElem.DoHeaderClickAction();
			}

			return base.OnMouseUp(e);
		}

		#endregion OnMouseUp

		#region PositionChildElements

		/// <summary>
		/// Positions the image child element.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.ChildElements.Clear();
			
			this.ImageElem.Rect = this.RectInsideButtonBorders;
			this.ChildElements.Add( this.ImageElem );
		}

		#endregion PositionChildElements
		
		#region DrawsFocusRect
		/// <summary>
		/// True if the derived class supports focus and therefore needs to modify the <see cref="DrawParams"/>
		/// when drawing the background.
		/// </summary>
		/// <remarks>
		/// This property should be overridden by UIElements that can show focus.
		/// </remarks>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraExpandableGroupBox expandableGroupBox = this.ExpandableGroupBox;

				return null != expandableGroupBox && expandableGroupBox.ShowFocus;
			}
		}

		#endregion DrawsFocusRect

		#endregion Private Methods

		#region Private/Internal Properties

		#region ExpandableGroupBox
		internal UltraExpandableGroupBox ExpandableGroupBox
		{
			get { return this.Control as UltraExpandableGroupBox; }
		}
		#endregion ExpandableGroupBox

		#region HeaderElem
		internal GroupBoxHeaderUIElement HeaderElem
		{
			get { return this.Parent as GroupBoxHeaderUIElement; }
		}
		#endregion HeaderElem
		#region ImageElem
		internal ImageUIElement ImageElem
		{
			get
			{
				if ( null == this.imageElement || this.imageElement.Disposed )
				{
					this.imageElement = new ExpansionImageUIElement( this, null );
				}

				return this.imageElement;
			}
		}
		#endregion ImageElem


		#region IsMouseOver
		private bool IsMouseOver
		{
			get
			{
				Point screenPoint = Control.MousePosition;

				Control control = this.Control;

				// If the control's handle is not created, PointToClient would try to create it,
				// so treat the mouse as not being over the element.
				if ( null == control || !control.IsHandleCreated )
					return false;
				 
				Point clientPoint = control != null ? control.PointToClient( screenPoint ) : screenPoint;

				return this.Rect.Contains( clientPoint );
			}
		}
		#endregion IsMouseOver

		#endregion Private/Internal Properties

		private class ExpansionImageUIElement : ImageUIElement
		{
			/// <summary> 
			/// Constructor for ImageUIElement.
			/// </summary>
			/// <param name="parent"> The parent element.</param>
			/// <param name="image"> The image to display.</param>
			public ExpansionImageUIElement( UIElement parent, System.Drawing.Image image ) : base( parent, image )
			{
			}

			#region DrawTheme

			/// <summary>
			/// True if the element should be drawn with Xp Themes. Overriden by derived classes.
			/// </summary>
			/// <param name="drawParams">Structure containing information about how the image should be drawn.</param>
			protected override bool DrawTheme( ref UIElementDrawParams drawParams )
			{
				UltraExpandableGroupBox expandableGroupBox = this.Control as UltraExpandableGroupBox;

				return null != expandableGroupBox 
					&& expandableGroupBox.ViewStyleResolved != GroupBoxViewStyle.XP
					&& expandableGroupBox.ViewStyleResolved != GroupBoxViewStyle.Office2000
					&& expandableGroupBox.ViewStyleResolved != GroupBoxViewStyle.VisualStudio2005
					&& expandableGroupBox.ExpansionIndicatorImageIsCustom == false;
			}
			#endregion DrawTheme
		}

	}
}
