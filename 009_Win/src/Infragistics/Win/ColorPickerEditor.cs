using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// An editor that displays a color with a swatch and its name and that drops down a
	/// <see cref="TabbedColorPicker"/> (custom, web and system colors) to pick a color.
	/// </summary>
	/// <remarks>
	/// <para class="body">The value of the editor is a <see cref="System.Drawing.Color"/>. Owners whose data type
	/// is <see cref="string"/> receive the name of the color and owners whose data type is <see cref="int"/>
	/// receive its ARGB value. An empty color is replaced by the <see cref="DefaultColor"/> unless
	/// <see cref="AllowEmpty"/> is true.</para>
	/// </remarks>
	public class ColorPickerEditor : EditorWithTextAndDropDownBase
	{
		#region Member Variables

		private TabbedColorPicker colorPicker;
		private bool allowEmpty = true;
		private Color defaultColor = ColorPickerEditor.DefaultDefaultColor;

		// Set when a color was committed in the drop down (click on a color or Enter key).
		// Closing the drop down any other way (Escape, click outside) doesn't change the value.
		private bool commitOnCloseUp;

		#endregion // Member Variables

		#region Constants

		private static readonly Color DefaultDefaultColor = SystemColors.Control;

		#endregion // Constants

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ColorPickerEditor"/>.
		/// </summary>
		public ColorPickerEditor( ) : base( )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="ColorPickerEditor"/>.
		/// </summary>
		/// <param name="defaultOwner">When using the editor as an embeddable editor an owner needs to be provided to instantiate the properties
		/// of the editor from that owner. Pass in an instance of an <see cref="EmbeddableEditorOwnerBase"/> derived class.</param>
		public ColorPickerEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		#endregion // Constructor

		#region Properties

		#region AllowEmpty

		/// <summary>
		/// Gets or sets whether the editor accepts an empty color. If false, an empty color is replaced by the <see cref="DefaultColor"/>.
		/// </summary>
		public bool AllowEmpty
		{
			get { return this.allowEmpty; }
			set
			{
				if ( this.allowEmpty == value )
					return;

				this.allowEmpty = value;
				this.DirtyElementBeingEdited( );
			}
		}

		#endregion // AllowEmpty

		#region DefaultColor

		/// <summary>
		/// Gets or sets the color used in place of an empty color when <see cref="AllowEmpty"/> is false.
		/// </summary>
		public Color DefaultColor
		{
			get { return this.defaultColor; }
			set
			{
				if ( this.defaultColor == value )
					return;

				this.defaultColor = value;
				this.DirtyElementBeingEdited( );
			}
		}

		/// <summary>
		/// Returns true if the <see cref="DefaultColor"/> differs from its default value.
		/// </summary>
		public bool ShouldSerializeDefaultColor( )
		{
			return this.defaultColor != ColorPickerEditor.DefaultDefaultColor;
		}

		/// <summary>
		/// Resets the <see cref="DefaultColor"/> to its default value.
		/// </summary>
		public void ResetDefaultColor( )
		{
			this.DefaultColor = ColorPickerEditor.DefaultDefaultColor;
		}

		#endregion // DefaultColor

		#region Color (ShouldSerializeColor, ResetColor)

		/// <summary>
		/// Returns true if the color being edited differs from the <see cref="DefaultColor"/>.
		/// </summary>
		public bool ShouldSerializeColor( )
		{
			if ( ! this.IsInEditMode )
				return false;

			return this.ToColor( this.EditorValue ) != this.defaultColor;
		}

		/// <summary>
		/// Sets the color being edited to the <see cref="DefaultColor"/>.
		/// </summary>
		public void ResetColor( )
		{
			if ( this.IsInEditMode )
				this.Value = this.defaultColor;
		}

		#endregion // Color (ShouldSerializeColor, ResetColor)

		#region CustomColors

		/// <summary>
		/// Gets or sets the custom colors shown in the "Custom" tab of the drop down.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public CustomColor[] CustomColors
		{
			get { return this.ColorPicker.CustomColors; }
			set { this.ColorPicker.CustomColors = value; }
		}

		#endregion // CustomColors

		#region ColorPicker

		private TabbedColorPicker ColorPicker
		{
			get
			{
				if ( null == this.colorPicker )
				{
					this.colorPicker = new TabbedColorPicker( );
					this.colorPicker.CustomColorBox.ColorPickerEditor = this;
					this.colorPicker.MouseUpOnColor += new MouseEventHandler( this.OnColorPickerMouseUpOnColor );
				}

				return this.colorPicker;
			}
		}

		#endregion // ColorPicker

		#endregion // Properties

		#region Methods

		#region ColorFromString

		/// <summary>
		/// Converts the text to a color. The text may be the name of a known color, an html color ("#RRGGBB")
		/// or a list of components ("R, G, B" or "A, R, G, B"). Empty or unrecognized text results in
		/// <see cref="Color.Empty"/> if <paramref name="allowEmpty"/> is true, and in <paramref name="defaultColor"/> otherwise.
		/// </summary>
		/// <param name="text">The text to convert.</param>
		/// <param name="defaultColor">The color used in place of an empty color.</param>
		/// <param name="allowEmpty">Whether an empty color may be returned.</param>
		/// <returns>The color.</returns>
		public static Color ColorFromString( string text, Color defaultColor, bool allowEmpty )
		{
			Color color;

			if ( ! ColorPickerEditor.TryParseColor( text, out color ) || color.IsEmpty )
				color = allowEmpty ? Color.Empty : defaultColor;

			return color;
		}

		// Parses the text into a color. Empty text is parsed into Color.Empty.
		private static bool TryParseColor( string text, out Color color )
		{
			color = Color.Empty;

			if ( null == text )
				return true;

			text = text.Trim( );

			if ( text.Length == 0 )
				return true;

			try
			{
				if ( text[0] == '#' )
				{
					color = ColorTranslator.FromHtml( text );
					return true;
				}

				TypeConverter converter = TypeDescriptor.GetConverter( typeof( Color ) );

				try
				{
					color = (Color)converter.ConvertFromString( null, CultureInfo.CurrentCulture, text );
				}
				catch ( Exception )
				{
					// The components may have been separated with the invariant list separator.
					color = (Color)converter.ConvertFromString( null, CultureInfo.InvariantCulture, text );
				}

				return true;
			}
			catch ( Exception )
			{
				color = Color.Empty;
				return false;
			}
		}

		#endregion // ColorFromString

		#region GetElementDisplayColor

		/// <summary>
		/// Returns the color the element displays: the color being edited if the element is in edit mode,
		/// the value of the owner otherwise.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The color to display.</returns>
		internal Color GetElementDisplayColor( EmbeddableUIElementBase element )
		{
			object val;

			if ( this.IsInEditMode && element == this.ElementBeingEdited )
				val = this.EditorValue;
			else
				val = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext );

			return this.ToColor( val );
		}

		#endregion // GetElementDisplayColor

		#region ToColor

		// Converts a value of the owner or of the text box to a color, applying AllowEmpty/DefaultColor.
		private Color ToColor( object val )
		{
			Color color;

			if ( val is Color )
				color = (Color)val;
			else if ( val is int )
				color = Color.FromArgb( (int)val );
			else if ( val is string )
				color = ColorPickerEditor.ColorFromString( (string)val, this.defaultColor, this.allowEmpty );
			else
				color = Color.Empty;

			if ( color.IsEmpty && ! this.allowEmpty )
				color = this.defaultColor;

			return color;
		}

		#endregion // ToColor

		#region DirtyElementBeingEdited

		private void DirtyElementBeingEdited( )
		{
			if ( this.IsInEditMode && null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( true );
		}

		#endregion // DirtyElementBeingEdited

		#region OnColorPickerMouseUpOnColor

		// A color was picked in the drop down (or the Escape key was pressed in it).
		private void OnColorPickerMouseUpOnColor( object sender, MouseEventArgs e )
		{
			if ( ! this.IsDroppedDown )
				return;

			this.commitOnCloseUp = ! this.ColorPicker.IsHandlingEscapeKey;
			this.CloseUp( );
		}

		#endregion // OnColorPickerMouseUpOnColor

		#endregion // Methods

		#region Base Class Overrides

		#region CanEditType / CanRenderType

		/// <summary>
		/// Returns true for <see cref="Color"/>, <see cref="string"/> (color names) and <see cref="int"/> (ARGB values).
		/// </summary>
		public override bool CanEditType( Type type )
		{
			if ( null != this.DataFilter )
				return true;

			return typeof( Color ) == type || typeof( string ) == type || typeof( int ) == type;
		}

		/// <summary>
		/// Returns true for <see cref="Color"/>, <see cref="string"/> (color names) and <see cref="int"/> (ARGB values).
		/// </summary>
		public override bool CanRenderType( Type type )
		{
			return this.CanEditType( type );
		}

		#endregion // CanEditType / CanRenderType

		#region CreateEmbeddableUIElement / GetEmbeddableElementType

		/// <summary>
		/// Creates the element that displays the editor: a color swatch followed by the text.
		/// </summary>
		protected override EditorWithTextAndDropDownUIElementBase CreateEmbeddableUIElement( UIElement parentElement,
			EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements,
			bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
		{
			return new EmbeddableColorPickerUIElement( parentElement, owner, this, ownerContext, includeEditElements,
				reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>
		/// Returns the type of the element that displays the editor.
		/// </summary>
		public override Type GetEmbeddableElementType( )
		{
			return typeof( EmbeddableColorPickerUIElement );
		}

		#endregion // CreateEmbeddableUIElement / GetEmbeddableElementType

		#region ControlToDrop / ControlToDropValue / ShouldCommitControlToDropValue / InitControlToDropValue

		/// <summary>
		/// The <see cref="TabbedColorPicker"/> that is dropped down.
		/// </summary>
		protected override Control ControlToDrop
		{
			get { return this.ColorPicker; }
		}

		/// <summary>
		/// The color picked in the drop down.
		/// </summary>
		protected override object ControlToDropValue
		{
			get { return this.ColorPicker.Color; }
		}

		/// <summary>
		/// True if a color was picked in the drop down.
		/// </summary>
		protected override bool ShouldCommitControlToDropValue
		{
			get { return this.commitOnCloseUp; }
		}

		/// <summary>
		/// Shows the color being edited in the drop down.
		/// </summary>
		protected override void InitControlToDropValue( )
		{
			this.commitOnCloseUp = false;
			this.ColorPicker.Color = this.GetElementDisplayColor( this.ElementBeingEdited );
		}

		#endregion // ControlToDrop / ControlToDropValue / ShouldCommitControlToDropValue / InitControlToDropValue

		#region DataValueToText

		/// <summary>
		/// Returns the name of a color (see <see cref="EmbeddableColorPickerUIElement.GetColorName"/>).
		/// </summary>
		public override string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString )
		{
			if ( valueToConvert is Color )
				return EmbeddableColorPickerUIElement.GetColorName( (Color)valueToConvert );

			return base.DataValueToText( valueToConvert, owner, ownerContext, applyFormatString );
		}

		#endregion // DataValueToText

		#region SetAutoConvertedEditorValueInternal

		/// <summary>
		/// Shows the name of the color in the text box.
		/// </summary>
		protected override bool SetAutoConvertedEditorValueInternal( object newValue )
		{
			if ( newValue is Color )
			{
				this.SetTextBoxText( EmbeddableColorPickerUIElement.GetColorName( (Color)newValue ), true );
				return true;
			}

			return base.SetAutoConvertedEditorValueInternal( newValue );
		}

		#endregion // SetAutoConvertedEditorValueInternal

		#region GetAutoConvertedDestinationValue

		/// <summary>
		/// Converts between the text, the color of the editor and the value of the owner.
		/// </summary>
		protected override object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType,
			out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			isValidConversion = true;

			switch ( direction )
			{
				case ConversionDirection.DisplayToEditor:
				{
					Color color;
					isValidConversion = ColorPickerEditor.TryParseColor( sourceVal as string, out color );

					if ( ! isValidConversion )
						return sourceVal;

					if ( color.IsEmpty && ! this.allowEmpty )
						color = this.defaultColor;

					return color;
				}

				case ConversionDirection.EditorToDisplay:
					return EmbeddableColorPickerUIElement.GetColorName( this.ToColor( sourceVal ) );

				case ConversionDirection.OwnerToEditor:
					if ( null == sourceVal || DBNull.Value == sourceVal )
						return this.allowEmpty ? Color.Empty : this.defaultColor;

					return this.ToColor( sourceVal );

				case ConversionDirection.EditorToOwner:
				{
					Color color = this.ToColor( sourceVal );
					Type ownerType = null != owner ? owner.GetDataType( ownerContext ) : null;

					if ( typeof( string ) == ownerType )
						return EmbeddableColorPickerUIElement.GetColorName( color );

					if ( typeof( int ) == ownerType )
						return color.ToArgb( );

					if ( color.IsEmpty && null != owner && owner.IsNullable( ownerContext ) && null != ownerType && typeof( Color ) != ownerType )
						return DBNull.Value;

					return color;
				}
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}

		#endregion // GetAutoConvertedDestinationValue

		#region IsInputKey

		/// <summary>
		/// While the drop down is shown, the arrow, Enter and Escape keys are used by the drop down.
		/// </summary>
		public override bool IsInputKey( Keys keyData )
		{
			if ( this.IsInEditMode && this.IsDroppedDown &&
				( TabbedColorPicker.InternalIsInputKey( keyData ) || keyData == Keys.Return ) )
				return true;

			return base.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#region OnEmbeddableTextBoxListenerKeyDown

		/// <summary>
		/// Forwards the arrow keys to the drop down while it is shown; Enter commits the color of the drop down.
		/// </summary>
		protected override void OnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
		{
			if ( this.IsDroppedDown )
			{
				switch ( e.KeyData )
				{
					case Keys.Up:
					case Keys.Down:
					case Keys.Left:
					case Keys.Right:
					case Keys.Tab:
						this.ColorPicker.ProcessKeyDown( e.KeyData );
						e.Handled = true;
						return;

					case Keys.Return:
						this.commitOnCloseUp = true;
						this.CloseUp( );
						e.Handled = true;
						return;
				}
			}

			base.OnEmbeddableTextBoxListenerKeyDown( e );
		}

		#endregion // OnEmbeddableTextBoxListenerKeyDown

		#region InitializeFrom / Clone

		/// <summary>
		/// Copies the settings of another editor.
		/// </summary>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			ColorPickerEditor editor = source as ColorPickerEditor;

			if ( null != editor )
			{
				this.allowEmpty = editor.allowEmpty;
				this.defaultColor = editor.defaultColor;
			}
		}

		/// <summary>
		/// Creates a copy of the editor.
		/// </summary>
		/// <param name="defaultOwner">The default owner of the new editor.</param>
		/// <returns>The new editor.</returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			ColorPickerEditor clone = new ColorPickerEditor( defaultOwner );
			clone.InitializeFrom( this );

			return clone;
		}

		#endregion // InitializeFrom / Clone

		#region OnDispose

		/// <summary>
		/// Disposes of the drop down.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.colorPicker )
			{
				this.colorPicker.MouseUpOnColor -= new MouseEventHandler( this.OnColorPickerMouseUpOnColor );
				this.colorPicker.Dispose( );
				this.colorPicker = null;
			}

			base.OnDispose( );
		}

		#endregion // OnDispose

		#endregion // Base Class Overrides
	}
}
