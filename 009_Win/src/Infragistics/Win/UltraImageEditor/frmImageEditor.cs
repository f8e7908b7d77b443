/*
 * Hosts an image editing control inside a form with a toolbar, a color picker panel and a status
 * bar, and turns user input into calls on that control. Every toolbar button keeps its original
 * text in its Tag, and toolBar1_ButtonClick switches on that Tag, so keyboard shortcuts, the Load
 * handler and the registry loader all work by faking button clicks. Editor events feed back
 * through SynchronizeUI, which refreshes the status bar and color indicator under a reentrancy
 * flag. Settings are read from the current user's registry at Load and written back at Closing,
 * and the Image property then returns the edited image, or null when the user discarded changes or
 * nothing was modified.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using Microsoft.Win32;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Displays a simple user interface for an UltraImageEditor  control
	/// </summary>
	internal class frmImageEditor : System.Windows.Forms.Form
	{
        /// <summary>
        /// Used as both the width and the height of the square color indicator that pnlLeft_Resize
        /// lays out below the color selector.
        /// </summary>
        private const int SELECTED_COLOR_INDICATOR_HEIGHT = 40;
        /// <summary>
        /// Gap kept above and below the color indicator; pnlLeft_Resize reserves it twice when
        /// sizing the color selector.
        /// </summary>
        private const int SELECTED_COLOR_INDICATOR_PADDING = 16;
        
        /// <summary>
        /// Relative to HKEY_CURRENT_USER; LoadSettingsFromRegistry creates this key and
        /// SaveSettingsToRegistry only opens it, so saving depends on the key existing.
        /// </summary>
        internal const string REG_KEY = @"Software\Infragistics\Win\AppearanceImageEditor\ImageEditor";

        /// <summary>
        /// Brush sizes applied to both BrushSize and EraseSize; they are also the values stored
        /// under "BrushSize" in the registry and matched back on load.
        /// </summary>
        private const int BRUSH_SIZE_SMALL  = 1;
        private const int BRUSH_SIZE_MEDIUM = 3;
        private const int BRUSH_SIZE_LARGE  = 5;

        /// <summary>
        /// Joined with a GradientStyle name to form the resource key for that style's menu text,
        /// e.g. "frmImageEditor_Gradient_None".
        /// </summary>
        private const string GradientResourcePrefix = "frmImageEditor_Gradient_";
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton ColorSelect;
        private System.Windows.Forms.ToolBarButton DrawAirbrush;
        private System.Windows.Forms.ToolBarButton DrawArc;
        private System.Windows.Forms.ToolBarButton DrawBrush;
        private System.Windows.Forms.ToolBarButton DrawEllipseOutline;
        private System.Windows.Forms.ToolBarButton DrawFilledEllipse;
        private System.Windows.Forms.ToolBarButton DrawFilledEllipseWithOutline;
        private System.Windows.Forms.ToolBarButton DrawFilledRectangle;
        private System.Windows.Forms.ToolBarButton DrawFilledRectangleWithOutline;
        private System.Windows.Forms.ToolBarButton DrawLine;
        private System.Windows.Forms.ToolBarButton DrawPoint;
        private System.Windows.Forms.ToolBarButton DrawRectangleOutline;
        private System.Windows.Forms.ToolBarButton DrawText;
        private System.Windows.Forms.ToolBarButton Fill;
        private System.Windows.Forms.ToolBarButton SelectRectangle;
        private System.Windows.Forms.ToolBarButton Erase;
        private System.Windows.Forms.ToolBarButton separator1;
        private System.Windows.Forms.ToolBarButton separator2;
        private System.Windows.Forms.ToolBarButton separator3;
        private System.Windows.Forms.ToolBarButton SmallBrush;
        private System.Windows.Forms.ToolBarButton MediumBrush;
        private System.Windows.Forms.ToolBarButton LargeBrush;
        private System.Windows.Forms.ContextMenu mnuGradientStyles;
        private System.Windows.Forms.ToolBarButton GradientStyleTool;
        private System.Windows.Forms.ToolBarButton separator4;
        private System.Windows.Forms.ToolBarButton CopyTool;
        private System.Windows.Forms.ToolBarButton CutTool;
        private System.Windows.Forms.ToolBarButton PasteTool;
        private System.Windows.Forms.ToolBarButton UndoTool;
        private System.Windows.Forms.ToolBarButton RedoTool;
        private System.Windows.Forms.ToolBarButton separator5;
        private System.Windows.Forms.ToolBarButton RotateLeftTool;
        private System.Windows.Forms.ToolBarButton RotateRightTool;
        private System.Windows.Forms.ToolBarButton ZoomInTool;
        private System.Windows.Forms.ToolBarButton ZoomOutTool;
        private System.Windows.Forms.ToolBarButton ZoomFitTool;
        private System.Windows.Forms.ToolBarButton separator6;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.StatusBarPanel positionPanel;
        private System.Windows.Forms.StatusBarPanel currentToolPanel;
        private System.Windows.Forms.StatusBarPanel dimensionsPanel;
        private System.Windows.Forms.ToolBarButton ShowPixelGridTool;
        private System.Windows.Forms.ToolBarButton separator7;
        private System.Windows.Forms.ToolBarButton InvertColorsTool;
        private System.Windows.Forms.ToolBarButton SetImageDimensions;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlLeft;
        private ColorSelector colorSelector1;
        private SelectedColorIndicator selectedColorIndicator1;
        private System.Windows.Forms.Splitter splitter2;
        private UltraImageEditor ultraImageEditor1;
        private System.Windows.Forms.ToolBarButton ImageCapture;
        private System.Windows.Forms.ToolBarButton separator8;
        /// <summary>
        /// Set while SynchronizeUI runs so that editor events raised by its own updates do not
        /// start it again.
        /// </summary>
        private bool isSynchronizingUI;
        private ToolBarButton EraseColor;
        /// <summary>
        /// True when the Image property must return null: set on closing when the image was not
        /// modified or the user answered No to saving.
        /// </summary>
        private bool canceled = false;
        /// <summary>
        /// Created lazily by the TextToolbar property and disposed with this form; can also be
        /// disposed on its own, which the property checks for.
        /// </summary>
        private frmTextToolbar textToolbarForm;

		public frmImageEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // get rid of the text on the toolbar buttons
            foreach (ToolBarButton button in this.toolBar1.Buttons)
            {
                // The Tag keeps the original button text because toolBar1_ButtonClick dispatches
                // on it; renaming a button's Text in the designer silently breaks its action.
                button.Tag = button.Text;
                // Clearing the text leaves only the images shown on the toolbar; tooltips are
                // assigned later by AssignLocalizedStrings.
                button.Text = null;
            }

            // Setting this property resizes the buttons to fit the imagelist nicely, 
            // making the toolbar smaller, which is needed since we don't have text
            // anymore.
            this.toolBar1.ButtonSize = Size.Empty;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed objects are only touched on the disposing path; the finalizer path goes
            // straight to the base class.
            if( disposing )
            {
                // Undoes the subscription made in frmImageEditor_Load.
                this.colorSelector1.ColorSelected -= new ColorSelectedEventHandler(colorSelector1_ColorSelected);

                // The text toolbar is a separate form not in the components container, so it must
                // be disposed here explicitly.
                if (this.textToolbarForm != null)
                {
                    this.textToolbarForm.Dispose();
                    this.textToolbarForm = null;
                }

                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code

        /// <summary>
        /// Designer code: the Text given to each button here is the key that toolBar1_ButtonClick,
        /// GetToolDescription and the resource lookups rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImageEditor));
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.SelectRectangle = new System.Windows.Forms.ToolBarButton();
            this.Erase = new System.Windows.Forms.ToolBarButton();
            this.EraseColor = new System.Windows.Forms.ToolBarButton();
            this.ColorSelect = new System.Windows.Forms.ToolBarButton();
            this.DrawPoint = new System.Windows.Forms.ToolBarButton();
            this.DrawAirbrush = new System.Windows.Forms.ToolBarButton();
            this.Fill = new System.Windows.Forms.ToolBarButton();
            this.DrawLine = new System.Windows.Forms.ToolBarButton();
            this.DrawArc = new System.Windows.Forms.ToolBarButton();
            this.DrawBrush = new System.Windows.Forms.ToolBarButton();
            this.separator1 = new System.Windows.Forms.ToolBarButton();
            this.DrawEllipseOutline = new System.Windows.Forms.ToolBarButton();
            this.DrawFilledEllipse = new System.Windows.Forms.ToolBarButton();
            this.DrawFilledEllipseWithOutline = new System.Windows.Forms.ToolBarButton();
            this.DrawRectangleOutline = new System.Windows.Forms.ToolBarButton();
            this.DrawFilledRectangle = new System.Windows.Forms.ToolBarButton();
            this.DrawFilledRectangleWithOutline = new System.Windows.Forms.ToolBarButton();
            this.separator2 = new System.Windows.Forms.ToolBarButton();
            this.DrawText = new System.Windows.Forms.ToolBarButton();
            this.separator3 = new System.Windows.Forms.ToolBarButton();
            this.SmallBrush = new System.Windows.Forms.ToolBarButton();
            this.MediumBrush = new System.Windows.Forms.ToolBarButton();
            this.LargeBrush = new System.Windows.Forms.ToolBarButton();
            this.separator4 = new System.Windows.Forms.ToolBarButton();
            this.GradientStyleTool = new System.Windows.Forms.ToolBarButton();
            this.mnuGradientStyles = new System.Windows.Forms.ContextMenu();
            this.InvertColorsTool = new System.Windows.Forms.ToolBarButton();
            this.separator5 = new System.Windows.Forms.ToolBarButton();
            this.CopyTool = new System.Windows.Forms.ToolBarButton();
            this.CutTool = new System.Windows.Forms.ToolBarButton();
            this.PasteTool = new System.Windows.Forms.ToolBarButton();
            this.UndoTool = new System.Windows.Forms.ToolBarButton();
            this.RedoTool = new System.Windows.Forms.ToolBarButton();
            this.separator6 = new System.Windows.Forms.ToolBarButton();
            this.RotateLeftTool = new System.Windows.Forms.ToolBarButton();
            this.RotateRightTool = new System.Windows.Forms.ToolBarButton();
            this.ZoomInTool = new System.Windows.Forms.ToolBarButton();
            this.ZoomOutTool = new System.Windows.Forms.ToolBarButton();
            this.ZoomFitTool = new System.Windows.Forms.ToolBarButton();
            this.separator7 = new System.Windows.Forms.ToolBarButton();
            this.ShowPixelGridTool = new System.Windows.Forms.ToolBarButton();
            this.SetImageDimensions = new System.Windows.Forms.ToolBarButton();
            this.separator8 = new System.Windows.Forms.ToolBarButton();
            this.ImageCapture = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.currentToolPanel = new System.Windows.Forms.StatusBarPanel();
            this.positionPanel = new System.Windows.Forms.StatusBarPanel();
            this.dimensionsPanel = new System.Windows.Forms.StatusBarPanel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.ultraImageEditor1 = new Infragistics.Win.UltraImageEditor.UltraImageEditor();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.selectedColorIndicator1 = new Infragistics.Win.UltraImageEditor.SelectedColorIndicator();
            this.colorSelector1 = new Infragistics.Win.UltraImageEditor.ColorSelector();
            ((System.ComponentModel.ISupportInitialize)(this.currentToolPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dimensionsPanel)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
                                                                                        this.SelectRectangle,
                                                                                        this.Erase,
                                                                                        this.EraseColor,
                                                                                        this.ColorSelect,
                                                                                        this.DrawPoint,
                                                                                        this.DrawAirbrush,
                                                                                        this.Fill,
                                                                                        this.DrawLine,
                                                                                        this.DrawArc,
                                                                                        this.DrawBrush,
                                                                                        this.separator1,
                                                                                        this.DrawEllipseOutline,
                                                                                        this.DrawFilledEllipse,
                                                                                        this.DrawFilledEllipseWithOutline,
                                                                                        this.DrawRectangleOutline,
                                                                                        this.DrawFilledRectangle,
                                                                                        this.DrawFilledRectangleWithOutline,
                                                                                        this.separator2,
                                                                                        this.DrawText,
                                                                                        this.separator3,
                                                                                        this.SmallBrush,
                                                                                        this.MediumBrush,
                                                                                        this.LargeBrush,
                                                                                        this.separator4,
                                                                                        this.GradientStyleTool,
                                                                                        this.InvertColorsTool,
                                                                                        this.separator5,
                                                                                        this.CopyTool,
                                                                                        this.CutTool,
                                                                                        this.PasteTool,
                                                                                        this.UndoTool,
                                                                                        this.RedoTool,
                                                                                        this.separator6,
                                                                                        this.RotateLeftTool,
                                                                                        this.RotateRightTool,
                                                                                        this.ZoomInTool,
                                                                                        this.ZoomOutTool,
                                                                                        this.ZoomFitTool,
                                                                                        this.separator7,
                                                                                        this.ShowPixelGridTool,
                                                                                        this.SetImageDimensions,
                                                                                        this.separator8,
                                                                                        this.ImageCapture});
            this.toolBar1.ButtonSize = new System.Drawing.Size(24, 24);
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(568, 75);
            this.toolBar1.TabIndex = 4;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // SelectRectangle
            // 
            this.SelectRectangle.ImageIndex = 20;
            this.SelectRectangle.Text = "SelectRectangle";
            this.SelectRectangle.ToolTipText = "Select";
            // 
            // Erase
            // 
            this.Erase.ImageIndex = 17;
            this.Erase.Text = "Erase";
            // 
            // EraseColor
            // 
            this.EraseColor.ImageIndex = 36;
            this.EraseColor.Text = "EraseColor";
            // 
            // ColorSelect
            // 
            this.ColorSelect.ImageIndex = 1;
            this.ColorSelect.Text = "ColorSelect";
            this.ColorSelect.ToolTipText = "Pick color";
            // 
            // DrawPoint
            // 
            this.DrawPoint.ImageIndex = 11;
            this.DrawPoint.Text = "DrawPoint";
            this.DrawPoint.ToolTipText = "Pencil";
            // 
            // DrawAirbrush
            // 
            this.DrawAirbrush.ImageIndex = 2;
            this.DrawAirbrush.Text = "DrawAirbrush";
            this.DrawAirbrush.ToolTipText = "Airbrush";
            // 
            // Fill
            // 
            this.Fill.ImageIndex = 19;
            this.Fill.Text = "Fill";
            this.Fill.ToolTipText = "Fill With Color";
            // 
            // DrawLine
            // 
            this.DrawLine.ImageIndex = 10;
            this.DrawLine.Text = "DrawLine";
            this.DrawLine.ToolTipText = "Draw a line";
            // 
            // DrawArc
            // 
            this.DrawArc.ImageIndex = 3;
            this.DrawArc.Text = "DrawArc";
            this.DrawArc.ToolTipText = "Draw an arc";
            // 
            // DrawBrush
            // 
            this.DrawBrush.ImageIndex = 4;
            this.DrawBrush.Text = "DrawBrush";
            this.DrawBrush.ToolTipText = "Draw with a brush";
            // 
            // separator1
            // 
            this.separator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // DrawEllipseOutline
            // 
            this.DrawEllipseOutline.ImageIndex = 5;
            this.DrawEllipseOutline.Text = "DrawEllipseOutline";
            this.DrawEllipseOutline.ToolTipText = "Draw an elliptical outline";
            // 
            // DrawFilledEllipse
            // 
            this.DrawFilledEllipse.ImageIndex = 6;
            this.DrawFilledEllipse.Text = "DrawFilledEllipse";
            this.DrawFilledEllipse.ToolTipText = "Draw a filled ellipse";
            // 
            // DrawFilledEllipseWithOutline
            // 
            this.DrawFilledEllipseWithOutline.ImageIndex = 7;
            this.DrawFilledEllipseWithOutline.Text = "DrawFilledEllipseWithOutline";
            this.DrawFilledEllipseWithOutline.ToolTipText = "Draw a filled ellipse with an outline";
            // 
            // DrawRectangleOutline
            // 
            this.DrawRectangleOutline.ImageIndex = 12;
            this.DrawRectangleOutline.Text = "DrawRectangleOutline";
            this.DrawRectangleOutline.ToolTipText = "Draw a rectangular outline";
            // 
            // DrawFilledRectangle
            // 
            this.DrawFilledRectangle.ImageIndex = 8;
            this.DrawFilledRectangle.Text = "DrawFilledRectangle";
            this.DrawFilledRectangle.ToolTipText = "Draw a filled rectangle";
            // 
            // DrawFilledRectangleWithOutline
            // 
            this.DrawFilledRectangleWithOutline.ImageIndex = 9;
            this.DrawFilledRectangleWithOutline.Text = "DrawFilledRectangleWithOutline";
            this.DrawFilledRectangleWithOutline.ToolTipText = "Draw a filled rectangle with an outline";
            // 
            // separator2
            // 
            this.separator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // DrawText
            // 
            this.DrawText.ImageIndex = 13;
            this.DrawText.Text = "DrawText";
            this.DrawText.ToolTipText = "Text";
            // 
            // separator3
            // 
            this.separator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // SmallBrush
            // 
            this.SmallBrush.ImageIndex = 14;
            this.SmallBrush.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.SmallBrush.Text = "SmallBrush";
            this.SmallBrush.ToolTipText = "Small Brush Size";
            // 
            // MediumBrush
            // 
            this.MediumBrush.ImageIndex = 15;
            this.MediumBrush.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.MediumBrush.Text = "MediumBrush";
            this.MediumBrush.ToolTipText = "Medium Brush Size";
            // 
            // LargeBrush
            // 
            this.LargeBrush.ImageIndex = 16;
            this.LargeBrush.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.LargeBrush.Text = "LargeBrush";
            this.LargeBrush.ToolTipText = "Large Brush Size";
            // 
            // separator4
            // 
            this.separator4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator4.Text = "separator4";
            // 
            // GradientStyleTool
            // 
            this.GradientStyleTool.DropDownMenu = this.mnuGradientStyles;
            this.GradientStyleTool.ImageIndex = 21;
            this.GradientStyleTool.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.GradientStyleTool.Text = "GradientStyleTool";
            this.GradientStyleTool.ToolTipText = "Select the GradientStyle for filled rectangles and ellipses";
            // 
            // InvertColorsTool
            // 
            this.InvertColorsTool.ImageIndex = 33;
            this.InvertColorsTool.Text = "InvertColorsTool";
            this.InvertColorsTool.ToolTipText = "Invert Colors";
            // 
            // separator5
            // 
            this.separator5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator5.Text = "separator5";
            // 
            // CopyTool
            // 
            this.CopyTool.ImageIndex = 22;
            this.CopyTool.Text = "CopyTool";
            this.CopyTool.ToolTipText = "Copy";
            // 
            // CutTool
            // 
            this.CutTool.ImageIndex = 23;
            this.CutTool.Text = "CutTool";
            this.CutTool.ToolTipText = "Cut";
            // 
            // PasteTool
            // 
            this.PasteTool.ImageIndex = 24;
            this.PasteTool.Text = "PasteTool";
            this.PasteTool.ToolTipText = "Paste";
            // 
            // UndoTool
            // 
            this.UndoTool.ImageIndex = 25;
            this.UndoTool.Text = "UndoTool";
            this.UndoTool.ToolTipText = "Undo";
            // 
            // RedoTool
            // 
            this.RedoTool.ImageIndex = 26;
            this.RedoTool.Text = "RedoTool";
            this.RedoTool.ToolTipText = "Redo";
            // 
            // separator6
            // 
            this.separator6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator6.Text = "separator6";
            // 
            // RotateLeftTool
            // 
            this.RotateLeftTool.ImageIndex = 27;
            this.RotateLeftTool.Text = "RotateLeftTool";
            this.RotateLeftTool.ToolTipText = "Rotate Left";
            //                 
            // RotateRightTool
            // 
            this.RotateRightTool.ImageIndex = 28;
            this.RotateRightTool.Text = "RotateRightTool";
            this.RotateRightTool.ToolTipText = "Rotate Right";
            // 
            // ZoomInTool
            // 
            this.ZoomInTool.ImageIndex = 29;
            this.ZoomInTool.Text = "ZoomInTool";
            this.ZoomInTool.ToolTipText = "Zoom In";
            // 
            // ZoomOutTool
            // 
            this.ZoomOutTool.ImageIndex = 30;
            this.ZoomOutTool.Text = "ZoomOutTool";
            this.ZoomOutTool.ToolTipText = "Zoom Out";
            // 
            // ZoomFitTool
            // 
            this.ZoomFitTool.ImageIndex = 31;
            this.ZoomFitTool.Text = "ZoomFitTool";
            this.ZoomFitTool.ToolTipText = "Zoom Fit";
            // 
            // separator7
            // 
            this.separator7.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator7.Text = "separator7";
            // 
            // ShowPixelGridTool
            // 
            this.ShowPixelGridTool.ImageIndex = 32;
            this.ShowPixelGridTool.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.ShowPixelGridTool.Text = "ShowPixelGridTool";
            this.ShowPixelGridTool.ToolTipText = "Shows/hides the gridlines";
            // 
            // SetImageDimensions
            // 
            this.SetImageDimensions.ImageIndex = 34;
            this.SetImageDimensions.Text = "SetImageDimensions";
            this.SetImageDimensions.ToolTipText = "Set the image dimensions";
            // 
            // separator8
            // 
            this.separator8.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.separator8.Text = "separator8";
            // 
            // ImageCapture
            // 
            this.ImageCapture.ImageIndex = 35;
            this.ImageCapture.Text = "ImageCapture";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 320);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
                                                                                          this.currentToolPanel,
                                                                                          this.positionPanel,
                                                                                          this.dimensionsPanel});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(568, 22);
            this.statusBar1.TabIndex = 5;
            this.statusBar1.Text = "statusBar1";
            // 
            // currentToolPanel
            // 
            this.currentToolPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.currentToolPanel.ToolTipText = "The currently selected tool";
            this.currentToolPanel.Width = 532;
            // 
            // positionPanel
            // 
            this.positionPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.positionPanel.ToolTipText = "The current pixel position";
            this.positionPanel.Width = 10;
            // 
            // dimensionsPanel
            // 
            this.dimensionsPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
            this.dimensionsPanel.ToolTipText = "Image dimensions";
            this.dimensionsPanel.Width = 10;
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlMain.Controls.Add(this.ultraImageEditor1);
            this.pnlMain.Controls.Add(this.splitter2);
            this.pnlMain.Controls.Add(this.pnlLeft);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 75);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(568, 245);
            this.pnlMain.TabIndex = 6;
            // 
            // ultraImageEditor1
            // 
            this.ultraImageEditor1.DarkGridLineSpacing = 0;
            this.ultraImageEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraImageEditor1.Location = new System.Drawing.Point(156, 0);
            this.ultraImageEditor1.MagnificationLevel = ((float)(13.27778f));
            this.ultraImageEditor1.Name = "ultraImageEditor1";
            this.ultraImageEditor1.Size = new System.Drawing.Size(408, 241);
            this.ultraImageEditor1.TabIndex = 8;
            this.ultraImageEditor1.TransparentHatchColor = System.Drawing.Color.PaleGreen;
            this.ultraImageEditor1.ColorSelectColorChanged += new Infragistics.Win.UltraImageEditor.ColorSelectedEventHandler(this.ultraImageEditor1_ColorSelectColorChanged);
            this.ultraImageEditor1.AfterImageEdited += new Infragistics.Win.UltraImageEditor.AfterImageEditedEventHandler(this.ultraImageEditor1_AfterImageEdited);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.splitter2.Location = new System.Drawing.Point(152, 0);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(4, 241);
            this.splitter2.TabIndex = 7;
            this.splitter2.TabStop = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.selectedColorIndicator1);
            this.pnlLeft.Controls.Add(this.colorSelector1);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(152, 241);
            this.pnlLeft.TabIndex = 6;
            this.pnlLeft.Resize += new System.EventHandler(this.pnlLeft_Resize);
            // 
            // selectedColorIndicator1
            // 
            this.selectedColorIndicator1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.selectedColorIndicator1.Location = new System.Drawing.Point(48, 184);
            this.selectedColorIndicator1.MaximumBoxSize = 16;
            this.selectedColorIndicator1.Name = "selectedColorIndicator1";
            this.selectedColorIndicator1.Size = new System.Drawing.Size(96, 96);
            this.selectedColorIndicator1.TabIndex = 5;
            this.selectedColorIndicator1.ColorsSwitched += new System.EventHandler(this.selectedColorIndicator1_ColorsSwitched);
            // 
            // colorSelector1
            // 
            this.colorSelector1.Dock = System.Windows.Forms.DockStyle.Top;
            this.colorSelector1.Name = "colorSelector1";
            this.colorSelector1.Size = new System.Drawing.Size(152, 177);
            this.colorSelector1.TabIndex = 3;
            // 
            // frmImageEditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(568, 342);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.toolBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "frmImageEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Infragistics Image Editor";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImageEditor_KeyDown);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmImageEditor_Closing);
            this.Load += new System.EventHandler(this.frmImageEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.currentToolPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dimensionsPanel)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Lets the form run as a standalone application for testing the editor.
			Application.Run(new frmImageEditor());
		}

        /// <summary>
        /// Keeps the editor's drawing colors and the color indicator in step whenever a color is
        /// chosen; also called directly from Load to set the default black foreground and white
        /// background.
        /// </summary>
        private void colorSelector1_ColorSelected(object sender, Infragistics.Win.UltraImageEditor.ColorSelectedEventArgs e)
        {
            // Any type other than ForeColor is treated as the background color below.
            Color selectedColor = e.Color;

            // Check the type of input we got.  If its the ForeColor...
            //
            if (e.Type == ImageEditColorType.ForeColor)
            {
                // ...then pass the selected color into the ImageEditor's
                // DrawingForeColor property.
                //
                this.ultraImageEditor1.DrawingForeColor = selectedColor;
                // The indicator is updated here as well because setting the editor property alone
                // does not refresh it in this handler.
                this.selectedColorIndicator1.SelectedForeColor = selectedColor;
            }
            else
            {
                // ...then it has to be the BackColor, so we pass the
                // selected color into the ImageEditor's DrawingBackColor property.
                //
                this.ultraImageEditor1.DrawingBackColor = selectedColor;
                this.selectedColorIndicator1.SelectedBackColor = selectedColor;
            }
        }

        /// <summary>
        /// Dispatches on the Tag saved in the constructor, not on the visible text or tooltip, so
        /// the variable holds the button's original designer text; a Tag with no matching case does
        /// nothing but still updates the status bar text at the end.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            string toolTipText = (string)e.Button.Tag;

            switch (toolTipText)
            {
                case "ChooseHotSpot":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.ChooseHotSpot;
                    }
                    break;
                case "ColorSelect":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.ColorSelect;
                    }
                    break;
                case "DrawAirbrush":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawAirbrush;
                    }
                    break;
                case "DrawArc":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawArc;
                    }
                    break;
                case "DrawBrush":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawBrush;
                    }
                    break;
                case "DrawEllipseOutline":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawEllipseOutline;
                    }
                    break;
                case "DrawFilledEllipse":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledEllipse;
                    }
                    break;
                case "DrawFilledEllipseWithOutline":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledEllipseWithOutline;
                    }
                    break;
                case "DrawFilledRectangle":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledRectangle;
                    }
                    break;
                case "DrawFilledRectangleWithOutline":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawFilledRectangleWithOutline;
                    }
                    break;
                case "DrawLine":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawLine;
                    }
                    break;
                case "DrawPoint":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawPoint;
                    }
                    break;
                case "DrawRectangleOutline":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawRectangleOutline;
                    }
                    break;
                case "DrawText":
                    {
                        // First, display the textToolbar
                        frmTextToolbar f = this.TextToolbar;

                        // The toolbar is only positioned and shown the first time, or after it has
                        // been hidden or closed; clicking DrawText while it is visible just
                        // re-selects the mode.
                        if (f.Visible == false)
                        {
                            // Position it just above the image editor, right aligned.
                            Point p = new Point(this.Right - f.Width, this.Top - f.Height);
                            // Right-aligns the toolbar with this form and places it directly
                            // above; for example a form with Right 800 and Top 300 and a 250 by 40
                            // toolbar puts it at (550, 260).
                            f.Location = p;

                            // Showing another form takes focus from this one, so the next two
                            // steps hand focus back to the editor control so typing reaches it.
                            this.TextToolbar.Show();

                            // Make the ImageEditorForm the ActiveForm, and then make
                            // the ImageEditor control the active control on the ImageEditorForm
                            Utilities.ActivateForm(this);
                            this.ultraImageEditor1.Select();
                        }

                        // Then, change the editmode
                        this.ultraImageEditor1.EditMode = ImageEditMode.DrawText;
                    }
                    break;
                case "Erase":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.Erase;
                    }
                    break;
                case "EraseColor":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.EraseColor;
                    }
                    break;
                case "Fill":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.Fill;
                    }
                    break;
                case "SelectRectangle":
                    {
                        this.ultraImageEditor1.EditMode = ImageEditMode.SelectRectangle;
                    }
                    break;
                // The three brush buttons are toggle buttons; each case pushes its own button by
                // the click itself and un-pushes the other two here, keeping them mutually
                // exclusive.
                case "SmallBrush":
                case "MediumBrush":
                case "LargeBrush":
                    {
                        // Falls back to the large size when no branch below matches.
                        int newBrushSize = BRUSH_SIZE_LARGE;

                        // Deactivate the other brushes and set the brush size 
                        // to reflect which one was chosen.
                        //
                        if (toolTipText.Equals("SmallBrush"))
                        {
                            newBrushSize = BRUSH_SIZE_SMALL;
                            MediumBrush.Pushed = LargeBrush.Pushed = false;
                        }
                        else if (toolTipText.Equals("MediumBrush"))
                        {
                            newBrushSize = BRUSH_SIZE_MEDIUM;
                            SmallBrush.Pushed = LargeBrush.Pushed = false;
                        }

                        if (toolTipText.Equals("LargeBrush"))
                        {
                            newBrushSize = BRUSH_SIZE_LARGE;
                            SmallBrush.Pushed = MediumBrush.Pushed = false;
                        }

                        // The same size drives both drawing and erasing, so the eraser always
                        // matches the chosen brush.
                        this.ultraImageEditor1.BrushSize = this.ultraImageEditor1.EraseSize = newBrushSize;
                    }
                    break;
                case "CopyTool":
                    {
                        this.ultraImageEditor1.CopyToClipboard();
                    }
                    break;
                case "CutTool":
                    {
                        this.ultraImageEditor1.CutToClipboard();
                    }
                    break;
                case "PasteTool":
                    {
                        this.ultraImageEditor1.PasteFromClipboard();
                    }
                    break;
                case "UndoTool":
                    {
                        // Undo can restore an earlier font, so the text toolbar is re-read from
                        // the editor; it is only refreshed if it was ever created.
                        this.ultraImageEditor1.Undo();

                        // Make sure the text toolbar gets updated after an undo or redo.
                        if (this.textToolbarForm != null)
                            this.textToolbarForm.InitializeFromFont(this.ultraImageEditor1.DrawingFont);
                    }
                    break;
                case "RedoTool":
                    {
                        this.ultraImageEditor1.Redo();

                        // Make sure the text toolbar gets updated after an undo or redo.
                        if (this.textToolbarForm != null)
                            this.textToolbarForm.InitializeFromFont(this.ultraImageEditor1.DrawingFont);
                    }
                    break;
                case "RotateLeftTool":
                    {
                        this.ultraImageEditor1.RotateLeft();
                    }
                    break;
                case "RotateRightTool":
                    {
                        this.ultraImageEditor1.RotateRight();
                    }
                    break;
                case "ZoomInTool":
                case "ZoomOutTool":
                case "ZoomFitTool":
                    {
                        // Fit turns on automatic sizing; zooming in or out turns it off first so
                        // the manual magnification is not overridden.
                        if (toolTipText.Equals("ZoomFitTool"))
                        {
                            this.ultraImageEditor1.AutoFitMagnifiedView = true;
                        }
                        else
                        {
                            this.ultraImageEditor1.AutoFitMagnifiedView = false;

                            bool zoomIn = toolTipText.Equals("ZoomInTool");

                            // Zoom out only acts when the whole part of the level is above 1: 2.5
                            // becomes 1.5, but 1.5 stays 1.5, so the level cannot be pushed below
                            // 1 from a start of 1 or more.
                            int floorMagnificationLevel = (int)Math.Floor(this.ultraImageEditor1.MagnificationLevel);

                            // Zoom in just adds one, e.g. the designer level 13.27778 becomes
                            // 14.27778.
                            if (zoomIn)
                                this.ultraImageEditor1.MagnificationLevel++;
                            else if (floorMagnificationLevel > 1)
                                this.ultraImageEditor1.MagnificationLevel--;
                        }
                    }
                    break;
                case "ShowPixelGridTool":
                    {
                        // The button is a toggle button, so its Pushed state after the click is
                        // the new grid visibility.
                        this.ultraImageEditor1.DrawPixelGrid = e.Button.Pushed;
                    }
                    break;
                case "InvertColorsTool":
                    {
                        this.ultraImageEditor1.InvertColors();
                    }
                    break;
                case "SetImageDimensions":
                    {
                        // The dialog is shown with the current size; an empty size from it is
                        // treated as no change and leaves image and status bar untouched.
                        frmImageDimensions dlg = new frmImageDimensions();
                        dlg.ShowMe(this.ultraImageEditor1.ImageSize);

                        Size newSize = dlg.Dimensions;
                        if (newSize != Size.Empty)
                        {
                            this.ultraImageEditor1.SetImageDimensions(newSize.Width, newSize.Height);
                            // The dimensions panel is updated here directly since this path does
                            // not go through SynchronizeUI.
                            this.dimensionsPanel.Text = SR.GetString("frmImageEditor_dimensionsPanel_Text", newSize.Width, newSize.Height);
                            
                        }
                    }
                    break;

                case "ImageCapture":
                    {
                        ImageCaptureDialog captureDialog = new ImageCaptureDialog(this.ultraImageEditor1.ImageSize);

                        // Only an OK result replaces the image; any other result discards the
                        // captured image.
                        if (DialogResult.OK == captureDialog.ShowDialog(this))
                        {
                            this.ultraImageEditor1.SetImage(captureDialog.Image);
                        }
                    }
                    break;
            }

            // Runs for every click, including actions such as copy or zoom, so the status panel
            // shows the description of the last button used, which SynchronizeUI may later
            // overwrite with the current tool.
            this.currentToolPanel.Text = GetToolDescription(toolTipText);
        }

        /// <summary>
        /// Order matters: events are hooked first, then defaults are applied through the normal
        /// handlers, then strings are localized, and registry settings are loaded last so stored
        /// values override the defaults.
        /// </summary>
        private void frmImageEditor_Load(object sender, EventArgs e)
        {
            // Wire up the ColorSelector "ColorSelected" event.
            //
            this.colorSelector1.ColorSelected += new ColorSelectedEventHandler(this.colorSelector1_ColorSelected);
            // Reports the pixel under the mouse in the position panel.
            this.ultraImageEditor1.MouseVirtualPositionChanged += new Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventHandler(this.ultraImageEditor1_MouseVirtualPositionChanged);
            // The menu is filled at run time from the GradientStyle enum, with the None entry
            // checked.
            this.PopulateGradientStylesMenu(this.mnuGradientStyles, true);

            // Set up a default tool.
            //
            this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.DrawPoint));

            // Set the default fore and back colors.
            //
            this.colorSelector1_ColorSelected(this, new ColorSelectedEventArgs(Color.Black, ImageEditColorType.ForeColor));
            // Both defaults go through colorSelector1_ColorSelected so the editor and the
            // indicator are set together.
            this.colorSelector1_ColorSelected(this, new ColorSelectedEventArgs(Color.White, ImageEditColorType.BackColor));

            // set the grid visible and the brush size to the largest size.
            this.ShowPixelGridTool.Pushed = this.ultraImageEditor1.DrawPixelGrid = true;
            // The large brush is pushed before the simulated click so its toggle state matches the
            // size that click applies.
            this.LargeBrush.Pushed = true;

            this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.LargeBrush));

            Size imageSize = this.ultraImageEditor1.ImageSize;
            // The resource string is a format with the width and height as its two arguments.
            this.dimensionsPanel.Text = SR.GetString("frmImageEditor_dimensionsPanel_Text", imageSize.Width, imageSize.Height);

            this.AssignLocalizedStrings();

            // May change location, size, tool, colors, brush and font chosen above.
            this.LoadSettingsFromRegistry();
        }        

        /// <summary>
        /// Unchecks every item in the owning menu and checks only the clicked one, so exactly one
        /// gradient style appears selected.
        /// </summary>
        private void OnGradientStyleMenuItemClicked(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            if (null == menuItem)
                return;

            // Items not attached to a context menu are ignored.
            ContextMenu contextMenu = menuItem.GetContextMenu();
            if (null == contextMenu)
                return;

            for (int i = 0; i < contextMenu.MenuItems.Count; i++)
            {
                contextMenu.MenuItems[i].Checked = false;
            }

            Type menuItemGradientStyle = typeof(GradientStyle);
            // MergeOrder holds the GradientStyle numeric value stored by
            // PopulateGradientStylesMenu, so it is converted back to the enum here rather than
            // parsed from the localized text.
            ultraImageEditor1.DrawingGradientStyle = (GradientStyle)Enum.ToObject(menuItemGradientStyle, menuItem.MergeOrder);

            menuItem.Checked = true;
        }

        private void ultraImageEditor1_MouseVirtualPositionChanged(object sender, Infragistics.Win.UltraImageEditor.MouseVirtualPositionChangedEventArgs e)
        {
            // The coordinates come from the editor in image pixels, not screen pixels.
            this.positionPanel.Text = SR.GetString("frmImageEditor_positionPanel_Text", e.X, e.Y);
        }

        private void frmImageEditor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so this sees keys before the focused control; marking them handled
            // stops the child control from also acting on a shortcut.
            e.Handled = ProcessShortcutKey(e.KeyData);
        }

        /// <summary>
        /// Decides what the Image property returns and persists settings; the save prompt only
        /// appears when the editor reports a modification.
        /// </summary>
        private void frmImageEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ignore the form closing event if the image editor content wasn't modified
            if (this.ultraImageEditor1.Modified)
            {
                string confirmChanges = SR.GetString("frmImageEditor_ConfirmChanges");
                string caption = SR.GetString("frmImageEditor_Text");

                // Use the UltraMessageBox to match the look/feel.
                //
                DialogResult result = UltraMessageBoxManager.Show(this, confirmChanges, caption, System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);

                // Reset first so a Yes answer, or any unexpected result, leaves the edited image
                // available to the caller.
                this.canceled = false;

                switch (result)
                {
                    // the user wants to save their changes
                    case DialogResult.Yes:
                    default:
                        // do nothing
                        break;

                    // Cancel keeps the form open; the settings save and text toolbar close below
                    // still run in that case.
                    case DialogResult.Cancel:
                        // Cancel the form's closure
                        e.Cancel = true;
                        break;

                    // No means discard: Image will return null.
                    case DialogResult.No:
                        this.canceled = true;
                        break;
                }
            }
            else
            {
                // Nothing was modified, so the caller gets null rather than an unchanged copy.
                this.canceled = true;
            }

            this.SaveSettingsToRegistry();

            // Reading TextToolbar creates the toolbar form if it does not exist yet, so this check
            // can construct one only to find it hidden.
            if (this.TextToolbar.Visible)
                this.TextToolbar.Close();
        }

  
        /// <summary>
        /// Recomputes the left panel layout on every resize instead of relying on docking alone.
        /// </summary>
        private void pnlLeft_Resize(object sender, System.EventArgs e)
        {
            // The ColorSelector takes the panel height not needed for the
            // SelectedColorIndicator and its padding.
            //
            int availableHeight         = this.pnlLeft.Height - (SELECTED_COLOR_INDICATOR_HEIGHT + (2 * SELECTED_COLOR_INDICATOR_PADDING));
            // With the designer height of 241 this gives 241 - (40 + 2 * 16) = 169 pixels for the
            // color selector.
            this.colorSelector1.Height  = availableHeight;
            
            // Centers the 40 by 40 indicator horizontally, e.g. 152 / 2 - 20 = 56, and places it
            // 16 pixels under the color selector.
            this.selectedColorIndicator1.Bounds = new Rectangle(pnlLeft.Bounds.Width / 2 - SELECTED_COLOR_INDICATOR_HEIGHT / 2, this.colorSelector1.Bottom + SELECTED_COLOR_INDICATOR_PADDING, SELECTED_COLOR_INDICATOR_HEIGHT, SELECTED_COLOR_INDICATOR_HEIGHT);
        }

        /// <summary>
        /// Any edit can change tool, colors or image size, so the whole UI is refreshed.
        /// </summary>
        private void ultraImageEditor1_AfterImageEdited(object sender, AfterImageEditedEventArgs e)
        {
            this.SynchronizeUI();
        }

        /// <summary>
        /// The indicator swaps its own colors, and this copies the result into the editor so
        /// drawing uses the swapped pair.
        /// </summary>
        private void selectedColorIndicator1_ColorsSwitched(object sender, System.EventArgs e)
        {
            this.ultraImageEditor1.DrawingForeColor = this.selectedColorIndicator1.SelectedForeColor;
            this.ultraImageEditor1.DrawingBackColor = this.selectedColorIndicator1.SelectedBackColor;
        }

        /// <summary>
        /// Raised when the editor's color picking tool chooses a color; SynchronizeUI copies the
        /// editor colors into the indicator.
        /// </summary>
        private void ultraImageEditor1_ColorSelectColorChanged(object sender, ColorSelectedEventArgs e)
        {
            this.SynchronizeUI();
        }

        /// <summary>
        /// Handles the keyboard shortcuts for the editor's tools.
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        private bool ProcessShortcutKey(Keys keyData)
        {
            // Shortcuts reuse the toolbar handler so they behave exactly like clicking the
            // matching button, including the status bar text.
            switch (keyData)
            {
                // Ctrl+Insert and Shift+Insert are accepted as alternate copy and paste keys.
                case (Keys.C | Keys.Control):
                case (Keys.Insert | Keys.Control):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.CopyTool));
                        return true;
                    }

                case (Keys.X | Keys.Control):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.CutTool));
                        return true;
                    }

                case (Keys.V | Keys.Control):
                case (Keys.Insert | Keys.Shift):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.PasteTool));
                        return true;
                    }

                case (Keys.Z | Keys.Control):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.UndoTool));
                        return true;
                    }

                case (Keys.Y | Keys.Control):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.RedoTool));
                        return true;
                    }

                // Ctrl+A calls the editor directly instead of going through a toolbar button.
                case (Keys.A | Keys.Control):
                    {
                        this.ultraImageEditor1.OffsetImage(0, 0, false);
                        return true;
                    }

                case (Keys.Control | Keys.Oemplus):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.ZoomInTool));
                        return true;
                    }

                case (Keys.Control | Keys.OemMinus):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.ZoomOutTool));
                        return true;
                    }

                case (Keys.I | Keys.Control):
                    {
                        this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.InvertColorsTool));
                        return true;
                    }

            }
            // Unhandled keys return false so the focused control still receives them.
            return false;
        }

        /// <summary>
        /// Builds one menu item for each GradientStyle name that has a non-empty localized string,
        /// so a style without a resource entry is silently left out.
        /// </summary>
        private void PopulateGradientStylesMenu(ContextMenu contextMenu, bool checkDefaultItem)
        {
            if (null == contextMenu)
                return;

            Type gradientStyleType = typeof(GradientStyle);
            string[] gradientStyleNames = Enum.GetNames(gradientStyleType);

            // GetLength(0) is the array length, so this visits every enum name once.
            for (int i = 0; i < gradientStyleNames.GetLength(0); i++)
            {
                // The Default gradient style is not offered in the menu.
                if (!gradientStyleNames[i].Equals( "Default" ))
                {
                    string resourceKey = string.Concat(GradientResourcePrefix, gradientStyleNames[i]);
                    string resourceString = SR.GetString(resourceKey);

                    if (null != resourceString && resourceString.Length > 0)
                    {
                        MenuItem menuItem = new MenuItem(resourceString);
                        contextMenu.MenuItems.Add(menuItem);
                        // The enum value is stored in MergeOrder so the click handler can recover
                        // the style without relying on item text or index.
                        menuItem.MergeOrder = (int)Enum.Parse(gradientStyleType, gradientStyleNames[i]);
                        menuItem.Click += new EventHandler(this.OnGradientStyleMenuItemClicked);

                        // Only the None style starts checked, matching the editor's initial
                        // gradient setting.
                        if (checkDefaultItem && gradientStyleNames[i].Equals("None"))
                            menuItem.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the image but keeps the modified flag and undo history.
        /// </summary>
        internal void SetImage( Image image )
        {
            this.SetImage(image, false);
        }

        /// <summary>
        /// Passing true makes the new image the unmodified baseline: closing without edits then
        /// yields a null Image, and undo cannot go back past it.
        /// </summary>
        internal void SetImage(Image image, bool resetModified)
        {
            this.ultraImageEditor1.SetImage(image);
            
            // clear the modified flag and the undo stack if desired
            if ( resetModified )
            {
                this.ultraImageEditor1.ResetModified();
                this.ultraImageEditor1.ClearUndoStack();
            }
        }

        /// <summary>
        /// Overwrites the designer tooltips with resource strings; each key follows the pattern
        /// "frmImageEditor_" plus the button name plus "_ToolTipText".
        /// </summary>
        private void AssignLocalizedStrings()
        {
            this.Text = SR.GetString("frmImageEditor_Text");
            SelectRectangle.ToolTipText = SR.GetString("frmImageEditor_SelectRectangle_ToolTipText");
            ColorSelect.ToolTipText = SR.GetString("frmImageEditor_ColorSelect_ToolTipText");
            DrawPoint.ToolTipText = SR.GetString("frmImageEditor_DrawPoint_ToolTipText");
            DrawAirbrush.ToolTipText = SR.GetString("frmImageEditor_DrawAirbrush_ToolTipText");
            Erase.ToolTipText = SR.GetString("frmImageEditor_Erase_ToolTipText");
            EraseColor.ToolTipText = SR.GetString("frmImageEditor_EraseColor_ToolTipText");
            Fill.ToolTipText = SR.GetString("frmImageEditor_Fill_ToolTipText");
            DrawLine.ToolTipText = SR.GetString("frmImageEditor_DrawLine_ToolTipText");
            DrawArc.ToolTipText = SR.GetString("frmImageEditor_DrawArc_ToolTipText");
            DrawBrush.ToolTipText = SR.GetString("frmImageEditor_DrawBrush_ToolTipText");
            DrawEllipseOutline.ToolTipText = SR.GetString("frmImageEditor_DrawEllipseOutline_ToolTipText");
            DrawFilledEllipse.ToolTipText = SR.GetString("frmImageEditor_DrawFilledEllipse_ToolTipText");
            DrawFilledEllipseWithOutline.ToolTipText = SR.GetString("frmImageEditor_DrawFilledEllipseWithOutline_ToolTipText");
            DrawRectangleOutline.ToolTipText = SR.GetString("frmImageEditor_DrawRectangleOutline_ToolTipText");
            DrawFilledRectangle.ToolTipText = SR.GetString("frmImageEditor_DrawFilledRectangle_ToolTipText");
            DrawFilledRectangleWithOutline.ToolTipText = SR.GetString("frmImageEditor_DrawFilledRectangleWithOutline_ToolTipText");
            DrawText.ToolTipText = SR.GetString("frmImageEditor_DrawText_ToolTipText");
            SmallBrush.ToolTipText = SR.GetString("frmImageEditor_SmallBrush_ToolTipText");
            MediumBrush.ToolTipText = SR.GetString("frmImageEditor_MediumBrush_ToolTipText");
            LargeBrush.ToolTipText = SR.GetString("frmImageEditor_LargeBrush_ToolTipText");
            GradientStyleTool.ToolTipText = SR.GetString("frmImageEditor_GradientStyleTool_ToolTipText");
            InvertColorsTool.ToolTipText = SR.GetString("frmImageEditor_InvertColorsTool_ToolTipText");
            CopyTool.ToolTipText = SR.GetString("frmImageEditor_CopyTool_ToolTipText");
            CutTool.ToolTipText = SR.GetString("frmImageEditor_CutTool_ToolTipText");
            PasteTool.ToolTipText = SR.GetString("frmImageEditor_PasteTool_ToolTipText");
            UndoTool.ToolTipText = SR.GetString("frmImageEditor_UndoTool_ToolTipText");
            RedoTool.ToolTipText = SR.GetString("frmImageEditor_RedoTool_ToolTipText");
            RotateLeftTool.ToolTipText = SR.GetString("frmImageEditor_RotateLeftTool_ToolTipText");
            RotateRightTool.ToolTipText = SR.GetString("frmImageEditor_RotateRightTool_ToolTipText");
            ZoomInTool.ToolTipText = SR.GetString("frmImageEditor_ZoomInTool_ToolTipText");
            ZoomOutTool.ToolTipText = SR.GetString("frmImageEditor_ZoomOutTool_ToolTipText");
            ZoomFitTool.ToolTipText = SR.GetString("frmImageEditor_ZoomFitTool_ToolTipText");
            ShowPixelGridTool.ToolTipText = SR.GetString("frmImageEditor_ShowPixelGridTool_ToolTipText");
            SetImageDimensions.ToolTipText = SR.GetString("frmImageEditor_SetImageDimensions_ToolTipText");
            ImageCapture.ToolTipText = SR.GetString( "frmImageEditor_ImageCapture_ToolTipText" );
            this.currentToolPanel.ToolTipText = SR.GetString("frmImageEditor_currentToolPanel_ToolTipText");
            this.positionPanel.ToolTipText = SR.GetString("frmImageEditor_positionPanel_ToolTipText");
            this.dimensionsPanel.ToolTipText = SR.GetString("frmImageEditor_dimensionsPanel_ToolTipText");
        }

        /// <summary>
        /// Maps a button's Tag to its status bar description, e.g. "DrawLine" becomes the key
        /// "frmImageEditor_DrawLine_Description"; a null or empty tag, or a missing resource, gives
        /// an empty string.
        /// </summary>
        private static string GetToolDescription(string text)
        {
            if (text == null || text.Length == 0)
                return string.Empty;

            StringBuilder sb = new StringBuilder(100);
            sb.Append("frmImageEditor_");
            sb.Append(text);
            sb.Append("_Description");

            string resourceString = SR.GetString(sb.ToString());

            if (resourceString != null)
                return resourceString;

            return string.Empty;
        }
        
        /// <summary>
        /// Reverse lookup from the editor's mode to its toolbar button; modes without a case here
        /// return null, and SynchronizeUI then leaves the tool description unchanged.
        /// </summary>
        private ToolBarButton GetToolFromImageEditMode(ImageEditMode imageEditMode)
        {
            switch (imageEditMode)
            {
                case ImageEditMode.ColorSelect:
                    return this.ColorSelect;

                case ImageEditMode.DrawAirbrush:
                    return this.DrawAirbrush;

                case ImageEditMode.DrawArc:
                    return this.DrawArc;

                case ImageEditMode.DrawBrush:
                    return this.DrawBrush;

                case ImageEditMode.DrawEllipseOutline:
                    return this.DrawEllipseOutline;

                case ImageEditMode.DrawFilledEllipse:
                    return this.DrawFilledEllipse;

                case ImageEditMode.DrawFilledEllipseWithOutline:
                    return this.DrawFilledEllipseWithOutline;

                case ImageEditMode.DrawFilledRectangle:
                    return this.DrawFilledRectangle;

                case ImageEditMode.DrawFilledRectangleWithOutline:
                    return this.DrawFilledRectangleWithOutline;

                case ImageEditMode.DrawLine:
                    return this.DrawLine;
                    
                case ImageEditMode.DrawPoint:
                    return this.DrawPoint;

                case ImageEditMode.DrawRectangleOutline:
                    return this.DrawRectangleOutline;

                case ImageEditMode.DrawText:
                    return this.DrawText;

                case ImageEditMode.Erase:
                    return this.Erase;

                case ImageEditMode.Fill:
                    return this.Fill;

                case ImageEditMode.SelectRectangle:
                    return this.SelectRectangle;
            }

            return null;
        }

        /// <summary>
        /// Restores the last session's window and drawing settings, using the current values or
        /// fixed defaults for any missing entry.
        /// </summary>
        private void LoadSettingsFromRegistry()
        {
            try
            {
                // CreateSubKey opens the key or creates it when absent, which is what lets
                // SaveSettingsToRegistry later open it for writing.
                RegistryKey subKey = Registry.CurrentUser.CreateSubKey(REG_KEY);
                if (subKey != null)
                {
                    this.Location = new Point(Convert.ToInt32(subKey.GetValue("DialogX", this.Location.X)), 
                        Convert.ToInt32(subKey.GetValue("DialogY", this.Location.Y)));

                    // The fallback size of 576 by 376 is used when no size was stored.
                    this.Size = new Size(Convert.ToInt32(subKey.GetValue("DialogWidth", 576)), 
                        Convert.ToInt32(subKey.GetValue("DialogHeight", 376)));

                    int defaultPenSettings = (int)ImageEditMode.DrawPoint;
                    int tool = Convert.ToInt32(subKey.GetValue("CurrentTool", defaultPenSettings));
                    // The stored integer is cast straight to ImageEditMode, as written by
                    // SaveSettingsToRegistry.
                    this.ultraImageEditor1.EditMode = (ImageEditMode)tool;

                    // Colors are stored as ARGB integers and rebuilt with FromArgb, so alpha is
                    // kept.
                    int foreColor = Convert.ToInt32(subKey.GetValue("ForeColor", Color.Black.ToArgb()));
                    int backColor = Convert.ToInt32(subKey.GetValue("BackColor", Color.White.ToArgb()));
                    // These bypass colorSelector1_ColorSelected, so the indicator is only brought
                    // in step by the SynchronizeUI call at the end.
                    this.ultraImageEditor1.DrawingForeColor = Color.FromArgb(foreColor);
                    this.ultraImageEditor1.DrawingBackColor = Color.FromArgb(backColor);

                    int brushSize = Convert.ToInt32(subKey.GetValue("BrushSize", BRUSH_SIZE_LARGE));
                    // Any stored size other than 1 or 3 falls through to the large brush; the
                    // simulated click un-pushes the other brush buttons and sets BrushSize and
                    // EraseSize.
                    switch (brushSize)
                    {
                        case BRUSH_SIZE_SMALL:
                            this.SmallBrush.Pushed = true;
                            this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.SmallBrush));
                            break;

                        case BRUSH_SIZE_MEDIUM:
                            this.MediumBrush.Pushed = true;
                            this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.MediumBrush));
                            break;

                        case BRUSH_SIZE_LARGE:
                        default:
                            this.LargeBrush.Pushed = true;
                            this.toolBar1_ButtonClick(this, new ToolBarButtonClickEventArgs(this.LargeBrush));
                            break;
                    }

                    string fontName     = Convert.ToString(subKey.GetValue("FontName", ultraImageEditor1.DrawingFont.Name));
                    float  fontSize     = Convert.ToSingle(subKey.GetValue("FontSize", ultraImageEditor1.DrawingFont.Size));
                    // The stored style uses the same bit values as FontStyle, so a direct cast
                    // restores it.
                    FontStyle fontStyle = (FontStyle)Convert.ToInt32(subKey.GetValue("FontStyle", (int)ultraImageEditor1.DrawingFont.Style));
                    try
                    {

                        // If the font cannot be created, for example an unavailable name, the
                        // inner catch keeps the existing drawing font and the rest of the load
                        // continues.
                        ultraImageEditor1.DrawingFont = new Font(fontName, fontSize, fontStyle);
                    }
                    catch
                    {}

                    // Also replaces the brush description left in the status bar by the simulated
                    // click with the description of the restored tool.
                    this.SynchronizeUI();
                }
            }
            catch
			{
				// Added try-catch for running in partial trust.
			}
        }

        /// <summary>
        /// Writes the values LoadSettingsFromRegistry reads back; if the key cannot be opened,
        /// nothing is saved.
        /// </summary>
        private void SaveSettingsToRegistry()
        {
            try
            {
                RegistryKey subKey = Registry.CurrentUser.OpenSubKey(REG_KEY, true);
                if (subKey != null)
                {
                    subKey.SetValue("DialogX", this.Location.X);
                    subKey.SetValue("DialogY", this.Location.Y);
                    subKey.SetValue("DialogWidth", this.Size.Width);
                    subKey.SetValue("DialogHeight", this.Size.Height);
                    subKey.SetValue("CurrentTool", (int)ultraImageEditor1.EditMode);
                    subKey.SetValue("ForeColor", this.ultraImageEditor1.DrawingForeColor.ToArgb());
                    subKey.SetValue("BackColor", this.ultraImageEditor1.DrawingBackColor.ToArgb());
                    // Only BrushSize is stored; EraseSize is set to the same value when it is
                    // loaded back through the brush buttons.
                    subKey.SetValue("BrushSize", this.ultraImageEditor1.BrushSize);
                    subKey.SetValue("FontName", ultraImageEditor1.DrawingFont.Name);
                    subKey.SetValue("FontSize", ultraImageEditor1.DrawingFont.Size);
                    // Bold, Italic, Underline and Strikeout map to 1, 2, 4 and 8, the same values
                    // as the FontStyle flags, e.g. bold italic is stored as 3.
                    int fontStyle = 0;
                    if ((ultraImageEditor1.DrawingFont.Style & FontStyle.Bold) == FontStyle.Bold)
                        fontStyle |= 1;
                    if ((ultraImageEditor1.DrawingFont.Style & FontStyle.Italic) == FontStyle.Italic)
                        fontStyle |= 2;
                    if ((ultraImageEditor1.DrawingFont.Style & FontStyle.Underline) == FontStyle.Underline)
                        fontStyle |= 4;
                    if ((ultraImageEditor1.DrawingFont.Style & FontStyle.Strikeout) == FontStyle.Strikeout)
                        fontStyle |= 8;
                    subKey.SetValue("FontStyle", fontStyle);
                }
            }
            catch
			{
				// Added try-catch for running in partial trust.
			}
        }

        // keep the ui elements up-to-date
        private void SynchronizeUI()
        {
            // Returns if the isSynchronizingUI bool = true, its an 
            // attempt to prevent an infinite loop where toolBar1_ButtonClick and 
            // SynchronizeUI() are continuously called after functions like 
            // colorSelector1_ColorSelected() are called.
            //
            if (this.isSynchronizingUI)
                return;

            // The finally block clears the flag even if an update throws, so later events can
            // still synchronize.
            try
            {
                this.isSynchronizingUI = true;

                // The status bar shows the description of the editor's current mode, which may
                // have changed without a toolbar click, such as after undo or a registry load.
                ToolBarButton toolBarButton = GetToolFromImageEditMode(this.ultraImageEditor1.EditMode);
                if (toolBarButton != null)
                    this.currentToolPanel.Text = GetToolDescription(toolBarButton.Tag as string);

                // The indicator always mirrors the editor's colors, which are the source of truth
                // here.
                this.selectedColorIndicator1.SelectedForeColor = this.ultraImageEditor1.DrawingForeColor;
                this.selectedColorIndicator1.SelectedBackColor = this.ultraImageEditor1.DrawingBackColor;

                Size imageSize = this.ultraImageEditor1.ImageSize;
                this.dimensionsPanel.Text = SR.GetString("frmImageEditor_dimensionsPanel_Text", imageSize.Width, imageSize.Height);
            }
            finally
            {
                this.isSynchronizingUI = false;
            }
        }

        /// <summary>
        /// Called by the text toolbar when its font choice changes; builds a new font from the
        /// toolbar's name, size and style and hands it to the editor.
        /// </summary>
        internal void TextToolbar_OnFontChanged()
        {
            // The old font is captured before the replacement so it can be disposed only after the
            // editor no longer uses it.
            Font preexistingFont = this.ultraImageEditor1.DrawingFont;

            frmTextToolbar textToolbar = this.TextToolbar;
            this.ultraImageEditor1.DrawingFont = new Font(
				textToolbar.FontName, 
				textToolbar.FontSize, 
				textToolbar.FontStyle );

            // dispose of the old font
            preexistingFont.Dispose();
        }

        /// <summary>
        /// The resulting image
        /// </summary>
        public System.Drawing.Image Image 
        {
            // Null when the form was closed without a kept edit; otherwise a fresh image from the
            // editor on every read.
            get 
            {
                if (this.canceled)
                    return null;

                return this.ultraImageEditor1.GetImage();
            }
        }

        /// <summary>
        /// Lazily creates the text toolbar with this form as owner and the editor's current font,
        /// recreating it when the previous instance has been disposed.
        /// </summary>
        private frmTextToolbar TextToolbar
        {
            get
            {
                // The text toolbar form may be disposed if the user clicks on the Unpin button.
                if (this.textToolbarForm != null && this.textToolbarForm.IsDisposed)
                    this.textToolbarForm = null;

                // Reached both on first use and after a disposed instance was cleared above.
                if (this.textToolbarForm == null)
                    this.textToolbarForm = new frmTextToolbar(this, this.ultraImageEditor1.DrawingFont);

                return this.textToolbarForm;
            }
        }
    }
}
