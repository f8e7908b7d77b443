using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Describes the tooltip an <see cref="IToolTipItem"/> shows for an element: its text, its look and where it is displayed.
	/// </summary>
	/// <remarks>
	/// <p class="body">The control element passes a ToolTipInfo initialized for the mouse position to 
	/// <see cref="IToolTipItem.GetToolTipInfo"/>; the item fills in the text (and optionally the other properties) 
	/// and returns it. A tooltip is only displayed when <see cref="HasToolTip"/> is true.</p>
	/// </remarks>
	public struct ToolTipInfo
	{
		#region Member Variables

		private string toolTipText;
		private string title;
		private Point location;
		private Size size;
		private Rectangle exclusionRect;
		private Margins margins;
		private int maxWidth;
		private int autoPopDelay;
		private bool delayUntilMouseHover;
		private bool alignRight;
		private DefaultableBoolean showWhenOwningFormInactive;
		private Color backColor;
		private Color foreColor;
		private Font font;
		private Font titleFont;
		private ToolTipBorderStyle borderStyle;
		private ToolTipTextStyle toolTipTextStyle;
		private ToolTipDisplayStyle displayStyle;
		private ToolTipImage toolTipImage;
		private Image customToolTipImage;
		private DefaultableBoolean adjustLeft;
		private DefaultableBoolean adjustTop;
		private DefaultableBoolean adjustWidth;
		private DefaultableBoolean excludeX;
		private DefaultableBoolean excludeY;
		private DefaultableBoolean calculateEmbeddableEditorSize;
		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase editorOwner;
		private object editorOwnerContext;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a ToolTipInfo without text that displays the tooltip at the mouse position.
		/// </summary>
		/// <param name="mousePosition">The mouse position in screen coordinates.</param>
		public ToolTipInfo( Point mousePosition )
		{
			this.toolTipText = null;
			this.title = null;
			this.location = mousePosition;
			this.size = Size.Empty;
			this.exclusionRect = Rectangle.Empty;
			this.margins = null;
			this.maxWidth = 0;
			this.autoPopDelay = -1;
			this.delayUntilMouseHover = false;
			this.alignRight = false;
			this.showWhenOwningFormInactive = DefaultableBoolean.Default;
			this.backColor = Color.Empty;
			this.foreColor = Color.Empty;
			this.font = null;
			this.titleFont = null;
			this.borderStyle = ToolTipBorderStyle.Default;
			this.toolTipTextStyle = ToolTipTextStyle.Default;
			this.displayStyle = ToolTipDisplayStyle.Default;
			this.toolTipImage = ToolTipImage.Default;
			this.customToolTipImage = null;
			this.adjustLeft = DefaultableBoolean.Default;
			this.adjustTop = DefaultableBoolean.Default;
			this.adjustWidth = DefaultableBoolean.Default;
			this.excludeX = DefaultableBoolean.Default;
			this.excludeY = DefaultableBoolean.Default;
			this.calculateEmbeddableEditorSize = DefaultableBoolean.Default;
			this.editor = null;
			this.editorOwner = null;
			this.editorOwnerContext = null;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns true if there is something to display: a text, or an editor with its owner.
		/// </summary>
		public bool HasToolTip
		{
			get
			{
				return ( null != this.toolTipText && this.toolTipText.Length > 0 ) ||
					( null != this.editor && null != this.editorOwner );
			}
		}

		/// <summary>The text of the tooltip.</summary>
		public string ToolTipText { get { return this.toolTipText; } set { this.toolTipText = value; } }

		/// <summary>The title of the tooltip.</summary>
		public string Title { get { return this.title; } set { this.title = value; } }

		/// <summary>Where the tooltip is displayed, in screen coordinates.</summary>
		public Point Location { get { return this.location; } set { this.location = value; } }

		/// <summary>The size of the tooltip; empty to size it to its contents.</summary>
		public Size Size { get { return this.size; } set { this.size = value; } }

		/// <summary>An area of the screen the tooltip must not cover.</summary>
		public Rectangle ExclusionRect { get { return this.exclusionRect; } set { this.exclusionRect = value; } }

		/// <summary>The margins around the text of the tooltip.</summary>
		public Margins Margins { get { return this.margins; } set { this.margins = value; } }

		/// <summary>The maximum width of the tooltip; 0 for none.</summary>
		public int MaxWidth { get { return this.maxWidth; } set { this.maxWidth = value; } }

		/// <summary>The milliseconds the tooltip stays visible; -1 for the default.</summary>
		public int AutoPopDelay { get { return this.autoPopDelay; } set { this.autoPopDelay = value; } }

		/// <summary>True to display the tooltip only once the mouse hovers over the element.</summary>
		public bool DelayUntilMouseHover { get { return this.delayUntilMouseHover; } set { this.delayUntilMouseHover = value; } }

		/// <summary>True to align the right edge of the tooltip with the location.</summary>
		public bool AlignRight { get { return this.alignRight; } set { this.alignRight = value; } }

		/// <summary>Whether to display the tooltip even when the form of the control is not active (Default follows ToolTip.ShowAlways).</summary>
		public DefaultableBoolean ShowWhenOwningFormInactive { get { return this.showWhenOwningFormInactive; } set { this.showWhenOwningFormInactive = value; } }

		/// <summary>The back color; empty for the system info color.</summary>
		public Color BackColor { get { return this.backColor; } set { this.backColor = value; } }

		/// <summary>The fore color; empty for the system info text color.</summary>
		public Color ForeColor { get { return this.foreColor; } set { this.foreColor = value; } }

		/// <summary>The font of the text.</summary>
		public Font Font { get { return this.font; } set { this.font = value; } }

		/// <summary>The font of the title.</summary>
		public Font TitleFont { get { return this.titleFont; } set { this.titleFont = value; } }

		/// <summary>The border style of the tooltip.</summary>
		public ToolTipBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }

		/// <summary>The style of the text.</summary>
		public ToolTipTextStyle ToolTipTextStyle { get { return this.toolTipTextStyle; } set { this.toolTipTextStyle = value; } }

		/// <summary>The display style of the tooltip.</summary>
		public ToolTipDisplayStyle DisplayStyle { get { return this.displayStyle; } set { this.displayStyle = value; } }

		/// <summary>The image displayed in the tooltip.</summary>
		public ToolTipImage ToolTipImage { get { return this.toolTipImage; } set { this.toolTipImage = value; } }

		/// <summary>The custom image displayed when ToolTipImage is Custom.</summary>
		public Image CustomToolTipImage { get { return this.customToolTipImage; } set { this.customToolTipImage = value; } }

		/// <summary>Whether the tooltip is moved horizontally to stay on screen.</summary>
		public DefaultableBoolean AdjustLeft { get { return this.adjustLeft; } set { this.adjustLeft = value; } }

		/// <summary>Whether the tooltip is moved vertically to stay on screen.</summary>
		public DefaultableBoolean AdjustTop { get { return this.adjustTop; } set { this.adjustTop = value; } }

		/// <summary>Whether the width of the tooltip is reduced to stay on screen.</summary>
		public DefaultableBoolean AdjustWidth { get { return this.adjustWidth; } set { this.adjustWidth = value; } }

		/// <summary>Whether the exclusion rectangle is avoided horizontally.</summary>
		public DefaultableBoolean ExcludeX { get { return this.excludeX; } set { this.excludeX = value; } }

		/// <summary>Whether the exclusion rectangle is avoided vertically.</summary>
		public DefaultableBoolean ExcludeY { get { return this.excludeY; } set { this.excludeY = value; } }

		/// <summary>Whether the size of the tooltip is calculated from the embeddable editor.</summary>
		public DefaultableBoolean CalculateEmbeddableEditorSize { get { return this.calculateEmbeddableEditorSize; } set { this.calculateEmbeddableEditorSize = value; } }

		/// <summary>An editor that draws the contents of the tooltip.</summary>
		public EmbeddableEditorBase Editor { get { return this.editor; } set { this.editor = value; } }

		/// <summary>The owner of the Editor.</summary>
		public EmbeddableEditorOwnerBase EditorOwner { get { return this.editorOwner; } set { this.editorOwner = value; } }

		/// <summary>The owner context of the Editor.</summary>
		public object EditorOwnerContext { get { return this.editorOwnerContext; } set { this.editorOwnerContext = value; } }

		#endregion // Properties
	}
}
