using System;
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	/// Enumeration for the mode in which colors are rendered.
	/// </summary>
	public enum ColorRenderMode
	{
		/// <summary>
		/// Colors are rendered as is.
		/// </summary>
		Color = 0,
		/// <summary>
		/// Colors are rendered in gray scale.
		/// </summary>
		GrayScale = 1,
		/// <summary>
		/// Colors are rendered in monochrome.
		/// </summary>
		Monochrome = 2
	}

	/// <summary>
	/// Enumeration for the color selector mode.
	/// </summary>
	public enum ColorSelectorMode
	{
		/// <summary>
		/// Multi
		/// </summary>
		Multi = 0,
		/// <summary>
		/// Single
		/// </summary>
		Single = 1
	}

	/// <summary>
	/// Enumeration for the direction of a value conversion.
	/// </summary>
	public enum ConversionDirection
	{
		/// <summary>
		/// From the display to the editor.
		/// </summary>
		DisplayToEditor = 0,
		/// <summary>
		/// From the editor to the display.
		/// </summary>
		EditorToDisplay = 1,
		/// <summary>
		/// From the owner to the editor.
		/// </summary>
		OwnerToEditor = 2,
		/// <summary>
		/// From the editor to the owner.
		/// </summary>
		EditorToOwner = 3,
		/// <summary>
		/// From the editor to the value of the owner (the same direction as EditorToOwner).
		/// </summary>
		EditorToValue = EditorToOwner,
		/// <summary>
		/// From the control that owns the editor to the editor (the same direction as OwnerToEditor).
		/// </summary>
		ControlToEditor = OwnerToEditor,
		/// <summary>
		/// From the editor to the control that owns it (the same direction as EditorToOwner).
		/// </summary>
		EditorToControl = EditorToOwner,
		/// <summary>
		/// From the owner's data source to the editor (the same direction as OwnerToEditor).
		/// </summary>
		DataSourceToEditor = OwnerToEditor,
		/// <summary>
		/// From the editor to the value the owner gets (the same direction as EditorToOwner).
		/// </summary>
		EditorToGet = EditorToOwner,
		/// <summary>
		/// From the value the owner gets to the editor (the same direction as OwnerToEditor).
		/// </summary>
		GetToEditor = OwnerToEditor,
		/// <summary>
		/// From the editor to the owner's data type, the destination data type (the same direction as EditorToOwner).
		/// </summary>
		ConvertToDestinationDataType = EditorToOwner,
		/// <summary>
		/// From the editor to the displayed string (the same direction as EditorToDisplay).
		/// </summary>
		ConvertToString = EditorToDisplay,
		/// <summary>
		/// From the edit value of an editor tool, its owner's value, to the editor's data (the same direction as OwnerToEditor).
		/// </summary>
		EditorToData = OwnerToEditor,
		/// <summary>
		/// From the editor's data to the displayed value (the same direction as EditorToDisplay).
		/// </summary>
		DataToValue = EditorToDisplay,
		/// <summary>
		/// From the displayed value to the editor's data (the same direction as DisplayToEditor).
		/// </summary>
		ValueToData = DisplayToEditor,
		/// <summary>
		/// From the editor's data to the edit value of an editor tool, its owner's value (the same direction as EditorToOwner).
		/// </summary>
		DataToEditor = EditorToOwner
	}

	/// <summary>
	/// Enumeration of rectangle corners.
	/// </summary>
	[Flags]
	public enum Corners
	{
		/// <summary>
		/// No corners
		/// </summary>
		None = 0,
		/// <summary>
		/// TopLeft
		/// </summary>
		TopLeft = 1,
		/// <summary>
		/// TopRight
		/// </summary>
		TopRight = 2,
		/// <summary>
		/// BottomLeft
		/// </summary>
		BottomLeft = 4,
		/// <summary>
		/// BottomRight
		/// </summary>
		BottomRight = 8,
		/// <summary>
		/// Both left corners
		/// </summary>
		Left = TopLeft | BottomLeft,
		/// <summary>
		/// Both right corners
		/// </summary>
		Right = TopRight | BottomRight,
		/// <summary>
		/// Both top corners
		/// </summary>
		Top = TopLeft | TopRight,
		/// <summary>
		/// Both bottom corners
		/// </summary>
		Bottom = BottomLeft | BottomRight,
		/// <summary>
		/// All corners
		/// </summary>
		All = Top | Bottom
	}

	/// <summary>
	/// Enumeration for the display style of a custom color box.
	/// </summary>
	public enum CustomColorBoxDisplayStyle
	{
		/// <summary>
		/// VisualStudio
		/// </summary>
		VisualStudio = 0,
		/// <summary>
		/// OfficeXP
		/// </summary>
		OfficeXP = 1,
		/// <summary>
		/// Office2000
		/// </summary>
		Office2000 = 2,
		/// <summary>
		/// Office (2000) style: swatches with inset borders and a focus rectangle, without hot tracking (same as Office2000).
		/// </summary>
		Office = Office2000,
		/// <summary>
		/// Office2003
		/// </summary>
		Office2003 = 3,
		/// <summary>
		/// VisualStudio2005
		/// </summary>
		VisualStudio2005 = 4,
		/// <summary>
		/// Office2007
		/// </summary>
		Office2007 = 5,
		/// <summary>
		/// Windows 2000 style: soft popup buttons.
		/// </summary>
		Window2000 = 6,
		/// <summary>
		/// Default style of the owner (flat, borderless swatches).
		/// </summary>
		Default = 7
	}

	/// <summary>
	/// Boolean value that can also be left at its default.
	/// </summary>
	public enum DefaultableBoolean
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		/// <summary>
		/// True
		/// </summary>
		True = 1,
		/// <summary>
		/// False
		/// </summary>
		False = 2
	}

	/// <summary>
	/// Property ids of the drag drop indicator settings.
	/// </summary>
	public enum DragDropIndicatorSettingsPropIds
	{
		/// <summary>
		/// ImageBottom
		/// </summary>
		ImageBottom = 0,
		/// <summary>
		/// ImageLeft
		/// </summary>
		ImageLeft = 1,
		/// <summary>
		/// ImageRight
		/// </summary>
		ImageRight = 2,
		/// <summary>
		/// ImageTop
		/// </summary>
		ImageTop = 3,
		/// <summary>
		/// Color
		/// </summary>
		Color = 4
	}

	/// <summary>
	/// Enumeration of the phases of drawing an element.
	/// </summary>
	[Flags]
	public enum DrawPhase
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,
		/// <summary>
		/// BeforeDrawElement
		/// </summary>
		BeforeDrawElement = 0x1,
		/// <summary>
		/// BeforeDrawTheme
		/// </summary>
		BeforeDrawTheme = 0x2,
		/// <summary>
		/// AfterDrawTheme
		/// </summary>
		AfterDrawTheme = 0x4,
		/// <summary>
		/// BeforeDrawBackColor
		/// </summary>
		BeforeDrawBackColor = 0x8,
		/// <summary>
		/// AfterDrawBackColor
		/// </summary>
		AfterDrawBackColor = 0x10,
		/// <summary>
		/// BeforeDrawImageBackground
		/// </summary>
		BeforeDrawImageBackground = 0x20,
		/// <summary>
		/// AfterDrawImageBackground
		/// </summary>
		AfterDrawImageBackground = 0x40,
		/// <summary>
		/// BeforeDrawBorders
		/// </summary>
		BeforeDrawBorders = 0x80,
		/// <summary>
		/// AfterDrawBorders
		/// </summary>
		AfterDrawBorders = 0x100,
		/// <summary>
		/// BeforeDrawImage
		/// </summary>
		BeforeDrawImage = 0x200,
		/// <summary>
		/// AfterDrawImage
		/// </summary>
		AfterDrawImage = 0x400,
		/// <summary>
		/// BeforeDrawForeground
		/// </summary>
		BeforeDrawForeground = 0x800,
		/// <summary>
		/// AfterDrawForeground
		/// </summary>
		AfterDrawForeground = 0x1000,
		/// <summary>
		/// BeforeDrawChildElements
		/// </summary>
		BeforeDrawChildElements = 0x2000,
		/// <summary>
		/// AfterDrawChildElements
		/// </summary>
		AfterDrawChildElements = 0x4000,
		/// <summary>
		/// BeforeDrawFocus
		/// </summary>
		BeforeDrawFocus = 0x8000,
		/// <summary>
		/// AfterDrawElement
		/// </summary>
		AfterDrawElement = 0x10000
	}

	/// <summary>
	/// Enumeration for the alignment of a drop down list.
	/// </summary>
	public enum DropDownListAlignment
	{
		/// <summary>
		/// Left
		/// </summary>
		Left = 0,
		/// <summary>
		/// Right
		/// </summary>
		Right = 1,
		/// <summary>
		/// Center
		/// </summary>
		Center = 2
	}

	/// <summary>
	/// Enumeration for the position of a drop down relative to its exclusion rectangle.
	/// </summary>
	public enum DropDownPosition
	{
		/// <summary>
		/// BelowExclusionRect
		/// </summary>
		BelowExclusionRect = 0,
		/// <summary>
		/// LeftOfExclusionRect
		/// </summary>
		LeftOfExclusionRect = 1,
		/// <summary>
		/// RightOfExclusionRect
		/// </summary>
		RightOfExclusionRect = 2,
		/// <summary>
		/// AboveExclusionRect
		/// </summary>
		AboveExclusionRect = 3
	}

	/// <summary>
	/// Enumeration for the style of a drop down resize handle.
	/// </summary>
	public enum DropDownResizeHandleStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		/// <summary>
		/// None
		/// </summary>
		None = 1,
		/// <summary>
		/// VerticalResize
		/// </summary>
		VerticalResize = 2,
		/// <summary>
		/// DiagonalResize
		/// </summary>
		DiagonalResize = 3
	}

	/// <summary>
	/// Enumeration for the drop down style.
	/// </summary>
	public enum DropDownStyle
	{
		/// <summary>
		/// DropDown
		/// </summary>
		DropDown = 0,
		/// <summary>
		/// DropDownList
		/// </summary>
		DropDownList = 1,
		/// <summary>
		/// The owner's default style: a combo box tool takes its DefaultDropDownStyle, a text drop down control,
		/// which only asks whether it is a DropDownList, is edited as a DropDown.
		/// </summary>
		Default = 2
	}

	/// <summary>
	/// Enumeration for the style of a check editor.
	/// </summary>
	public enum EditCheckStyle
	{
		/// <summary>
		/// Check
		/// </summary>
		Check = 0,
		/// <summary>
		/// Button
		/// </summary>
		Button = 1,
		/// <summary>
		/// Custom
		/// </summary>
		Custom = 2
	}

	/// <summary>
	/// Property ids of the editor checked list settings.
	/// </summary>
	public enum EditorCheckedListSettingsPropIds
	{
		/// <summary>
		/// Undefined
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		Undefined = 0,
		/// <summary>
		/// ItemCheckArea
		/// </summary>
		ItemCheckArea = 1,
		/// <summary>
		/// ListSeparator
		/// </summary>
		ListSeparator = 2,
		/// <summary>
		/// EditorValueSource
		/// </summary>
		EditorValueSource = 3
	}

	/// <summary>
	/// Enumeration for the source of an editor with combo's value.
	/// </summary>
	public enum EditorWithComboValueSource
	{
		/// <summary>
		/// SelectedItem
		/// </summary>
		SelectedItem = 0,
		/// <summary>
		/// CheckedItems
		/// </summary>
		CheckedItems = 1
	}

	/// <summary>
	/// Enumeration of the areas of an embeddable editor.
	/// </summary>
	public enum EmbeddableEditorArea
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		/// <summary>
		/// Text
		/// </summary>
		Text = 1,
		/// <summary>
		/// Label
		/// </summary>
		Label = 2,
		/// <summary>
		/// Prompt
		/// </summary>
		Prompt = 3,
		/// <summary>
		/// Button
		/// </summary>
		Button = 4,
		/// <summary>
		/// MaskLiterals
		/// </summary>
		MaskLiterals = 5,
		/// <summary>
		/// Fill
		/// </summary>
		Fill = 6,
		/// <summary>
		/// DropDown
		/// </summary>
		DropDown = 7,
		/// <summary>
		/// Custom
		/// </summary>
		Custom = 8,
		/// <summary>
		/// NullText
		/// </summary>
		NullText = 9,
		ListItem = 10,
		ButtonArea = 11,
		EditorTextArea = 12,
		/// <summary>
		/// The area the editor's text is edited in (same as EditorTextArea).
		/// </summary>
		TextArea = EditorTextArea,
		/// <summary>
		/// Editor: the text area of the editor, under the name the grid's and the editors' owners use for it
		/// </summary>
		Editor = Text,
		/// <summary>
		/// Image: the image of the element
		/// </summary>
		Image = 14,
		/// <summary>
		/// Action: the action (button) area of an editor drawn as a combo editor
		/// </summary>
		Action = 15,
		/// <summary>
		/// DropDownButton: the button that drops the editor's list down
		/// </summary>
		DropDownButton = Button
	}

	/// <summary>
	/// Property ids of an embeddable editor.
	/// </summary>
	public enum EmbeddableEditorPropertyId
	{
		/// <summary>
		/// DataFilter
		/// </summary>
		DataFilter = 0
	}

	/// <summary>
	/// Enumeration for the display style of embeddable elements.
	/// </summary>
	public enum EmbeddableElementDisplayStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		/// <summary>
		/// Office2000
		/// </summary>
		Office2000 = 1,
		/// <summary>
		/// OfficeXP
		/// </summary>
		OfficeXP = 2,
		/// <summary>
		/// Office2003
		/// </summary>
		Office2003 = 3,
		/// <summary>
		/// VisualStudio2005
		/// </summary>
		VisualStudio2005 = 4,
		/// <summary>
		/// Standard
		/// </summary>
		Standard = 5,
		/// <summary>
		/// Office2007
		/// </summary>
		Office2007 = 6,
		/// <summary>
		/// WindowsVista
		/// </summary>
		WindowsVista = 7,
		/// <summary>
		/// ScenicRibbon
		/// </summary>
		ScenicRibbon = 8,
		Flat = 9,
		/// <summary>
		/// The text, the image and the button of the element, in the default look
		/// </summary>
		TextImageAndButton = 10
	}

	/// <summary>
	/// Whether the click of the mouse that puts a control container editor in edit mode is passed on to the editing control.
	/// </summary>
	public enum EnterEditModeMouseBehavior
	{
		/// <summary>The click only enters edit mode.</summary>
		EnterEditModeOnly		= 0,
		/// <summary>The click enters edit mode and is passed on to the editing control.</summary>
		EnterEditModeAndClick	= 1
	}

	/// <summary>
	/// Enumeration of search directions.
	/// </summary>
	public enum FindDirection
	{
		/// <summary>
		/// Above
		/// </summary>
		Above = 0,
		/// <summary>
		/// Below
		/// </summary>
		Below = 1,
		/// <summary>
		/// Left
		/// </summary>
		Left = 2,
		/// <summary>
		/// Right
		/// </summary>
		Right = 3
	}

	/// <summary>
	/// Property ids of the font data.
	/// </summary>
	public enum FontDataPropIds
	{
		/// <summary>
		/// Name
		/// </summary>
		Name = 1,
		/// <summary>
		/// SizeInPoints
		/// </summary>
		SizeInPoints = 2,
		/// <summary>
		/// Bold
		/// </summary>
		Bold = 3,
		/// <summary>
		/// Italic
		/// </summary>
		Italic = 4,
		/// <summary>
		/// Strikeout
		/// </summary>
		Strikeout = 5,
		/// <summary>
		/// Underline
		/// </summary>
		Underline = 6
	}

	/// <summary>
	/// Flags used when drawing strings.
	/// </summary>
	[Flags]
	public enum GdiDrawStringFlags
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,
		/// <summary>
		/// DirectionVertical
		/// </summary>
		DirectionVertical = 0x1,
		/// <summary>
		/// IsPrinting
		/// </summary>
		IsPrinting = 0x2,
		/// <summary>
		/// GDIPlus
		/// </summary>
		GDIPlus = 0x4,
		/// <summary>
		/// GDI
		/// </summary>
		GDI = 0x8,
		/// <summary>
		/// NoPadding
		/// </summary>
		NoPadding = 0x10,
		/// <summary>
		/// Themed
		/// </summary>
		Themed = 0x20,
		/// <summary>
		/// ThemedWithGlow
		/// </summary>
		ThemedWithGlow = 0x40,
		/// <summary>
		/// The text's ampersands are drawn as they are, not as mnemonic prefixes.
		/// </summary>
		NoPrefix = 0x80,
		/// <summary>
		/// The text is drawn rotated, which only GDI+ does (as vertical text).
		/// </summary>
		RotatedText = 0x100
	}

	/// <summary>
	/// Enumeration of glass percentages.
	/// </summary>
	public enum GlassPercentage
	{
		/// <summary>
		/// Glass20
		/// </summary>
		Glass20 = 0,
		/// <summary>
		/// Glass37
		/// </summary>
		Glass37 = 1,
		/// <summary>
		/// Glass50
		/// </summary>
		Glass50 = 2
	}

	/// <summary>
	/// Enumeration of glow orientations.
	/// </summary>
	public enum GlowOrientation
	{
		/// <summary>
		/// Bottom
		/// </summary>
		Bottom = 0,
		/// <summary>
		/// Left
		/// </summary>
		Left = 1,
		/// <summary>
		/// Top
		/// </summary>
		Top = 2,
		/// <summary>
		/// Right
		/// </summary>
		Right = 3
	}

	/// <summary>
	/// Enumeration of glyph styles.
	/// </summary>
	public enum GlyphStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		/// <summary>
		/// Standard
		/// </summary>
		Standard = 1,
		/// <summary>
		/// Office2007
		/// </summary>
		Office2007 = 2,
		/// <summary>
		/// ScenicRibbon
		/// </summary>
		ScenicRibbon = 3,
		Standard2005 = 4,
		Standard2007 = 5
	}

	/// <summary>
	/// Enumeration of glyph types.
	/// </summary>
	public enum GlyphType
	{
		/// <summary>
		/// CheckBox
		/// </summary>
		CheckBox = 0,
		/// <summary>
		/// RadioButton
		/// </summary>
		RadioButton = 1
	}

	/// <summary>
	/// Enumeration of grab handle locations.
	/// </summary>
	public enum GrabHandleLocation
	{
		/// <summary>
		/// Bottom
		/// </summary>
		Bottom = 0,
		/// <summary>
		/// BottomLeft
		/// </summary>
		BottomLeft = 1,
		/// <summary>
		/// BottomRight
		/// </summary>
		BottomRight = 2,
		/// <summary>
		/// Left
		/// </summary>
		Left = 3,
		/// <summary>
		/// Right
		/// </summary>
		Right = 4,
		/// <summary>
		/// Top
		/// </summary>
		Top = 5,
		/// <summary>
		/// TopLeft
		/// </summary>
		TopLeft = 6,
		/// <summary>
		/// TopRight
		/// </summary>
		TopRight = 7,
		/// <summary>
		/// None
		/// </summary>
		None = 8
	}

	/// <summary>
	/// Enumeration of header styles.
	/// </summary>
	public enum HeaderStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		/// <summary>
		/// Standard
		/// </summary>
		Standard = 1,
		/// <summary>
		/// WindowsXPCommand
		/// </summary>
		WindowsXPCommand = 2,
		/// <summary>
		/// XPThemed
		/// </summary>
		XPThemed = 3,
		/// <summary>
		/// WindowsVista
		/// </summary>
		WindowsVista = 4,
		/// <summary>
		/// Office2007
		/// </summary>
		Office2007 = 5
	}
}
