// Written from their callers: the small dialogs the customize dialog and the
// design time tool menus open (add a command to a menu/toolbar, insert an existing tool, edit a
// tool's image, edit the option sets, pick an option set, show all the items of a list tool).

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region DialogLayout

	// Builds the OK/Cancel buttons the dialogs share.
	internal static class DialogLayout
	{
		/// <summary>
		/// Places OK and Cancel, each 75x23, in the bottom right corner using the form's client
		/// size at the time of the call, so InitDialog must set that size first. For a 420x300
		/// client area, OK lands at (250, 267) and Cancel at (335, 267): 10 pixels apart and 10
		/// from the right edge. The bottom right anchor keeps them there if the form resizes.
		/// </summary>
		internal static void AddOkCancel( Form form, out Button ok, out Button cancel )
		{
			ok = new Button();
			ok.Text = SR.GetString( "OK" );
			ok.DialogResult = DialogResult.OK;
			ok.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			ok.SetBounds( form.ClientSize.Width - 170, form.ClientSize.Height - 33, 75, 23 );

			cancel = new Button();
			cancel.Text = SR.GetString( "Cancel" );
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancel.SetBounds( form.ClientSize.Width - 85, form.ClientSize.Height - 33, 75, 23 );

			form.Controls.Add( ok );
			form.Controls.Add( cancel );
			// Enter clicks OK and Escape clicks Cancel. With the DialogResult values set above,
			// either click closes a modal dialog with that result unless a caller resets it.
			form.AcceptButton = ok;
			form.CancelButton = cancel;
		}

		/// <summary>
		/// Sets up a fixed, centred dialog frame that doesn't show in the taskbar. Callers run this
		/// before adding controls that are positioned from ClientSize.
		/// </summary>
		internal static void InitDialog( Form form, string caption, Size clientSize )
		{
			form.Text = caption;
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
			form.ClientSize = clientSize;
		}
	}

	#endregion // DialogLayout

	#region CustomizeDialogAddCommand

	/// <summary>
	/// Picks a command (a root tool of the toolbars manager) by category, to add to a menu or toolbar.
	/// </summary>
	public class CustomizeDialogAddCommand : AppStyledDialogBase
	{
		private UltraToolbarsManager toolbarsManager;
		private ListBox lstCategories;
		private ListBox lstCommands;
		private Button cmdOK;

		/// <summary>
		/// Builds two linked lists: picking a category fills the commands list with that category's
		/// tools, and picking a command enables OK. The OK button is created before LoadCategories
		/// runs, because selecting the first category fires OnCategoryChanged, which touches cmdOK.
		/// </summary>
		internal CustomizeDialogAddCommand( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			DialogLayout.InitDialog( this, SR.GetString( "CustomizeDlg_AddCommandTitle" ), new Size( 420, 300 ) );

			Label lblCategories = new Label();
			lblCategories.Text = SR.GetString( "CustomizeDlg_Categories" );
			lblCategories.SetBounds( 10, 8, 190, 16 );

			Label lblCommands = new Label();
			lblCommands.Text = SR.GetString( "CustomizeDlg_Commands" );
			lblCommands.SetBounds( 210, 8, 200, 16 );

			this.lstCategories = new ListBox();
			this.lstCategories.SetBounds( 10, 26, 190, 224 );
			this.lstCategories.SelectedIndexChanged += new EventHandler( this.OnCategoryChanged );

			this.lstCommands = new ListBox();
			this.lstCommands.SetBounds( 210, 26, 200, 224 );
			this.lstCommands.DisplayMember = "Text";
			this.lstCommands.SelectedIndexChanged += new EventHandler( this.OnCommandChanged );
			this.lstCommands.DoubleClick += new EventHandler( this.OnCommandDoubleClick );

			this.Controls.Add( lblCategories );
			this.Controls.Add( lblCommands );
			this.Controls.Add( this.lstCategories );
			this.Controls.Add( this.lstCommands );

			Button cancel;
			DialogLayout.AddOkCancel( this, out this.cmdOK, out cancel );

			this.LoadCategories();
		}

		/// <summary>
		/// The command picked, or null.
		/// </summary>
		internal ToolBase SelectedTool
		{
			get
			{
				// This is null when no command is selected, including right after a category
				// change clears the list.
				ToolItem item = this.lstCommands.SelectedItem as ToolItem;
				return null != item ? item.Tool : null;
			}
		}

		/// <summary>
		/// Styles the dialog like the dialog that opens it.
		/// </summary>
		internal void SetApplicationStylingProperties( string styleLibraryName, string styleSetName, bool useAppStyling )
		{
			this.StyleLibraryName = styleLibraryName;
			this.StyleSetName = styleSetName;
			this.UseAppStyling = useAppStyling;
		}

		/// <summary>
		/// Tools with a null or empty category are grouped under one shared literal, so both lists
		/// agree on where they fall.
		/// </summary>
		private static string GetCategory( ToolBase tool )
		{
			string category = tool.SharedProps.Category;
			return string.IsNullOrEmpty( category ) ? SR.GetString( "CustomizeEmptyCategoryLiteral" ) : category;
		}

		private void LoadCategories()
		{
			List<string> categories = new List<string>();

			// Collects each distinct category once. The check is exact, so names that differ only
			// in case stay separate entries even though the sort below ignores case.
			foreach ( ToolBase tool in this.toolbarsManager.Tools )
			{
				string category = GetCategory( tool );

				if ( !categories.Contains( category ) )
					categories.Add( category );
			}

			categories.Sort( StringComparer.CurrentCultureIgnoreCase );

			foreach ( string category in categories )
				this.lstCategories.Items.Add( category );

			// Selecting the first category fires OnCategoryChanged, which fills the commands list.
			// With no tools, both lists stay empty.
			if ( this.lstCategories.Items.Count > 0 )
				this.lstCategories.SelectedIndex = 0;

			// OK stays disabled until a command is picked, whatever the selection events did.
			this.cmdOK.Enabled = false;
		}

		private void OnCategoryChanged( object sender, EventArgs e )
		{
			// Rebuilds the commands list from scratch. Matching uses the same GetCategory mapping
			// as LoadCategories, so uncategorized tools appear under the literal entry.
			this.lstCommands.Items.Clear();

			string category = this.lstCategories.SelectedItem as string;

			if ( null != category )
			{
				foreach ( ToolBase tool in this.toolbarsManager.Tools )
				{
					if ( GetCategory( tool ) == category )
						this.lstCommands.Items.Add( new ToolItem( tool ) );
				}
			}

			// Clearing the list drops any selected command, so OK stays disabled until the user
			// picks one again.
			this.cmdOK.Enabled = false;
		}

		private void OnCommandChanged( object sender, EventArgs e )
		{
			this.cmdOK.Enabled = null != this.SelectedTool;
		}

		private void OnCommandDoubleClick( object sender, EventArgs e )
		{
			// A double click accepts the selected command the way OK does, and does nothing when
			// no command is selected.
			if ( null != this.SelectedTool )
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}

	// A list entry for a tool, shown by its customizer caption, caption or key.
	internal sealed class ToolItem
	{
		private ToolBase tool;

		internal ToolItem( ToolBase tool )
		{
			this.tool = tool;
		}

		internal ToolBase Tool
		{
			get { return this.tool; }
		}

		public string Text
		{
			get
			{
				// Falls back from customizer caption to caption to key, taking the first one that
				// is neither null nor empty.
				string text = this.tool.SharedProps.CustomizerCaption;

				if ( string.IsNullOrEmpty( text ) )
					text = this.tool.SharedProps.Caption;

				if ( string.IsNullOrEmpty( text ) )
					text = this.tool.Key;

				return text.Replace( "&&", "\u0001" ).Replace( "&", string.Empty ).Replace( "\u0001", "&" );
			}
		}

		/// <summary>
		/// Returning Text lets the lists show the same string whether they use DisplayMember or
		/// ToString.
		/// </summary>
		public override string ToString()
		{
			return this.Text;
		}
	}

	#endregion // CustomizeDialogAddCommand

	#region CustomizeDialogExistingTool

	/// <summary>
	/// Inserts an instance of an existing tool where the new tool place holder was clicked.
	/// </summary>
	internal class CustomizeDialogExistingTool : Form
	{
		private IToolbarCustomizer customizer;
		private ToolBase sourceTool;
		private ListBox lstTools;
		private Button cmdOK;

		/// <summary>
		/// Lists every tool of the source tool's toolbars manager. When the tool has no manager,
		/// the list is empty and OK stays disabled.
		/// </summary>
		internal CustomizeDialogExistingTool( IToolbarCustomizer customizer, ToolBase sourceTool )
		{
			this.customizer = customizer;
			this.sourceTool = sourceTool;

			DialogLayout.InitDialog( this, SR.GetString( "CustomizeDlg_ExistingToolTitle" ), new Size( 300, 320 ) );

			this.lstTools = new ListBox();
			this.lstTools.SetBounds( 10, 10, 280, 264 );
			this.lstTools.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.lstTools.DisplayMember = "Text";
			this.lstTools.SelectedIndexChanged += new EventHandler( this.OnSelectionChanged );
			this.lstTools.DoubleClick += new EventHandler( this.OnToolDoubleClick );
			this.Controls.Add( this.lstTools );

			Button cancel;
			DialogLayout.AddOkCancel( this, out this.cmdOK, out cancel );
			// OK no longer closes the dialog by itself; OnOK decides, so a failed insert can keep
			// the dialog open.
			this.cmdOK.DialogResult = DialogResult.None;
			this.cmdOK.Click += new EventHandler( this.OnOK );
			this.cmdOK.Enabled = false;

			UltraToolbarsManager manager = sourceTool.ToolbarsManager;

			if ( null != manager )
			{
				foreach ( ToolBase tool in manager.Tools )
					this.lstTools.Items.Add( new ToolItem( tool ) );
			}
		}

		private void OnSelectionChanged( object sender, EventArgs e )
		{
			this.cmdOK.Enabled = null != this.lstTools.SelectedItem;
		}

		/// <summary>
		/// A double click goes through the same path as OK, which ignores it when nothing is
		/// selected.
		/// </summary>
		private void OnToolDoubleClick( object sender, EventArgs e )
		{
			this.OnOK( sender, e );
		}

		private void OnOK( object sender, EventArgs e )
		{
			ToolItem item = this.lstTools.SelectedItem as ToolItem;

			if ( null == item )
				return;

			try
			{
				// The customizer inserts the tool where its new tool place holder is.
				this.customizer.OnNewToolAdded( item.Tool );
			}
			catch ( Exception ex )
			{
				// A failure shows the exception message under the dialog's caption and keeps the
				// dialog open, so the user can pick another tool or cancel.
				MessageBox.Show( this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				return;
			}

			// Reached only after the customizer accepted the tool without throwing.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}

	#endregion // CustomizeDialogExistingTool

	#region CustomizeDialogImageEditor

	/// <summary>
	/// Edits a tool's image pixel by pixel: the left button paints with the chosen color, the right
	/// button makes the pixel transparent.
	/// </summary>
	public class CustomizeDialogImageEditor : AppStyledDialogBase
	{
		/// <summary>
		/// Upper limit, in screen pixels, for one cell of the editing grid. GetPixelSize shrinks it
		/// so large images still fit.
		/// </summary>
		private const int PixelSize = 12;

		/// <summary>
		/// Sixteen colors, drawn as swatches four to a row when the palette is shown.
		/// </summary>
		private static readonly Color[] Palette = new Color[]
		{
			Color.Black, Color.Gray, Color.Maroon, Color.Olive, Color.Green, Color.Teal, Color.Navy, Color.Purple,
			Color.White, Color.Silver, Color.Red, Color.Yellow, Color.Lime, Color.Cyan, Color.Blue, Color.Magenta
		};

		private Bitmap bitmap;
		private Size maximumImageSize = new Size( 32, 32 );
		private ToolbarStyle toolbarStyle = ToolbarStyle.Default;
		private Color currentColor = Color.Black;
		/// <summary>
		/// isModified is what callers read. edited records any change made while the dialog is open
		/// and is copied over only on OK, so Cancel leaves IsModified false.
		/// </summary>
		private bool isModified;
		private bool edited;
		private Panel canvas;
		private Panel currentColorPanel;

		/// <summary>
		/// Edits a copy of the image.
		/// </summary>
		public CustomizeDialogImageEditor( Image image, bool showPalette ) : this( new Bitmap( image ), showPalette )
		{
		}

		/// <summary>
		/// Edits a new transparent image of the size.
		/// </summary>
		public CustomizeDialogImageEditor( Size imageSize, bool showPalette ) : this( new Bitmap( Math.Max( 1, imageSize.Width ), Math.Max( 1, imageSize.Height ), PixelFormat.Format32bppArgb ), showPalette )
		{
		}

		/// <summary>
		/// Both public constructors end here with their own bitmap, which the dialog holds and may
		/// replace when the maximum size cuts it. Mouse down and mouse move share one handler, so
		/// dragging with a button held paints every cell passed over.
		/// </summary>
		private CustomizeDialogImageEditor( Bitmap bitmap, bool showPalette )
		{
			this.bitmap = bitmap;

			DialogLayout.InitDialog( this, SR.GetString( "CustomizeImg_Title" ), new Size( 440, 340 ) );

			this.canvas = new Panel();
			this.canvas.BorderStyle = BorderStyle.FixedSingle;
			this.canvas.SetBounds( 10, 10, 290, 290 );
			this.canvas.BackColor = SystemColors.Window;
			this.canvas.Paint += new PaintEventHandler( this.OnCanvasPaint );
			this.canvas.MouseDown += new MouseEventHandler( this.OnCanvasMouse );
			this.canvas.MouseMove += new MouseEventHandler( this.OnCanvasMouse );
			this.Controls.Add( this.canvas );

			this.currentColorPanel = new Panel();
			this.currentColorPanel.BorderStyle = BorderStyle.FixedSingle;
			this.currentColorPanel.SetBounds( 310, 10, 120, 20 );
			this.currentColorPanel.BackColor = this.currentColor;
			this.Controls.Add( this.currentColorPanel );

			if ( showPalette )
			{
				for ( int i = 0; i < Palette.Length; i++ )
				{
					Panel swatch = new Panel();
					swatch.BorderStyle = BorderStyle.FixedSingle;
					swatch.BackColor = Palette[i];
					// Swatch i goes to column i % 4 and row i / 4. Silver, i = 9, sits at column
					// 1, row 2, at (340, 100). The last row ends at y = 156, above the Clear
					// button at 170.
					swatch.SetBounds( 310 + ( i % 4 ) * 30, 40 + ( i / 4 ) * 30, 26, 26 );
					swatch.Click += new EventHandler( this.OnSwatchClick );
					this.Controls.Add( swatch );
				}
			}

			Button clear = new Button();
			clear.Text = SR.GetString( "CustomizeImg_Clear" );
			clear.SetBounds( 310, 170, 120, 23 );
			clear.Click += new EventHandler( this.OnClearClick );
			this.Controls.Add( clear );

			Button ok, cancel;
			DialogLayout.AddOkCancel( this, out ok, out cancel );
			// The dialog result still comes from the button itself; this handler only records
			// whether the image changed.
			ok.Click += new EventHandler( this.OnOKClick );
		}

		/// <summary>
		/// The largest image the editor makes (a larger image is cut to it).
		/// </summary>
		public Size MaximumImageSize
		{
			get { return this.maximumImageSize; }
			set
			{
				// The size is stored in every case, but only a size with both sides positive cuts
				// the bitmap.
				this.maximumImageSize = value;

				if ( value.Width > 0 && value.Height > 0 &&
					( this.bitmap.Width > value.Width || this.bitmap.Height > value.Height ) )
				{
					// Keeps the top left part. A 48x20 image under a 32x32 maximum becomes 32x20,
					// and a side already within bounds keeps its length.
					Bitmap cut = new Bitmap( Math.Min( value.Width, this.bitmap.Width ), Math.Min( value.Height, this.bitmap.Height ), PixelFormat.Format32bppArgb );

					using ( Graphics g = Graphics.FromImage( cut ) )
						g.DrawImageUnscaled( this.bitmap, 0, 0 );

					// The old bitmap is disposed once it is copied, so an Image reference taken
					// before this setter ran no longer holds a usable bitmap.
					this.bitmap.Dispose();
					this.bitmap = cut;
					this.canvas.Invalidate();
				}
			}
		}

		/// <summary>
		/// The style of the toolbars; the canvas is painted in its menu color.
		/// </summary>
		public ToolbarStyle ToolbarStyle
		{
			get { return this.toolbarStyle; }
			set
			{
				this.toolbarStyle = value;
				// Only Office2000 gets the control color; every other style paints the canvas in
				// the window color.
				this.canvas.BackColor = value == ToolbarStyle.Office2000 ? SystemColors.Control : SystemColors.Window;
			}
		}

		/// <summary>
		/// True when the image was changed and the dialog closed with OK.
		/// </summary>
		public bool IsModified
		{
			get { return this.isModified; }
		}

		/// <summary>
		/// The edited image.
		/// </summary>
		public Image Image
		{
			get { return this.bitmap; }
		}

		private int GetPixelSize()
		{
			// Finds the largest whole cell size that fits the image in the canvas client area,
			// leaving one pixel for the right and bottom grid lines. With a client area of
			// 288x288, a 32x32 image gives 287 / 32 = 8, and a 16x16 image gives 17, which is
			// capped to 12 below.
			int fit = Math.Min( ( this.canvas.ClientSize.Width - 1 ) / this.bitmap.Width, ( this.canvas.ClientSize.Height - 1 ) / this.bitmap.Height );
			// The result is never below 1, so OnCanvasMouse never divides by zero.
			return Math.Max( 1, Math.Min( PixelSize, fit ) );
		}

		private Rectangle GetPixelRect( int x, int y )
		{
			int pixelSize = this.GetPixelSize();
			// Returns the cell for image pixel (x, y) in canvas coordinates. Painting, hit testing
			// and invalidation all use this same mapping.
			return new Rectangle( x * pixelSize, y * pixelSize, pixelSize, pixelSize );
		}

		private void OnCanvasPaint( object sender, PaintEventArgs e )
		{
			using ( Pen gridPen = new Pen( SystemColors.ControlLight ) )
			{
				for ( int x = 0; x < this.bitmap.Width; x++ )
				{
					for ( int y = 0; y < this.bitmap.Height; y++ )
					{
						Rectangle rect = this.GetPixelRect( x, y );
						Color color = this.bitmap.GetPixel( x, y );

						// Fully transparent pixels leave the canvas background showing; partly
						// transparent ones are blended over it.
						if ( color.A > 0 )
						{
							using ( SolidBrush brush = new SolidBrush( color ) )
								e.Graphics.FillRectangle( brush, rect );
						}

						// The grid line is drawn over every cell, transparent ones included, so
						// the image bounds stay visible.
						e.Graphics.DrawRectangle( gridPen, rect );
					}
				}
			}
		}

		private void OnCanvasMouse( object sender, MouseEventArgs e )
		{
			// Mouse moves with no button held stop here, as do middle and extra buttons.
			if ( e.Button != MouseButtons.Left && e.Button != MouseButtons.Right )
				return;

			// Maps the mouse point to an image pixel using the same cell size as painting. With
			// 8-pixel cells, a point at (20, 35) hits pixel (2, 4).
			int x = e.X / this.GetPixelSize();
			int y = e.Y / this.GetPixelSize();

			// Points on the canvas past the last row or column of cells are ignored.
			if ( x < 0 || y < 0 || x >= this.bitmap.Width || y >= this.bitmap.Height )
				return;

			// The left button paints the current color; the right button clears the pixel to
			// transparent.
			Color color = e.Button == MouseButtons.Left ? this.currentColor : Color.Transparent;

			// A pixel that already has the color is left alone, so repeated mouse moves over one
			// cell don't mark the image as edited or repaint it.
			if ( this.bitmap.GetPixel( x, y ).ToArgb() == color.ToArgb() )
				return;

			this.bitmap.SetPixel( x, y, color );
			this.edited = true;
			// Only the changed cell is repainted.
			this.canvas.Invalidate( this.GetPixelRect( x, y ) );
		}

		private void OnSwatchClick( object sender, EventArgs e )
		{
			// The swatch's own back color is the chosen color, so the palette array is read only
			// while building the swatches.
			this.currentColor = ( (Control)sender ).BackColor;
			this.currentColorPanel.BackColor = this.currentColor;
		}

		private void OnClearClick( object sender, EventArgs e )
		{
			// Clearing counts as an edit even when the image was already empty.
			using ( Graphics g = Graphics.FromImage( this.bitmap ) )
				g.Clear( Color.Transparent );

			this.edited = true;
			this.canvas.Invalidate();
		}

		private void OnOKClick( object sender, EventArgs e )
		{
			// Runs before the OK button's dialog result closes the form, so IsModified reflects
			// every change made up to that click.
			this.isModified = this.edited;
		}
	}

	#endregion // CustomizeDialogImageEditor

	#region MoreItemsDialog

	/// <summary>
	/// Shows all the items of a list tool that has more than it shows on its menu; the item picked
	/// is selected as if picked from the menu.
	/// </summary>
	public class MoreItemsDialog : Form
	{
		private ListTool listTool;
		private ListBox lstItems;

		/// <summary>
		/// Creates the dialog for the list tool.
		/// </summary>
		public MoreItemsDialog( ListTool listTool )
		{
			this.listTool = listTool;

			DialogLayout.InitDialog( this, SR.GetString( "MoreItemsDialog_Title" ), new Size( 300, 300 ) );

			this.lstItems = new ListBox();
			this.lstItems.SetBounds( 10, 10, 280, 244 );
			this.lstItems.DoubleClick += new EventHandler( this.OnItemDoubleClick );
			this.Controls.Add( this.lstItems );

			// List index i holds item i of ListToolItems, because items are added in collection
			// order. OnOKClick relies on this to pass the list index back to the tool.
			foreach ( ListToolItem item in listTool.ListToolItems )
				this.lstItems.Items.Add( item.Text );

			// The tool's current item is preselected only when its index exists in the list;
			// otherwise nothing is selected.
			if ( listTool.SelectedItemIndex >= 0 && listTool.SelectedItemIndex < this.lstItems.Items.Count )
				this.lstItems.SelectedIndex = listTool.SelectedItemIndex;

			Button ok, cancel;
			DialogLayout.AddOkCancel( this, out ok, out cancel );
			// The OK button's own DialogResult closes the dialog after this handler runs. Cancel
			// applies nothing.
			ok.Click += new EventHandler( this.OnOKClick );
		}

		private void OnItemDoubleClick( object sender, EventArgs e )
		{
			// Ignores a double click when nothing is selected.
			if ( this.lstItems.SelectedIndex < 0 )
				return;

			// Applies the item first, then closes with OK, as if OK had been clicked.
			this.OnOKClick( sender, e );
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void OnOKClick( object sender, EventArgs e )
		{
			// OK with no selection closes the dialog without acting on any item.
			if ( this.lstItems.SelectedIndex >= 0 )
				this.listTool.DoDefaultActionForItem( this.lstItems.SelectedIndex );
		}
	}

	#endregion // MoreItemsDialog
}

namespace Infragistics.Win.UltraWinToolbars.Design
{
	#region OptionSetsCollectionTypeEditorForm

	/// <summary>
	/// Edits the option sets of a toolbars manager: adds, removes and sets AllowAllUp.
	/// </summary>
	internal class OptionSetsCollectionTypeEditorForm : Form
	{
		private OptionSetsCollection optionSets;
		private ListBox lstOptionSets;
		private TextBox txtKey;
		private CheckBox chkAllowAllUp;
		private Button cmdAdd;
		private Button cmdRemove;

		/// <summary>
		/// Every change is written to the collection as it is made. The only button closes the
		/// dialog, and nothing is rolled back.
		/// </summary>
		internal OptionSetsCollectionTypeEditorForm( OptionSetsCollection optionSets )
		{
			this.optionSets = optionSets;

			DialogLayout.InitDialog( this, SR.GetString( "OptionSetsEditor_Title" ), new Size( 360, 280 ) );

			this.lstOptionSets = new ListBox();
			this.lstOptionSets.SetBounds( 10, 10, 200, 224 );
			this.lstOptionSets.SelectedIndexChanged += new EventHandler( this.OnSelectionChanged );

			Label lblKey = new Label();
			lblKey.Text = SR.GetString( "OptionSetsEditor_Key" );
			lblKey.SetBounds( 220, 10, 130, 16 );

			this.txtKey = new TextBox();
			this.txtKey.SetBounds( 220, 28, 130, 20 );
			this.txtKey.TextChanged += new EventHandler( this.OnKeyChanged );

			this.cmdAdd = new Button();
			this.cmdAdd.Text = SR.GetString( "OptionSetsEditor_Add" );
			this.cmdAdd.SetBounds( 220, 54, 130, 23 );
			this.cmdAdd.Click += new EventHandler( this.OnAddClick );

			this.cmdRemove = new Button();
			this.cmdRemove.Text = SR.GetString( "OptionSetsEditor_Remove" );
			this.cmdRemove.SetBounds( 220, 84, 130, 23 );
			this.cmdRemove.Click += new EventHandler( this.OnRemoveClick );

			this.chkAllowAllUp = new CheckBox();
			this.chkAllowAllUp.Text = SR.GetString( "OptionSetsEditor_AllowAllUp" );
			this.chkAllowAllUp.SetBounds( 220, 118, 130, 20 );
			this.chkAllowAllUp.CheckedChanged += new EventHandler( this.OnAllowAllUpChanged );

			Button close = new Button();
			close.Text = SR.GetString( "OK" );
			close.DialogResult = DialogResult.OK;
			close.SetBounds( 275, 247, 75, 23 );

			this.Controls.AddRange( new Control[] { this.lstOptionSets, lblKey, this.txtKey, this.cmdAdd, this.cmdRemove, this.chkAllowAllUp, close } );
			this.AcceptButton = close;

			this.LoadOptionSets();
		}

		private OptionSet SelectedOptionSet
		{
			get
			{
				int index = this.lstOptionSets.SelectedIndex;
				// Relies on the list mirroring the collection's order, which LoadOptionSets keeps
				// by rebuilding the list after each add and remove.
				return index >= 0 && index < this.optionSets.Count ? this.optionSets[index] : null;
			}
		}

		/// <summary>
		/// Rebuilds the list from the collection and refreshes the button states. The rebuild
		/// leaves nothing selected, so Remove and the check box stay disabled until the user picks
		/// a set.
		/// </summary>
		private void LoadOptionSets()
		{
			this.lstOptionSets.Items.Clear();

			foreach ( OptionSet optionSet in this.optionSets )
				this.lstOptionSets.Items.Add( optionSet.Key );

			this.OnSelectionChanged( this, EventArgs.Empty );
			// Rechecked because the collection changed: after a remove, the typed key may no
			// longer exist, so Add becomes available again.
			this.OnKeyChanged( this, EventArgs.Empty );
		}

		private void OnSelectionChanged( object sender, EventArgs e )
		{
			OptionSet selected = this.SelectedOptionSet;

			this.cmdRemove.Enabled = null != selected;
			this.chkAllowAllUp.Enabled = null != selected;
			// Setting Checked here fires OnAllowAllUpChanged, whose comparison keeps this display
			// update from writing back to the option set.
			this.chkAllowAllUp.Checked = null != selected && selected.AllowAllUp;
		}

		private void OnKeyChanged( object sender, EventArgs e )
		{
			string key = this.txtKey.Text.Trim();
			// Add is enabled only for a key that isn't blank after trimming and isn't already in
			// the collection.
			this.cmdAdd.Enabled = key.Length > 0 && !this.optionSets.Exists( key );
		}

		private void OnAddClick( object sender, EventArgs e )
		{
			string key = this.txtKey.Text.Trim();

			try
			{
				// The new set takes AllowAllUp from the check box as it stands. That shows the
				// selected set's value, or unchecked when no set is selected.
				this.optionSets.Add( this.chkAllowAllUp.Checked, key );
			}
			catch ( Exception ex )
			{
				MessageBox.Show( this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				// On failure the typed key is kept so the user can correct it.
				return;
			}

			// Clearing the key fires OnKeyChanged, which disables Add again.
			this.txtKey.Text = string.Empty;
			this.LoadOptionSets();
			// Selects the last entry of the rebuilt list.
			this.lstOptionSets.SelectedIndex = this.lstOptionSets.Items.Count - 1;
		}

		private void OnRemoveClick( object sender, EventArgs e )
		{
			OptionSet selected = this.SelectedOptionSet;

			if ( null == selected )
				return;

			// After removal, the rebuilt list has no selection.
			this.optionSets.Remove( selected );
			this.LoadOptionSets();
		}

		private void OnAllowAllUpChanged( object sender, EventArgs e )
		{
			OptionSet selected = this.SelectedOptionSet;

			// Writes only when the user actually changes the value, not when OnSelectionChanged
			// displays the selected set's value.
			if ( null != selected && selected.AllowAllUp != this.chkAllowAllUp.Checked )
				selected.AllowAllUp = this.chkAllowAllUp.Checked;
		}
	}

	#endregion // OptionSetsCollectionTypeEditorForm

	#region OptionSetTypeEditor

	/// <summary>
	/// Picks the option set of a state button tool from the option sets of its toolbars manager.
	/// </summary>
	public sealed class OptionSetTypeEditor : UITypeEditor
	{
		/// <summary>
		/// The option sets drop down.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Shows the manager's option sets (and none) and returns the one picked.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			// Without a context or provider, the value comes back unchanged. The same happens
			// below when the instance isn't a state button tool with a manager, or when no editor
			// service is available.
			if ( null == context || null == provider )
				return value;

			StateButtonTool tool = context.Instance as StateButtonTool;
			UltraToolbarsManager manager = null != tool ? tool.ToolbarsManager : null;
			IWindowsFormsEditorService editorService = provider.GetService( typeof( IWindowsFormsEditorService ) ) as IWindowsFormsEditorService;

			if ( null == manager || null == editorService )
				return value;

			ListBox list = new ListBox();
			list.BorderStyle = BorderStyle.None;
			// Entry 0 stands for no option set, and entry i + 1 is the manager's option set i. For
			// option sets A and B with B as the current value, entry 2 starts selected.
			list.Items.Add( SR.GetString( "None" ) );

			foreach ( OptionSet optionSet in manager.OptionSets )
			{
				int index = list.Items.Add( optionSet.Key );

				if ( optionSet == value )
					list.SelectedIndex = index;
			}

			// A null value, or one that isn't among the manager's option sets, starts with None
			// selected.
			if ( list.SelectedIndex < 0 )
				list.SelectedIndex = 0;

			// A click on an entry closes the drop down; DropDownControl blocks until then.
			list.Click += delegate { editorService.CloseDropDown(); };
			editorService.DropDownControl( list );

			if ( list.SelectedIndex == 0 )
				return null;

			// Maps the picked entry back through the offset of one, so entry 2 returns
			// OptionSets[1].
			return manager.OptionSets[list.SelectedIndex - 1];
		}
	}

	#endregion // OptionSetTypeEditor
}
