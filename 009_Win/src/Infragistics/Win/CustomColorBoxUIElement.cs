using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The main element of a <see cref="Infragistics.Win.CustomColorBox"/>. It lays out the color swatches
	/// and the special buttons (automatic color, transparent color and more colors) and keeps track of the
	/// focused and the selected swatch.
	/// </summary>
	public class CustomColorBoxUIElement : ControlUIElementBase
	{
		#region Constants

		// Number of swatches in a row of the palette.
		private const int ColorsAcross = 8;

		// Space between the border of the control and the swatches.
		private const int Padding = 2;

		// Extent of a swatch when the display style is not VisualStudio.
		private const int SwatchExtent = 18;

		// The custom colors are the last row(s) of the VisualStudio palette.
		private const int CustomColorCount = 16;

		#endregion // Constants

		#region Member Variables

		private CustomColor focusedColorBox;
		private CustomColor selectedColorBox;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="CustomColorBoxUIElement"/>.
		/// </summary>
		/// <param name="customColorBox">The control this element belongs to.</param>
		public CustomColorBoxUIElement( CustomColorBox customColorBox ) : base( customColorBox, customColorBox )
		{
		}

		#endregion // Constructor

		#region Properties

		#region CustomColorBox

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.CustomColorBox"/> control this element belongs to.
		/// </summary>
		public CustomColorBox CustomColorBox
		{
			get { return (CustomColorBox)this.Control; }
		}

		#endregion // CustomColorBox

		#region FocusedColorBox

		/// <summary>
		/// The color object of the swatch or button that has the focus, or null.
		/// </summary>
		internal CustomColor FocusedColorBox
		{
			get { return this.focusedColorBox; }
		}

		#endregion // FocusedColorBox

		#region SelectedColorBox

		/// <summary>
		/// The color object of the swatch or button whose color is the color of the control, or null.
		/// </summary>
		internal CustomColor SelectedColorBox
		{
			get { return this.selectedColorBox; }
		}

		#endregion // SelectedColorBox

		#region FocusedElement

		/// <summary>
		/// The child element that has the focus, or null.
		/// </summary>
		internal CustomColorBoxChildElement FocusedElement
		{
			get { return this.GetChildElement( this.focusedColorBox ); }
		}

		#endregion // FocusedElement

		#region SelectedElement

		/// <summary>
		/// The child element that displays the selected color, or null.
		/// </summary>
		internal CustomColorBoxChildElement SelectedElement
		{
			get { return this.GetChildElement( this.selectedColorBox ); }
		}

		#endregion // SelectedElement

		#region SelectedColor

		/// <summary>
		/// Gets or sets the selected color. Setting it selects and focuses the swatch (or special
		/// button) that displays the color; if none does, nothing is selected.
		/// </summary>
		internal Color SelectedColor
		{
			get
			{
				return null != this.selectedColorBox ? this.selectedColorBox.Color : Color.Empty;
			}
			set
			{
				CustomColor colorBox = this.FindColorBox( value );

				if ( colorBox == this.selectedColorBox && colorBox == this.focusedColorBox )
					return;

				this.InvalidateColorBox( this.selectedColorBox );
				this.InvalidateColorBox( this.focusedColorBox );

				this.selectedColorBox = colorBox;
				this.focusedColorBox = colorBox;

				this.SyncCheckStates( );
				this.InvalidateColorBox( colorBox );

				if ( null != colorBox )
					this.CustomColorBox.InternalNotifyAccessibleClients( AccessibleEvents.Selection, colorBox );
			}
		}

		#endregion // SelectedColor

		#endregion // Properties

		#region Methods

		#region FocusElement

		/// <summary>
		/// Gives the focus to the specified child element. Pass null to give the focus back to the control.
		/// </summary>
		/// <param name="element">The element to focus or null.</param>
		internal void FocusElement( CustomColorBoxChildElement element )
		{
			this.FocusColorBox( null != element ? element.CustomColor : null );
		}

		private void FocusColorBox( CustomColor colorBox )
		{
			if ( colorBox == this.focusedColorBox )
				return;

			this.InvalidateColorBox( this.focusedColorBox );

			this.focusedColorBox = colorBox;

			this.InvalidateColorBox( colorBox );

			if ( null != colorBox )
				this.CustomColorBox.InternalNotifyAccessibleClients( AccessibleEvents.Focus, colorBox );
		}

		#endregion // FocusElement

		#region ShiftFocus

		/// <summary>
		/// Moves the focus to the swatch in the direction of the arrow key.
		/// </summary>
		/// <param name="keyCode">The key that was pressed.</param>
		internal void ShiftFocus( Keys keyCode )
		{
			AccessibleNavigation navigation;

			switch ( keyCode )
			{
				case Keys.Up:
					navigation = AccessibleNavigation.Up;
					break;
				case Keys.Down:
					navigation = AccessibleNavigation.Down;
					break;
				case Keys.Left:
					navigation = AccessibleNavigation.Left;
					break;
				case Keys.Right:
					navigation = AccessibleNavigation.Right;
					break;
				default:
					return;
			}

			CustomColor current = null != this.focusedColorBox ? this.focusedColorBox : this.selectedColorBox;
			CustomColor next = this.CustomColorBox.Navigate( current, navigation );

			if ( null != next )
				this.FocusColorBox( next );
		}

		#endregion // ShiftFocus

		#region ProcessFocusedElement

		/// <summary>
		/// Makes the color of the focused swatch the color of the control (Enter and Space keys). On
		/// the "More Colors" button the color dialog is shown.
		/// </summary>
		internal void ProcessFocusedElement( )
		{
			CustomColor colorBox = this.focusedColorBox;

			if ( null == colorBox )
				return;

			CustomColorBox customColorBox = this.CustomColorBox;

			if ( customColorBox.ShowMoreColorsButton && colorBox == customColorBox.MoreColorsItem )
			{
				CustomColorBoxChildElement element = this.GetChildElement( colorBox );

				if ( null != element )
					customColorBox.FireColorChanged( element.ShowColorPicker( customColorBox.Color ) );

				return;
			}

			if ( ! colorBox.Color.IsEmpty )
				customColorBox.FireColorChanged( colorBox.Color );
		}

		#endregion // ProcessFocusedElement

		#region ShowColorPicker

		/// <summary>
		/// Shows the color dialog (F2 key). A customizable swatch that has the focus receives the
		/// picked color; otherwise the "More Colors" button is used. The picked color becomes the
		/// color of the control.
		/// </summary>
		internal void ShowColorPicker( )
		{
			CustomColorBox customColorBox = this.CustomColorBox;
			CustomColorBoxChildElement element = this.FocusedElement;

			if ( null == element || ! element.IsCustomizable )
				element = customColorBox.ShowMoreColorsButton ? this.GetChildElement( customColorBox.MoreColorsItem ) : null;

			if ( null == element )
				return;

			Color initialColor = element.IsCustomizable && ! element.Color.IsEmpty ? element.Color : customColorBox.Color;

			customColorBox.FireColorChanged( element.ShowColorPicker( initialColor ) );
		}

		#endregion // ShowColorPicker

		#region GetIndexOfColorBucket

		/// <summary>
		/// Returns the index of the palette color the element displays, or -1.
		/// </summary>
		internal int GetIndexOfColorBucket( CustomColorBoxChildElement element )
		{
			if ( null == element || null == element.CustomColor )
				return -1;

			return Array.IndexOf( this.CustomColorBox.ColorBoxes, element.CustomColor );
		}

		#endregion // GetIndexOfColorBucket

		#region GetChildElement

		private CustomColorBoxChildElement GetChildElement( CustomColor colorBox )
		{
			if ( null == colorBox )
				return null;

			return this.GetDescendant( typeof( CustomColorBoxChildElement ), colorBox ) as CustomColorBoxChildElement;
		}

		#endregion // GetChildElement

		#region FindColorBox

		// Returns the color object that displays the color: a palette swatch first, then the
		// transparent and the automatic buttons.
		private CustomColor FindColorBox( Color color )
		{
			if ( color.IsEmpty )
				return null;

			CustomColorBox customColorBox = this.CustomColorBox;

			foreach ( CustomColor colorBox in customColorBox.ColorBoxes )
			{
				if ( null != colorBox && ! colorBox.Color.IsEmpty && colorBox.Color.ToArgb( ) == color.ToArgb( ) )
					return colorBox;
			}

			if ( customColorBox.ShowTransparentColorResolved && color.A == 0 )
				return customColorBox.TransparentColorItem;

			if ( customColorBox.ShowAutomaticColorButton && customColorBox.AutomaticColorItem.Color.ToArgb( ) == color.ToArgb( ) )
				return customColorBox.AutomaticColorItem;

			return null;
		}

		#endregion // FindColorBox

		#region InvalidateColorBox

		private void InvalidateColorBox( CustomColor colorBox )
		{
			CustomColorBoxChildElement element = this.GetChildElement( colorBox );

			if ( null != element )
				element.Invalidate( );
		}

		#endregion // InvalidateColorBox

		#region SyncCheckStates

		// The selected swatch is drawn checked.
		private void SyncCheckStates( )
		{
			if ( null == this.childElementsCollection )
				return;

			foreach ( UIElement child in this.childElementsCollection )
			{
				CustomColorBoxChildElement element = child as CustomColorBoxChildElement;

				if ( null != element )
					element.InitializeCheckState( null != element.CustomColor && element.CustomColor == this.selectedColorBox );
			}
		}

		#endregion // SyncCheckStates

		#endregion // Methods

		#region Base Class Overrides

		#region OnPreMouseDown

		/// <summary>
		/// Gives the focus to the control when it is clicked.
		/// </summary>
		/// <param name="msgInfo">Struct containing message information.</param>
		/// <returns>True to end the message, false to allow it to pass on to the next handler.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			if ( ! this.Control.Focused && this.Control.CanSelect )
			{
				try
				{
					if ( DisposableObject.HasSamePublicKey( this.Control.GetType( ) ) )
						Utilities.FocusControl( this.Control );
					else
						this.Control.Focus( );
				}
				catch
				{
				}
			}

			return base.OnPreMouseDown( ref msgInfo );
		}

		#endregion // OnPreMouseDown

		#region PositionChildElements

		/// <summary>
		/// Lays out the swatches and the special buttons.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			System.Collections.ArrayList existing = new System.Collections.ArrayList( );

			if ( null != oldElements )
			{
				foreach ( UIElement element in oldElements )
					existing.Add( element );
			}

			this.childElementsCollection = null;

			CustomColorBox customColorBox = this.CustomColorBox;
			Rectangle rect = this.RectInsideBorders;

			if ( customColorBox.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio )
				this.PositionVisualStudioSwatches( rect, existing );
			else
				this.PositionOfficeSwatches( rect, existing );

			// Dispose of the elements that weren't reused.
			//
			foreach ( object element in existing )
			{
				UIElement unused = element as UIElement;

				if ( null != unused && ! this.ChildElements.Contains( unused ) )
					unused.Dispose( );
			}

			this.SyncCheckStates( );
		}

		private void PositionVisualStudioSwatches( Rectangle rect, System.Collections.ArrayList existing )
		{
			CustomColor[] colors = this.CustomColorBox.ColorBoxes;
			int rows = ( colors.Length + ColorsAcross - 1 ) / ColorsAcross;

			if ( rows == 0 )
				return;

			int cellWidth = Math.Max( 1, ( rect.Width - 2 * Padding ) / ColorsAcross );
			int cellHeight = Math.Max( 1, ( rect.Height - 2 * Padding ) / rows );

			for ( int i = 0; i < colors.Length; i++ )
			{
				bool customizable = i >= colors.Length - CustomColorCount;

				CustomColorBoxHotTrackingButtonUIElement element = this.GetSwatchElement( existing, colors[i], customizable );

				element.Rect = new Rectangle(
					rect.X + Padding + ( i % ColorsAcross ) * cellWidth,
					rect.Y + Padding + ( i / ColorsAcross ) * cellHeight,
					cellWidth,
					cellHeight );

				this.ChildElements.Add( element );
			}
		}

		private void PositionOfficeSwatches( Rectangle rect, System.Collections.ArrayList existing )
		{
			CustomColorBox customColorBox = this.CustomColorBox;
			int y = rect.Y + Padding;
			int buttonWidth = rect.Width - 2 * Padding;

			if ( customColorBox.ShowAutomaticColorButton )
			{
				CustomColorBoxAutomaticTrackingButtonUIElement automatic = (CustomColorBoxAutomaticTrackingButtonUIElement)
					UIElement.ExtractExistingElement( existing, typeof( CustomColorBoxAutomaticTrackingButtonUIElement ), true, customColorBox.AutomaticColorItem );

				if ( null == automatic )
					automatic = new CustomColorBoxAutomaticTrackingButtonUIElement( this, customColorBox.AutomaticColorItem );

				automatic.Text = SR.GetString( "CustomColorToolTipAutomaticColor" );
				automatic.Rect = new Rectangle( rect.X + Padding, y, buttonWidth, CustomColorBox.SpecialButtonHeight );
				this.ChildElements.Add( automatic );

				y += CustomColorBox.SpecialButtonHeight + CustomColorBox.InterButtonSpacingY;
			}

			if ( customColorBox.ShowTransparentColorResolved )
			{
				CustomColorBoxSpecialButtonUIElement transparent = (CustomColorBoxSpecialButtonUIElement)
					UIElement.ExtractExistingElement( existing, typeof( CustomColorBoxSpecialButtonUIElement ), true, customColorBox.TransparentColorItem );

				if ( null == transparent )
					transparent = new CustomColorBoxSpecialButtonUIElement( this, customColorBox.TransparentColorItem, false );

				transparent.Text = SR.GetString( "LDR_CustomColorBoxUIElement_Transparent" );
				transparent.Rect = new Rectangle( rect.X + Padding, y, buttonWidth, CustomColorBox.SpecialButtonHeight );
				this.ChildElements.Add( transparent );

				y += CustomColorBox.SpecialButtonHeight + CustomColorBox.InterButtonSpacingY;
			}

			CustomColor[] colors = customColorBox.ColorBoxes;
			int swatch = Math.Max( 1, Math.Min( SwatchExtent, buttonWidth / ColorsAcross ) );

			for ( int i = 0; i < colors.Length; i++ )
			{
				CustomColorBoxHotTrackingButtonUIElement element = this.GetSwatchElement( existing, colors[i], false );

				element.Rect = new Rectangle(
					rect.X + Padding + ( i % ColorsAcross ) * swatch,
					y + ( i / ColorsAcross ) * swatch,
					swatch,
					swatch );

				this.ChildElements.Add( element );
			}

			y += ( ( colors.Length + ColorsAcross - 1 ) / ColorsAcross ) * swatch + CustomColorBox.InterButtonSpacingY;

			if ( customColorBox.ShowMoreColorsButton )
			{
				CustomColorBoxHotTrackingButtonUIElement moreColors = this.GetSwatchElement( existing, customColorBox.MoreColorsItem, false );

				moreColors.Text = SR.GetString( "CustomColorToolTipMoreColors" );
				moreColors.Rect = new Rectangle( rect.X + Padding, y, buttonWidth, CustomColorBox.SpecialButtonHeight );
				this.ChildElements.Add( moreColors );
			}
		}

		private CustomColorBoxHotTrackingButtonUIElement GetSwatchElement( System.Collections.ArrayList existing, CustomColor color, bool customizable )
		{
			CustomColorBoxHotTrackingButtonUIElement element = (CustomColorBoxHotTrackingButtonUIElement)
				UIElement.ExtractExistingElement( existing, typeof( CustomColorBoxHotTrackingButtonUIElement ), true, color );

			if ( null == element )
				element = new CustomColorBoxHotTrackingButtonUIElement( this, color, customizable );
			else
				element.Initialize( color, customizable );

			return element;
		}

		#endregion // PositionChildElements

		#endregion // Base Class Overrides
	}
}
