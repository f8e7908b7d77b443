using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.AppStyling;
using Infragistics.Shared;

namespace Infragistics.Win.UltraImageEditor
{
	#region ColorSelector Class
	/// <summary>
	/// A control that displays although a set of colors that can be chosen from by a user
	/// </summary>
	/// <remarks>This control can be used when a color dialog is too much UI for a particular situation</remarks>
	[DefaultProperty("SelectedForeColor")]
	[ToolboxItem(false)]
	[DefaultEvent("Click")]
	public class ColorSelector : Control
	{
		
		#region Constants
		private const int DEFAULT_COLOR_BOX_WIDTH = 16;
		#endregion

		#region Instance variables

		private UltraScrollBar ultraScrollBar1;
		private List<Color> palette;
		private CustomColorCollection userDefinedColors;
		private int colorBoxWidth;
		private int currentRow;
		private System.ComponentModel.IContainer components;
		private Cursor colorSelectorCursor;
		private ToolTip toolTip1;
		private Timer mouseLatencyTimer;
		private Color selectedForeColor;
		private Color selectedBackColor;
		private bool showToolTips;
		private ColorsCollectionBase customPalette;
		private bool includeKnownColors;
		private bool updatingUserDefinedColors;
		private bool autoSize;
		private bool acceptsFocus;
		private MouseButtons lastMouseDownButton;
		private ColorSelectorMode colorSelectorMode;
		private int activeColorIndex;
		private ColorSelectorMetrics metrics;
		private bool useAppStyling;
		#endregion

		#region Event handling

		/// <summary>
		/// Occurs when a color is selected in the ColorSelector
		/// </summary>
		/// <remarks>This event is directly tied to the changed events for the SelectedForeColor and SelectedBackColor. Ultimately this event
		/// occurs in response to those changing.</remarks>
		public event ColorSelectedEventHandler ColorSelected;

		/// <summary>
		/// Occurs when a color is clicked
		/// </summary>
		/// <remarks>
		/// <para class="body">Occurs when any color in the control is clicked, but it doesn't indicate whether the color was changed or not. This is useful in picture editors where clicking a color can be used to 'finalize' the appearance of the highlighted color.</para>
		/// </remarks>
		public event System.EventHandler ColorClicked;
		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ColorSelector()
		{
			//This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			this.colorBoxWidth = ColorSelector.DEFAULT_COLOR_BOX_WIDTH;


			//Set our cursor to a custom local cursor.
			System.Type type = typeof(UltraControlBase);

			// Use the Type's assembly and namespace to create the correct path
			// to the embedded resource
			//
			System.IO.Stream cursorStream = type.Module.Assembly.GetManifestResourceStream( type, "UltraImageEditor.Cursors.ColorSelector.cur" );		
			
			this.colorSelectorCursor = new System.Windows.Forms.Cursor(cursorStream);
			cursorStream.Close();

			this.selectedForeColor = Color.Black;
			this.selectedBackColor = Color.White;
			this.showToolTips = true;

			// Color palettes and color handing
			this.includeKnownColors = true;

			//Initialize the color list.
			this.palette = new List<Color>(256);
			this.RefreshPalette();
			
			this.SetStyle(ControlStyles.UserPaint 
				| ControlStyles.UserMouse 
				| ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer, true );
			
			this.autoSize = true;
			this.ultraScrollBar1.Appearance.Cursor = Cursors.Arrow;
			this.acceptsFocus = true;

			this.activeColorIndex = -1;

			// Hook up
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlColors_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnlColors_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnlColors_MouseMove);
			this.MouseLeave += new EventHandler(pnlColors_MouseLeave);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.colorSelector_KeyDown);

			this.useAppStyling = true;
		}
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (this.colorSelectorCursor != null)
				{
					this.colorSelectorCursor.Dispose();
					this.colorSelectorCursor = null;
				}

				if (this.toolTip1 != null)
					this.toolTip1.Dispose();

				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region Code To Remove
#region Infragistics Windows Form Designer generated code

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ultraScrollBar1 = new UltraScrollBar();
			this.mouseLatencyTimer = new Timer(this.components);
			this.SuspendLayout();
			// 
			// ultraScrollBar1
			// 
			this.ultraScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
			this.ultraScrollBar1.Location = new System.Drawing.Point(133, 0);
			this.ultraScrollBar1.Name = "ultraScrollBar1";
			this.ultraScrollBar1.NonAutoSize = new System.Drawing.Size(17, 320);
			this.ultraScrollBar1.ScrollBarInfo.Enabled = true;
			this.ultraScrollBar1.ScrollBarInfo.LargeChange = 1;
			this.ultraScrollBar1.ScrollBarInfo.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.ultraScrollBar1.Size = new System.Drawing.Size(17, 220);
			this.ultraScrollBar1.TabIndex = 0;
			this.ultraScrollBar1.ValueChanged += new EventHandler(this.ultraScrollBar1_ValueChanged);
			// 
			// mouseLatencyTimer
			// 
			this.mouseLatencyTimer.Interval = 250;
			this.mouseLatencyTimer.Tick += new System.EventHandler(this.mouseLatencyTimer_Tick);
			// 
			// ColorSelector
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.ultraScrollBar1});
			this.Name = "ColorSelector";
			this.Size = new System.Drawing.Size(150, 220);
			this.ResumeLayout(false);

		}
		#endregion

#endregion Infragistics Windows Form Designer generated code
		#endregion Code To Remove

		#region Methods

		#region Private

		private void InitializeDefaultPalette(bool includeKnownColors)
		{
			if (this.palette != null)
			{
				this.palette.Clear();

				#region Default color palette

				if (this.ColorPalette == null)
				{
					Color[] defaultColors = new Color[33];

					this.palette.Add(Color.FromArgb(255, 255, 255));
					this.palette.Add(Color.FromArgb(219, 219, 219));
					this.palette.Add(Color.FromArgb(182, 182, 182));
					this.palette.Add(Color.FromArgb(146, 146, 146));
					this.palette.Add(Color.FromArgb(109, 109, 109));
					this.palette.Add(Color.FromArgb(73, 73, 73));
					this.palette.Add(Color.FromArgb(36, 36, 36));
					this.palette.Add(Color.FromArgb(0, 0, 0));

					//Create default color palette.
					Single inc = 256f/ defaultColors.Length;
					for(int i = 0; i < defaultColors.Length; i++)
					{
						defaultColors[i] = ColorHandler.HSVtoColor((int)(i * inc), 255, 255);   
					}

					foreach(Color c in defaultColors)
					{
						// Fully saturate the color
						Color saturated  = Color.FromArgb( c.R, c.G, c.B );
						ColorHandler.RGB rgb = new ColorHandler.RGB(saturated.R, saturated.G, saturated.B);
						ColorHandler.HSV hsv = ColorHandler.RGBtoHSV(rgb);
						
						for (int i = 7; i >= 0; --i)
						{
							this.palette.Add(saturated);
							hsv.value = 32 * i;
							saturated = ColorHandler.HSVtoColor(hsv);
						}
						
					}
				}
				#endregion Default color palette
				else
				{
					foreach(Color c in this.ColorPalette)
					{
						this.palette.Add(c);
					}
				}

				#region System colors

				if (includeKnownColors)
				{
					Array known = Enum.GetValues(typeof(KnownColor));
					for(int i = 0; i < known.GetLength(0) - 1; i++)
					{
						KnownColor kc = (KnownColor)known.GetValue(i);
						this.palette.Add(Color.FromKnownColor(kc));
					}
				}

				#endregion System colors
			}
		}

		private void UpdatePaletteWithUserDefinedColors()
		{
			if ((this.userDefinedColors != null) && (this.userDefinedColors.Count > 0))
			{
				for(int i = 0; i < this.userDefinedColors.Count; i++)
				{
					this.palette.Add(this.userDefinedColors[i]);
				}
			}
		}

		private void RefreshPalette()
		{
			bool knownColors = this.includeKnownColors;

			this.InitializeDefaultPalette(knownColors);

			this.UpdatePaletteWithUserDefinedColors();            

			// Repaint
			this.Invalidate();

			this.RecalculateScrollInfo();
		}

		private void RecalculateScrollInfo()
		{
			if (this.palette != null && this.ultraScrollBar1 != null)
			{
				int paletteCount = this.palette.Count;
				int vScrollWidth = this.ultraScrollBar1 != null ? this.ultraScrollBar1.Width : SystemInformation.VerticalScrollBarWidth;
				int availableWidth = (this.Width - vScrollWidth);
				int availableHeight = this.Height;
				int colorsAcross = (availableWidth) / this.colorBoxWidth;
				int colorsDown = (int)Math.Ceiling((float)paletteCount / (float)colorsAcross);
				int availableRows = availableHeight / this.colorBoxWidth;
				if (availableRows >= colorsDown)
				{
					this.ultraScrollBar1.Minimum = 0;
					this.ultraScrollBar1.Maximum = 0;
					this.ultraScrollBar1.Enabled = false;
				}
				else
				{
					this.ultraScrollBar1.Enabled = true;
					this.ultraScrollBar1.Initialize(0, colorsDown - availableRows, 1, availableRows);
				}
			}
			else if (this.ultraScrollBar1 != null)
			{
				this.ultraScrollBar1.Minimum = 0;
				this.ultraScrollBar1.Maximum = 0;
				this.ultraScrollBar1.Enabled = false;
			}

			if (this.ultraScrollBar1 != null)
				this.currentRow = this.ultraScrollBar1.Value;
		}

        /// <summary>
        /// Given an x/y value, returns the associated color
        /// </summary>
        /// <param name="x">The x coordinate (relative to this control)</param>
        /// <param name="y">The y coordinate (relative to this control)</param>
        /// <returns>The color associated with the spot x/y is referencing or Color.Empty if the coordinates aren't referencing a valid index</returns>
        public Color GetColorFromPoint( int x, int y )
		{
			return this.GetColorFromPoint( new Point( x, y ) );
		}
		#endregion

		#region Public
		/// <summary>
		/// Retrieves the first color within the current colorSelector, with a key corresponding to the x/y coordinates
		/// </summary>
		/// <param name="point">The location of the color</param>
		/// <returns></returns>
		public Color GetColorFromPoint( Point point )
		{
			int index = this.GetIndexFromPoint( point );

            return this.GetColorFromIndex( index );
		}
	
		/// <summary>
		/// Determines whether a specified color exists within the palette
		/// </summary>
		/// <param name="color"></param>
		/// <returns></returns>
		public bool ContainsColor( Color color ) { return -1 != this.GetIndexFromColor( color ); }
		
		public void AddColorToPalette(Color color)
		{
			//Is this color already in the palette.
			CustomColorCollection colors = this.UserDefinedColors;
			for(int i = 0; i < colors.Count; i++)
			{
				Color c = colors[i];

				if (c.ToArgb() == color.ToArgb())
					return;
			}
			
			this.updatingUserDefinedColors = true;
			try
			{
				colors.Add(color);
			}
			finally
			{
				this.updatingUserDefinedColors = false;
			}

			this.palette.Add(color);
			this.Invalidate();
			this.RecalculateScrollInfo();
		}
		#endregion Public

        #region Color Selector Painting

        /// <summary>
        /// Paints this control. Responsible for drawing the color boxes.
        /// </summary>
        /// <param name="sender">The sender of this event</param>
        /// <param name="e">The paint event arguments.</param>
        private void pnlColors_Paint( object sender, System.Windows.Forms.PaintEventArgs e )
        {
	        // Cache off this value because we'll be using it repeatedly.
	        Graphics g = e.Graphics;

	        int colorsAcross = this.Metrics.ColorsAcross;
	        
            int start = this.Metrics.StartIndex;
	        int end = this.Metrics.EndIndex;

	        if (this.palette != null)
	        {
		        int index = start;
		        int currentRow = 0;
		        Pen pen     = new Pen(SystemColors.ControlDark);
                int colorBoxIndex = 0;
                bool done = false;
		        
				while(index <= end && !done)
		        {
			        for(colorBoxIndex = 0; colorBoxIndex < colorsAcross; colorBoxIndex++)
			        {
				        if (index >= this.palette.Count)
                        {
                            done = true;
                            break;
                        }
                        // draw the color box frame and color
				        Rectangle r = new Rectangle(colorBoxIndex * this.colorBoxWidth, currentRow * this.colorBoxWidth, this.colorBoxWidth, this.colorBoxWidth);
				        g.DrawRectangle(pen, r );
				        r.Offset(1, 1);
				        r.Width--;
				        r.Height--;
                        
                        using (SolidBrush brush = new SolidBrush(this.palette[index]))
                            g.FillRectangle( brush, r );

                        if (this.IsSingleSelectMode && index == this.ActiveColorIndex)
                        {
                            r.Inflate(-2, -2);
                            ControlPaint.DrawFocusRectangle(g, r, Color.Empty, this.palette[index]);
                        }
                        
                        index++;
			        }

			        currentRow++;
		        }

		        pen.Dispose();
	        }
        }

        #endregion Color Selector Painting

		#region Event Handling

        private void ultraScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            if (this.toolTip1 != null)
                this.toolTip1.Hide();

            this.currentRow = this.ultraScrollBar1.Value;
            this.Invalidate();
        }
        
        private void pnlColors_MouseDown( object sender, MouseEventArgs e )
        {
			if (this.toolTip1 != null)
				this.toolTip1.ToolTipText = string.Empty;
            
            if (!this.IsSingleSelectMode)
            {
                if ( e.Button != MouseButtons.Left && 
					 e.Button != MouseButtons.Right)
					return;

                Color c = this.GetColorFromPoint(e.X, e.Y);

                if (c == Color.Empty)
                    return;

                if ( e.Button == MouseButtons.Left )
                    this.SelectedForeColor = c;
                else
                    this.SelectedBackColor = c;

                this.FireColorClicked();
            }
            else
            {
                if (e.Button == MouseButtons.Left)
                {
                    int index = this.GetIndexFromPoint(e.X, e.Y);

                    if (index != -1)
                    {
                        this.ActiveColorIndex = index;
                        this.FireColorClicked();
                    }
                }
            }
        }
  
		private void mouseLatencyTimer_Tick(object sender, System.EventArgs e)
		{
			Point currentLocation = Cursor.Position;
			currentLocation = this.PointToClient(currentLocation);

			Color c = this.GetColorFromPoint(currentLocation);

			if (!c.IsEmpty)
			{
				Array known = Enum.GetValues(typeof(KnownColor));
				string colorName = null;
				if (known != null)
				{
					for(int i = 0; i < known.GetLength(0); i++)
					{
						Color c2 = Color.FromKnownColor((KnownColor)known.GetValue(i));

						// skip system colors
						if (c2.IsSystemColor)
							continue;

						if (c2.R != c.R || c2.G != c.G || c2.B != c.B || c2.A != c.A)
							continue;

						colorName = c2.Name;
						break;
					}
				}

				string toolTip = string.Format("({0}, {1}, {2})", 
					c.R, 
					c.G, 
					c.B);

				if (colorName == null)
					colorName = toolTip;
				else
				{
					StringBuilder sb = new StringBuilder(colorName.Length + toolTip.Length);

					sb.Append(colorName);
					sb.Append(" ");
					sb.Append(toolTip);

					colorName = sb.ToString();
				}
				
				if (this.toolTip1 == null)
					this.toolTip1 = new ToolTip(this);

				this.toolTip1.ToolTipText = colorName;
				this.toolTip1.InitialDelay = 0;
				this.toolTip1.Show();
				this.mouseLatencyTimer.Enabled = false;
			}
			
		}
		
		private void pnlColors_MouseMove(object sender, MouseEventArgs e)
		{
			if ( this.showToolTips )
			{
				this.mouseLatencyTimer.Enabled = false;
				this.mouseLatencyTimer.Enabled = true;
			}
			
		}

		private void pnlColors_MouseLeave(object sender, EventArgs e)
		{
			this.mouseLatencyTimer.Enabled = false;
			if (this.toolTip1 != null)
				this.toolTip1.Hide();
		}

		#region OnCustomColorPaletteChanged
		private void OnCustomColorPaletteChanged(object sender, EventArgs e)
		{
			this.RefreshPalette();
		}
		#endregion OnCustomColorPaletteChanged

		#region OnUserDefinedColorsChanged
		private void OnUserDefinedColorsChanged(object sender, EventArgs e)
		{
			if (this.updatingUserDefinedColors == true)
				return;

			this.RefreshPalette();
		}
		#endregion OnUserDefinedColorsChanged
		#endregion Event Handling

		#region Properties

		#region SelectedForeColor
		/// <summary>
		/// The color that was last selected.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectedForeColor
		{
			get { return this.selectedForeColor; }
			set
			{
                if (value == this.selectedForeColor)
                    return;

				//We cannot allow this property to be set to a empty color.
                if (value.IsEmpty && !this.IsSingleSelectMode)
                    throw new ArgumentException();

				selectedForeColor = value;
                
                // When this is set, we need to scroll the item into view
                // and invalidate so we display the item with its focus rect.
                if (this.IsSingleSelectMode)
                {
                    int index = this.GetIndexFromColor(this.selectedForeColor);

                    // set it directly so the event isn't refired
                    this.activeColorIndex = index;

                    if (this.activeColorIndex >= 0 && this.activeColorIndex < this.palette.Count)
                        this.ScrollColorIntoView(this.activeColorIndex);

                    this.RefreshDisplay();
                }

				if (null != this.ColorSelected)
					this.ColorSelected(this, new ColorSelectedEventArgs(value, ImageEditColorType.ForeColor));
            }
        }
		#endregion

		#region SelectedBackColor
		/// <summary>
		/// The color that was last right-clicked in the palette.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color SelectedBackColor
		{
			get { return this.selectedBackColor; }
			set
			{
                if (value == this.selectedBackColor )
                    return;

				//empty colors are not allowed.
				if (value.IsEmpty)
					throw new ArgumentException();

				//Set the background color.
				this.selectedBackColor = value;

				if (null != this.ColorSelected)
					this.ColorSelected(this, new ColorSelectedEventArgs(value, ImageEditColorType.BackColor));
			}
		}
		#endregion

		#region ColorBoxWidth
		/// <summary>
		/// Determines (in pixels) the width of the color boxes in the palette
		/// </summary>
		[DefaultValue(DEFAULT_COLOR_BOX_WIDTH)]
		public int ColorBoxWidth
		{
			get { return this.colorBoxWidth; }
			set
			{
                if (value == this.colorBoxWidth)
                    return;

                if (value < 4)
                    throw new ArgumentOutOfRangeException("value", value, "The 'ColorBoxWidth' must be at least 4.");

                this.colorBoxWidth = value;

				if (this.Created && this.AutoSize)
					this.SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size );

				if ( this.IsHandleCreated )
					this.Invalidate(true);

				this.RecalculateScrollInfo();
            }
        }
		#endregion

		#region ShowToolTips
		/// <summary>
		/// Determines whether tooltips are visible when the user is hovering the mouse over a color in the color selector.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowToolTips
		{
			get { return this.showToolTips; }
			set
			{
				if (value == this.showToolTips)
					return;

				this.showToolTips = value;

				if (!value && this.mouseLatencyTimer != null)
					this.mouseLatencyTimer.Enabled = false;
			}
		}
		#endregion

		#region ColorPalette
		/// <summary>
		/// A custom color palette that may be displayed in addition to the colors that make up the normal color. <see cref="CustomColorCollection"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">All colors in the <b>ColorPalette</b> are favored over system colors in internal calculations. So if a system color and one in the custom palette match, the custom palette is favored.</p>
		/// <p class="body">The control will listen for any changes in the collection (i.e. color added, removed or changed) and will refresh itself accordingly</p>
		/// </remarks>
		[Browsable(false), DefaultValue(null)]
		public ColorsCollectionBase ColorPalette
		{
			get { return this.customPalette; }
			set
			{
				if (this.customPalette == value)
					return;

				if (this.customPalette is CustomColorCollection)
					((CustomColorCollection)this.customPalette).CollectionChanged -= new EventHandler(this.OnCustomColorPaletteChanged);

				this.customPalette = value;

				if (this.customPalette is CustomColorCollection)
					((CustomColorCollection)this.customPalette).CollectionChanged += new EventHandler(this.OnCustomColorPaletteChanged);

				this.RefreshPalette();
			}
		}
		#endregion

		#region IncludeKnownColors
		/// <summary>
		/// determines whether to include the (non-system) known colors as part of the color palette. <see cref="System.Drawing.KnownColor"/>
		/// </summary>
		/// <remarks>By default, the <b>ColorSelector</b> will consist of at most the default colors, user defined colors and known colors. This property can be used to exclude 
		/// the known colors.
		/// </remarks>
		[DefaultValue(true)]
		public bool IncludeKnownColors
		{
			get { return this.includeKnownColors; }
			set
			{
				if (this.includeKnownColors == value)
					return;

				this.includeKnownColors = value;
				
				this.RefreshPalette();
			}
		}
		#endregion

		#region UserDefinedColors
		/// <summary>
		/// User defined colors that appear in the ColorSelector control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CustomColorCollection UserDefinedColors
		{
			get
			{
				if (this.userDefinedColors == null)
				{
					this.userDefinedColors = new CustomColorCollection();
					this.userDefinedColors.CollectionChanged += new EventHandler(this.OnUserDefinedColorsChanged);

				}
				return this.userDefinedColors;
			}
		}

		/// <summary>
		/// Determines whether the property should be serialized
		/// </summary>
		/// <returns>True if there are items in the collection of user defined colors.</returns>
		protected bool ShouldSerializeUserDefinedColors()
		{
			return this.userDefinedColors != null && this.userDefinedColors.Count > 0;
		}

		/// <summary>
		/// Clears the user defined colors so that none appear in the image list.
		/// </summary>
		public void ResetUserDefinedColors()
		{
			if (this.userDefinedColors != null)
				this.userDefinedColors.Clear();
		}
		#endregion

		#region AutoSize
		/// <summary>
		/// Specifies whether to automatically adjust the control size based on the 
		/// current font properties.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(true),DefaultValue(true)]
		public override bool AutoSize
		{
			get { return this.autoSize; }
			set
			{
				if (this.autoSize == value)
					return;

				this.autoSize = value;

				if (value && this.Created)
					this.SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size);

				this.OnAutoSizeChanged(EventArgs.Empty);

			}
		}
		#endregion

		#region AcceptsFocus
		/// <summary>
		/// Determines whether this control can receive focus. <b>Note:</b> the tab stop is no longer enabled if this is set to false whereas previously that wasn't 
		/// the case if the <see cref="Control.TabStop"/> was true but this property was false.
		/// </summary>
		[DefaultValue(true)]
		public bool AcceptsFocus
		{
			get { return this.acceptsFocus; }
			set
			{
				if (value == this.acceptsFocus)
					return;

				this.acceptsFocus = value;

				this.SetStyle(ControlStyles.Selectable, value);

				if (this.IsHandleCreated)
					this.UpdateStyles();
			}
		}
		#endregion

		#region Cursor

		/// <summary>
		/// Returns/sets the mouse cursor.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				// Only use the custom cursor if we aren't using single select mode.
				if (this.Enabled
					&& this.colorSelectorCursor != null
					&& !this.DesignMode 
					&& !this.IsSingleSelectMode)
					return this.colorSelectorCursor;
				else
					return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		#endregion Cursor

		#region ColorSelectorMode
		/// <summary>
		/// Gets/sets the mode used.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="ColorSelectorMode"/> enumeration provides for values that determine how the control works with respect to the number of colors that can be 'selected' at once and how that convolutes to the properties visible. For example, if you set this to <b>Single</b> you will be using the <see cref="ActiveColorIndex"/> property to determine the selected index.</p>
		/// </remarks>
		[DefaultValue(ColorSelectorMode.Multi)]
		public ColorSelectorMode ColorSelectorMode
		{
			get { return this.colorSelectorMode; }
			set
			{
				this.colorSelectorMode = value; 
				this.RefreshDisplay();
			}
		}
		#endregion ColorSelectorMode

        #region UseAppStyling

        /// <summary>
        /// Indicates if the component should use application-level style settings.
        /// </summary>
        [DefaultValue(true)]
        public bool UseAppStyling
        {
            get { return this.useAppStyling; }
            set
            {
                this.useAppStyling = value;
            }
        }

        #endregion //UseAppStyling

        #endregion

		#region Overrides

		#region GetPreferredSize
		/// <summary>
		/// Returns the size of an ideal rectangle to contain all the items in the list. Cannot exceed the specified dimensions
		/// </summary>
		/// <param name="proposedSize">A <see cref="Size"/> structure representing the maximum size of the ideal rectangle. The width and height of the returned <see cref="Size"/> object cannot exceed the width and height specified by this parameter</param>
		/// <returns>A <see cref="Size"/> structure representing the size of an ideal rectangle that can contain all the items in the list</returns>
		public Size GetPreferredSize(Size proposedSize)
		{
			int width = proposedSize.Width;
			int height = proposedSize.Height;

			// how many columns can we have with the proposed width?
			int nVScrollWidth = this.ultraScrollBar1 != null ? this.ultraScrollBar1.Width : SystemInformation.VerticalScrollBarWidth;

			int nColumns = Math.Max(1, (width - nVScrollWidth) / this.colorBoxWidth );

			int paletteCount = this.palette != null ? this.palette.Count : ColorSelector.DEFAULT_COLOR_BOX_WIDTH;

			// next calculated the needed width to hold the number of columns
			int widthToFit = (nColumns * this.colorBoxWidth) + nVScrollWidth;
			int widthToFit1More = (Math.Min(nColumns + 1, paletteCount)	 * this.colorBoxWidth) + nVScrollWidth;

			if ( width <= widthToFit + (this.colorBoxWidth/2) )
			{
				// if the width less than the mid point of the next column to grow then
				// this is a responsive size
				width = widthToFit + 1;
			}
			else
			{
				// otherwise take this as a signal to grow more by adding another column
				width = widthToFit1More + 1;
				nColumns++;
			}

			int nRows = height / this.colorBoxWidth;
			int nRows1More = paletteCount / nColumns;

			if ((paletteCount % nColumns) > 0)
				nRows1More = nRows1More + 1;

			int heightToFit = Math.Max(1, nRows) * this.colorBoxWidth;
			int heightToFit1More = heightToFit + this.colorBoxWidth;

			if (height < (heightToFit + (this.colorBoxWidth/2)) )
			{
				// if the height less than the mid point of the next row to grow then
				// this is a responsive size
				height = heightToFit + 1;
			}
			else
			{
				// otherwise take this as a signal to grow more by adding another row
				height = heightToFit1More + 1;
			}

			return new Size(width, height);
		}
		#endregion

		#region OnResize
		/// <summary>
		/// Handles any necessary painting when the control is resized.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			this.RecalculateScrollInfo();

			if (this.IsHandleCreated)
				this.Invalidate();

			base.OnResize (e);
		}
		#endregion

		#region DefaultSize
		/// <summary>
		/// Returns the default size of the control
		/// </summary>
		protected override Size DefaultSize
		{
			// An AutoSize control's DefaultSize needs to be the same as its minimum size.
			get { return new Size(128 + SystemInformation.VerticalScrollBarWidth, 3 * 64); }
		}
		#endregion

		#region SetBoundsCore
		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			if (this.AutoSize && this.Created && (specified & BoundsSpecified.Size) != 0)
			{
				Size newSize = this.GetPreferredSize(new Size(width, height));

				width = newSize.Width;
				height = newSize.Height;
			}
			
			base.SetBoundsCore(x, y, width, height, specified);
		}
		#endregion

		#region OnCreateControl
		/// <summary>
		/// Invoked to create the control
		/// </summary>
		protected override void OnCreateControl()
		{
			if (this.AutoSize)
			{
				// make sure the size is updated
				this.SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.Size);
			}

			base.OnCreateControl ();
		}
		#endregion

        #region OnMouseWheel
        /// <summary>
        /// Invoked when the user turns their mouse wheel
        /// </summary>
        /// <param name="e">The event args of the system's mouse wheel event</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (null != this.ultraScrollBar1)
            {
                Rectangle bounds = this.ClientRectangle;

                if (bounds.Contains(e.X, e.Y))
                {
                    // mouse wheel up i.e. decrement the value
                    if (e.Delta > 0 && this.ultraScrollBar1.Value > this.ultraScrollBar1.Minimum)
                    {
                        this.ultraScrollBar1.Value--;
                    }
                    else if (e.Delta < 0 && this.ultraScrollBar1.Value < this.ultraScrollBar1.MaximumDragValue)
                    {
                        this.ultraScrollBar1.Value++;
                    }
                }
            }

            // continue the default handling
            base.OnMouseWheel(e);
        }
        #endregion OnMouseWheel

		#region OnDoubleClick
        /// <summary>
        /// Invoked when the control is double clicked. Shows a color chooser dialog to allow choosing an extended color.
        /// </summary>
        /// <param name="e"></param>
		protected override void OnDoubleClick  (EventArgs e)
		{
			// ignore it if it wasn't made with the left or right button
			if (this.lastMouseDownButton != MouseButtons.Left && 
				this.lastMouseDownButton != MouseButtons.Right)
				return;

			this.ShowColorChooserDialog(this.lastMouseDownButton == MouseButtons.Left);

			base.OnDoubleClick (e);
		}
		#endregion

        #region OnMouseDown
        /// <summary>
        /// Invoked when the left mouse button is depressed
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            this.lastMouseDownButton = e.Button;
            base.OnMouseDown(e);
        }
        #endregion OnMouseDown
		#endregion

        #region Private Properties

        /// <summary>
        /// Gets/sets thee active color. If in Single select mode, this is the selected color and is synchronized with the <see cref="SelectedForeColor"/> property.
        /// </summary>
        private int ActiveColorIndex
        {
            get { return this.activeColorIndex; }
            set
            {
                if (this.activeColorIndex == value)
                    return;

                if (value < -1 || value >= palette.Count)
                    value = -1;

                this.activeColorIndex = value;

                // set the fore color and event would be fired (along with
                // ScrollColorIntoView and RefreshDisplay)
                this.SelectedForeColor = this.GetColorFromIndex(this.ActiveColorIndex);
                this.ScrollColorIntoView(this.activeColorIndex);
                this.RefreshDisplay();
            }
        }

        private bool IsSingleSelectMode { get { return this.ColorSelectorMode == ColorSelectorMode.Single; } }

        private ColorSelectorMetrics Metrics
        {
            get
            {
                if (this.metrics == null)
                    this.metrics = new ColorSelectorMetrics(this);

                return this.metrics;
            }
        }
        #endregion

        #region Private Methods

        #region Public Helpers

        #region GetIndexFromPoint
        /// <summary>
        /// Returns the index of the color corresponding to the specified point.
		/// </summary>
        /// <param name="x">The x coordinate (relative to this control)</param>
        /// <param name="y">The y coordinate (relative to this control)</param>
        /// <returns>The index to the color or -1 if an invalid location.</returns>
		public int GetIndexFromPoint(int x, int y)
		{
			return this.GetIndexFromPoint( new Point(x, y));
		}
		#endregion

        #endregion

        #region GetIndexFromPoint
        /// <summary>
        /// Given an x/y value, returns the index of the color
        /// </summary>
        /// <param name="point">The point being evaluated (relative to this control)</param>
        /// <returns>The index of the color at the given location or -1 if an invalid location</returns>
        private int GetIndexFromPoint(Point point)
        {
            int controlWidth = this.Width;
            int vScrollWidth = this.ultraScrollBar1 != null ? this.ultraScrollBar1.Width : 0;
            
            int availableWidth = controlWidth - vScrollWidth; 
        
            int colorsAcross = availableWidth / this.colorBoxWidth;
            
            // If we're scrolled down a few rows, let's figure which color this is.
            int foundIndex = this.currentRow * colorsAcross;
	        
            foundIndex += (point.Y / this.colorBoxWidth) * colorsAcross;
            
            foundIndex += point.X / this.colorBoxWidth;
	
	        // If there's no color at the location, there is no index.
	        if ( foundIndex < 0 || foundIndex >= this.palette.Count )
		        return -1;
            else
                return foundIndex;
        }
        #endregion

        /// <summary>
        /// Returns the color for the specified index
        /// </summary>
        /// <param name="index">The index being requested</param>
        /// <returns>The color or Color.Empty</returns>
        private Color GetColorFromIndex(int index)
        {
            if ( index < 0 || index >= this.palette.Count )
                return Color.Empty;

            return this.palette[index];
        }

        /// <summary>
        /// Returns the index of a color from the palette that matches the one provided
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
		int GetIndexFromColor( Color color )
		{
			// This is required since selectedforecolor is not available in the palette
			// but it may be the one the user. Then we wouldn't have initialized the focus
			// rect.
			Color colorFromActiveIndex = this.GetColorFromIndex(this.activeColorIndex);

			if (ColorSelector.IsSameColor(colorFromActiveIndex, color))
				return this.activeColorIndex;

			// start backwards because our defaults are at the beginning and
			// system colors at the end so those will likely be at index 0
			int foundIndex = -1;
			for (int i = this.palette.Count - 1; i >= 0; --i)
			{
				colorFromActiveIndex = this.palette[i];

				if (ColorSelector.IsSameColor(colorFromActiveIndex, color))
				{
					foundIndex = i; break;
				}
			}

			return foundIndex;
		}

		private void RefreshDisplay()
		{
			if (this.IsHandleCreated)
			{
				this.Invalidate();
				this.Refresh();
			}
		}

		private void ScrollColorIntoView(int index)
		{
			int requiredScrolls = 0;

			// scroll up to bring it into view? - if it is before the starting row
			// but greater than the start index
			if (index < this.Metrics.StartIndex)
			{
				int adjustedIndex = index - this.Metrics.StartIndex;

				requiredScrolls = adjustedIndex / this.Metrics.ColorsAcross;

				// adjust for the mod since -15 % 16 = -15 hence an adjusted index of -1
				// would be in the same row as index 0
				if (adjustedIndex % this.Metrics.ColorsAcross < 0)
					requiredScrolls--;
			}
			else if (index > this.Metrics.LastFullyVisibleIndex)
			{
				// otherwise is it after the last fully visible index
				int requiredY = index - this.Metrics.LastFullyVisibleIndex;
				requiredScrolls = ((requiredY) / this.Metrics.ColorsAcross) + 1;
			}
			
			if (requiredScrolls == 0)
				return;

			this.ultraScrollBar1.Value += requiredScrolls;
		}

		private void Navigate(Keys key)
		{
			// ignore if invoked outside of single select mode
			if (!this.IsSingleSelectMode)
				return;

			// how much does the index need to change for this cursor/key
			int deltaIndex = 0;
			int colorsPerRow = this.Metrics.ColorsAcross;
			int count = this.palette.Count;

			// if the active index is -1 then we aren't in a valid state
			// to do up/down/pgup/pgdn/etc.
			if (this.activeColorIndex == -1)
			{
				switch (key)
				{
					case Keys.Up:
					case Keys.PageUp:
					case Keys.Left:
						this.ActiveColorIndex = count - 1;
						return;

					case Keys.Right:
					case Keys.PageDown:
					case Keys.Down:
						this.ActiveColorIndex = 0;
						return;
				}
			}

			switch (key)
			{
				case Keys.PageUp:
				{
					int tempend = this.activeColorIndex - (this.ultraScrollBar1.LargeChange * colorsPerRow);
								
					if (tempend < 0)
					{
						// if they have a single row then they want to jump to the first item - otherwise we should try to keep them to which ever row they are on.
						int columnIndex = this.activeColorIndex % colorsPerRow;
						tempend = this.Metrics.FirstRowStartIndex + columnIndex;
					}

					deltaIndex = tempend  - this.activeColorIndex;
					break;
				}
				case Keys.PageDown:
				{
					int tempend = this.activeColorIndex + (this.ultraScrollBar1.LargeChange * colorsPerRow);
					
					if (tempend >= count)
					{
						// if they have a single row then they want to jump to the last item - otherwise we should try to keep them to which ever row they are on.
						int columnIndex = this.activeColorIndex % colorsPerRow;
						tempend = this.Metrics.LastRowStartIndex + columnIndex;
					}

					if (tempend >= count)
						tempend = tempend - colorsPerRow;

					deltaIndex = tempend  - this.activeColorIndex;
					break;
				}
				case Keys.End:
					this.ActiveColorIndex = count - 1;
					return;
				case Keys.Home:
					this.ActiveColorIndex = 0;
					return;
				case Keys.Left:
					deltaIndex = -1;
					break;
				case Keys.Up:
					deltaIndex = -colorsPerRow;
					if (this.activeColorIndex + deltaIndex < 0)
						deltaIndex = 0;
					break;
				case Keys.Right:
					deltaIndex = 1;
					break;
				case Keys.Down:
					deltaIndex = colorsPerRow;
					if (this.activeColorIndex + deltaIndex >= count)
						deltaIndex = 0;
					break;
			}

			if (deltaIndex != 0)
			{
				int newIndex = this.activeColorIndex + deltaIndex;

				if (newIndex < 0)
					newIndex = 0;
				else if (newIndex > (count - 1))
					newIndex = count - 1;

				// set the active color
				this.ActiveColorIndex = newIndex;
			}
		}

		private void KeyScroll(Keys key)
		{
			switch(key)
			{
				case Keys.PageUp:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.LargeDecrement);
					break;
				case Keys.PageDown:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.LargeIncrement);
					break;
				case Keys.Home:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.First);
					break;
				case Keys.End:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.Last);
					break;
				case Keys.Up:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.SmallDecrement);
					break;
				case Keys.Down:
					this.ultraScrollBar1.PerformAction(ScrollBarAction.SmallIncrement);
					break;

			}
		}
        #endregion Private Methods

        #endregion Methods

		#region Color Chooser Handling

		#region ShowColorChooserDialog

		/// <summary>
		/// Displays the color chooser dialog.
		/// </summary>
		public void ShowColorChooserDialog( bool useForeColor )
		{
			this.ShowColorChooserDialog(useForeColor, Color.Empty);
		}

		/// <summary>
		/// Displays the color chooser dialog.
		/// </summary>
		public void ShowColorChooserDialog( bool useForeColor, Color initialColor )
		{
			ColorChooser normalColors = new ColorChooser();

                StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(normalColors, this.UseAppStyling, null, true);

		    if (this.IsSingleSelectMode)
		        normalColors.Owner = this.FindForm();

			if (initialColor.IsEmpty)
			{
				if (useForeColor)
					initialColor = this.SelectedForeColor;
				else
					initialColor = this.SelectedBackColor;
			}

			normalColors.Color = initialColor;

			// Make the dialog modal to its owner form if there is one.
			DialogResult result;

			if (this.IsSingleSelectMode)
				result = normalColors.ShowDialog(this);
			else
				result = normalColors.ShowDialog();
			
			if( result == DialogResult.OK )
			{
				this.AddColorToPalette( normalColors.Color );

				if (useForeColor)
					this.SelectedForeColor = normalColors.Color;
				else
					this.SelectedBackColor = normalColors.Color;

				this.Invalidate();

				this.FireColorClicked();
			}
		}
		#endregion

		#region FireColorClicked
		private void FireColorClicked()
		{
			if ( this.ColorClicked != null )
			{
				EventArgs args = new EventArgs();
				this.ColorClicked( this, args );
			}
		}
		#endregion

		#endregion Color Chooser Handling

		#region IsSameColor
		/// <summary>
		/// Determines whether two colors are the same.
		/// </summary>
		/// <remarks>
		/// <p class="body">This logic is used by the <see cref="ColorSelector"/> class to handle determining if a known color is the same as a user defined one.</p>
		/// </remarks>
		/// <param name="color1">The first color color being checked</param>
		/// <param name="color2">The first color color being checked</param>
		/// <returns>True if the two colors are actually the same color</returns>
        public static bool IsSameColor(Color color1, Color color2)
        {
            if (color1 == color2)
                return true;

            // never allow looking up a system color
            // this is to prevent any JIT issue with the KnownColor property
            // which uses P/Invoke. The Color.IsSystemColor is supported on
            // NT's and NT 4 doesn't have a GetSysColorBrush entry point so we
            // can't check it there
            if (color1.IsSystemColor || color2.IsSystemColor)
                return false;

            // The known colors have to be a KnownColor, so if neither color
            // is a known color there is nothing left to match.
            if (!color1.IsKnownColor && !color2.IsKnownColor)
                return false;

            // This technique is actually much faster than comparing the color properties individually.
            return color1.ToArgb() == color2.ToArgb();
        }
		#endregion


		private void colorSelector_KeyDown(object sender, KeyEventArgs e)
		{
			// scroll the view when control is pressed, otherwise move the active color
			if (e.Control)
				this.KeyScroll(e.KeyCode);
			else
				this.Navigate(e.KeyCode);
		}

		protected override bool IsInputKey(Keys keyData)
		{
            if (this.IsSingleSelectMode)
            {
                switch (keyData)
                {
                    case Keys.Down:
                    case Keys.Up:
                    case Keys.Left:
                    case Keys.Right:
                    // keypad keys
                    case Keys.Next:
                    case Keys.Prior:
                    case Keys.Home:
                    case Keys.End:
                    case Keys.Return:
                        return true;
                }
            }
			return base.IsInputKey (keyData);
		}

        #region ColorSelectorMetrics class

        private class ColorSelectorMetrics
        {
            ColorSelector colorSelector;

            public ColorSelectorMetrics(ColorSelector colorSelector)
            {
                this.colorSelector = colorSelector;
            }

            public int AvailableWidth
            {
                get
                {
                    int controlWidth = this.colorSelector.Width;
                    int vScrollWidth = this.colorSelector.Contains(this.colorSelector.ultraScrollBar1) ? this.colorSelector.ultraScrollBar1.Width : 0;

                    return controlWidth - vScrollWidth;
                }
            }

            public int ColorsAcross
            {
                get
                {
                    // Never report 0 colors across, otherwise painting never
                    // advances and the row calculations divide by zero.
                    int width = Math.Max(1, this.AvailableWidth / colorSelector.colorBoxWidth);

                    return width;
                }
            }

            public int StartIndex
            {
                get
                {
                    // If we're scrolled down a few rows, let's
                    // figure which color this is.
                    int start = this.colorSelector.currentRow * this.ColorsAcross;

                    return start;
                }
            }

            public int EndIndex
            {
                get
                {
                    int howMayRowsCanBeDisplayed = ((this.colorSelector.Height - 1) / this.colorSelector.colorBoxWidth);

                    // Adjust this for any extra space we may have left over in the height.
                    int extraSpace = (this.colorSelector.Height - 1) % this.colorSelector.colorBoxWidth;

                    if (extraSpace > 0)
                        howMayRowsCanBeDisplayed += 1;

                    // If we're scrolled down a few rows, let's
                    // figure which color this is.
                    int end = this.StartIndex + (howMayRowsCanBeDisplayed * this.ColorsAcross);

                    return end;
                }
            }

            public int LastFullyVisibleIndex
            {
                get
                {
                    int howMayRowsCanBeDisplayed = ((this.colorSelector.Height - 1) / this.colorSelector.colorBoxWidth);

                    int lastFullyVisibleIndex = this.StartIndex + (howMayRowsCanBeDisplayed * this.ColorsAcross) - 1;

                    if (lastFullyVisibleIndex >= this.colorSelector.palette.Count)
                        lastFullyVisibleIndex = this.colorSelector.palette.Count - 1;

                    return lastFullyVisibleIndex;
                }
            }

            /// <summary>
            /// Returns the number of color boxes in the last row of the color selector.
            /// </summary>
            private int LastRowColorBoxCount
            {
                get
                {
                    int remainder = this.colorSelector.palette.Count % this.ColorsAcross;

                    // if it goes into evenly then the last row will hold the same
                    // number of boxes as every other row
                    if (remainder == 0)
                        return Math.Min(this.colorSelector.palette.Count, ColorsAcross);

                    // otherwise is will be the remainder
                    return remainder;
                }
            }

            public int FirstRowStartIndex
            {
                get { return 0; }
            }

            public int LastRowStartIndex
            {
                get { return this.colorSelector.palette.Count - this.LastRowColorBoxCount; }
            }
        }

        #endregion //ColorSelectorMetrics class
	}
	#endregion
}
