/*
 * Shows an object's nested property values as a tree on the left and the selected node's value in
 * a property grid on the right. InitializeControl hands the root to InitializeProperties, which
 * calls AddPropertiesToTree recursively through type converters; selecting a node then loads its
 * Tag into the grid. The "modified only" toggle wraps objects in DirtyObjectTypeDescriptorAdapter
 * so that only serializable, non-default properties are shown, then rebuilds the tree and
 * reselects the previous node path by its text. Layout settings are read from the current user's
 * registry at construction and written back on SaveState. Grid edits mark the page dirty, and
 * ApplyChanges clears that state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Globalization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Summary description for UltraObjectPropertiesPage.
	/// </summary>
	[ToolboxItem(false), System.Runtime.InteropServices.ComVisible(false)]
	public class UltraObjectPropertiesPage : Infragistics.Shared.UltraPropertyPageBase
	{

		#region Private Variables

		///<summary>Registry key for accessing custom properties page settings.</summary>
		private const string REG_KEY = "Software\\Infragistics\\Shared\\CustomPropertyPage";

		#endregion Private Variables

		#region Infrastructure
		/// <summary>
		/// InitializeComponent must run first because it creates the controls whose designer texts
		/// are then replaced by localized strings. Registry settings are applied last so they
		/// override the designer defaults.
		/// </summary>
		public UltraObjectPropertiesPage() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.menuItemReset.Text = SR.GetString("CustomPropertiesPageMenuReset");
			this.menuItemShowDescription.Text = SR.GetString("CustomPropertiesPageMenuShowDescription");
			this.menuItemShowToolBar.Text = SR.GetString("CustomPropertiesPageMenuShowToolBar");
			this.toolBarButtonObject.Text = SR.GetString("CustomPropertiesPageToolBarObject");
			this.toolBarButtonRefresh.Text = SR.GetString("CustomPropertiesPageToolBarRefresh");
			this.labelObjects.Text = SR.GetString("CustomPropertiesPageLabelObjects");
            this.toolBarButtonDirty.Text = SR.GetString("CustomPropertiesPageToolBarModifiedOnly");
			// The button size resource is used only when it exists and is a Size; otherwise the
			// toolbar keeps its own size.
			object val = Infragistics.Shared.SR.GetObject("CustomPropertiesPageToolbarButtonSize");
			if (val != null && val is Size)
			{
				this.toolBarMain.ButtonSize = (Size)val;
			}

			ApplySettingsFromRegistry();
		}

		/// <summary>
		/// Chains to the parameterless constructor so every control exists before InitializeControl
		/// builds the tree.
		/// </summary>
		public UltraObjectPropertiesPage(object obj) : this()
		{
			InitializeControl(obj);
		}
		#endregion Infrastructure

		#region Dispose

		/// <summary>
		/// Clears the grid's selection and context menu and detaches handlers before disposing the
		/// menu items. Each field is set to null so that a repeated call skips it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing )
			{
				if (this.propertyGridObject != null)
				{
					// Clearing both selection properties drops the grid's references to the
					// inspected objects.
					this.propertyGridObject.SelectedObject = null;
					this.propertyGridObject.SelectedObjects = null;
					this.propertyGridObject.ContextMenu = null;
					this.propertyGridObject.PropertyValueChanged -= new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);
				}

				if( this.menuItemReset != null )
				{
					this.menuItemReset.Click -= new System.EventHandler(this.menuItemReset_Click);
					this.menuItemReset.Dispose();
					this.menuItemReset = null;
				}

				if (this.menuItemSeparator != null)
				{
					this.menuItemSeparator.Dispose();
					this.menuItemSeparator = null;
				}

				if( this.menuItemShowToolBar != null )
				{
					this.menuItemShowToolBar.Click -= new System.EventHandler(this.menuItemShowToolBar_Click);
					this.menuItemShowToolBar.Dispose();
					this.menuItemShowToolBar = null;
				}

				if( this.menuItemShowDescription != null )
				{
					this.menuItemShowDescription.Click -= new System.EventHandler(this.menuItemShowDescription_Click);
					this.menuItemShowDescription.Dispose();
					this.menuItemShowDescription = null;
				}

				if( this.PropertyGridContextMenu != null )
				{
					this.PropertyGridContextMenu.Dispose();
					this.PropertyGridContextMenu.Popup -= new System.EventHandler(this.PropertyGridContextMenu_Popup);
					this.PropertyGridContextMenu = null;
				}

				if(components != null)
					components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Component Designer generated code

		#region Initialization

		/// <summary>
		/// Docking follows z-order: the grid is added first and so docks last, filling whatever
		/// space the toolbar, the left panel and the splitter leave.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UltraObjectPropertiesPage));
			this.PropertyGridContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemReset = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemShowToolBar = new System.Windows.Forms.MenuItem();
			this.menuItemShowDescription = new System.Windows.Forms.MenuItem();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolBarButtonObject = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDirty = new System.Windows.Forms.ToolBarButton();
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.panelObjects = new System.Windows.Forms.Panel();
			this.treeViewObjects = new System.Windows.Forms.TreeView();
			this.panelObjectsTitle = new System.Windows.Forms.Panel();
			this.buttonCloseObjects = new UltraObjectPropertiesPage.CloseButton();
			this.labelObjects = new System.Windows.Forms.Label();
			this.splitterVert = new System.Windows.Forms.Splitter();
			this.propertyGridObject = new UltraPropPagePropertyGrid();
			this.panelObjects.SuspendLayout();
			this.panelObjectsTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// PropertyGridContextMenu
			// 
			this.PropertyGridContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItemReset,
																									 this.menuItemSeparator,
																									 this.menuItemShowToolBar,
																									 this.menuItemShowDescription});
			this.PropertyGridContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.PropertyGridContextMenu.Popup += new System.EventHandler(this.PropertyGridContextMenu_Popup);
			// 
			// menuItemReset
			// 
			this.menuItemReset.Enabled = false;
			this.menuItemReset.Index = 0;
			this.menuItemReset.Text = "Reset";
			this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
			// 
			// menuItemSeparator
			// 
			this.menuItemSeparator.Index = 1;
			this.menuItemSeparator.Text = "-";
			// 
			// menuItemShowToolBar
			// 
			this.menuItemShowToolBar.Checked = true;
			this.menuItemShowToolBar.Index = 2;
			this.menuItemShowToolBar.Text = "Show ToolBar";
			this.menuItemShowToolBar.Click += new System.EventHandler(this.menuItemShowToolBar_Click);
			// 
			// menuItemShowDescription
			// 
			this.menuItemShowDescription.Index = 3;
			this.menuItemShowDescription.Text = "Show Description";
			this.menuItemShowDescription.Click += new System.EventHandler(this.menuItemShowDescription_Click);
			// 
			// toolBarMain
			// 
			this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						   this.toolBarButtonObject,
																						   this.toolBarButtonRefresh,
																						   this.toolBarButtonDirty});
			this.toolBarMain.DropDownArrows = true;
			this.toolBarMain.ImageList = this.imageListToolbar;
			this.toolBarMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ShowToolTips = true;
			this.toolBarMain.Size = new System.Drawing.Size(380, 25);
			this.toolBarMain.TabIndex = 9;
			this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolBarButtonObject
			// 
			this.toolBarButtonObject.ImageIndex = 0;
			this.toolBarButtonObject.Pushed = true;
			this.toolBarButtonObject.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonObject.Text = "Objects";
			// 
			// toolBarButtonRefresh
			// 
			this.toolBarButtonRefresh.ImageIndex = 1;
			this.toolBarButtonRefresh.Text = "Refresh";
			// 
			// toolBarButtonDirty
			// 
			this.toolBarButtonDirty.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonDirty.Text = "Modified Only";
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// panelObjects
			// 
			this.panelObjects.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.treeViewObjects,
																					   this.panelObjectsTitle});
			this.panelObjects.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelObjects.Location = new System.Drawing.Point(0, 25);
			this.panelObjects.Name = "panelObjects";
			this.panelObjects.Size = new System.Drawing.Size(184, 383);
			this.panelObjects.TabIndex = 10;
			// 
			// treeViewObjects
			// 
			this.treeViewObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewObjects.FullRowSelect = true;
			this.treeViewObjects.HideSelection = false;
			this.treeViewObjects.ImageIndex = -1;
			this.treeViewObjects.Indent = 19;
			this.treeViewObjects.ItemHeight = 16;
			this.treeViewObjects.Location = new System.Drawing.Point(0, 22);
			this.treeViewObjects.Name = "treeViewObjects";
			this.treeViewObjects.PathSeparator = ".";
			this.treeViewObjects.SelectedImageIndex = -1;
			this.treeViewObjects.Size = new System.Drawing.Size(184, 361);
			this.treeViewObjects.TabIndex = 7;
			this.treeViewObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterSelect);
			// 
			// panelObjectsTitle
			// 
			this.panelObjectsTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.buttonCloseObjects,
																							this.labelObjects});
			this.panelObjectsTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelObjectsTitle.Name = "panelObjectsTitle";
			this.panelObjectsTitle.Size = new System.Drawing.Size(184, 22);
			this.panelObjectsTitle.TabIndex = 0;
			// 
			// buttonCloseObjects
			// 
			this.buttonCloseObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCloseObjects.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCloseObjects.Font = new System.Drawing.Font("Marlett", 7F);
			this.buttonCloseObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCloseObjects.Location = new System.Drawing.Point(166, 4);
			this.buttonCloseObjects.Name = "buttonCloseObjects";
			this.buttonCloseObjects.Size = new System.Drawing.Size(16, 16);
			this.buttonCloseObjects.TabIndex = 14;
			this.buttonCloseObjects.Text = "r";
			this.buttonCloseObjects.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonCloseObjects.Click += new System.EventHandler(this.buttonCloseObjects_Click);
			// 
			// labelObjects
			// 
			this.labelObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelObjects.BackColor = System.Drawing.Color.Transparent;
			this.labelObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelObjects.Location = new System.Drawing.Point(4, 4);
			this.labelObjects.Name = "labelObjects";
			this.labelObjects.Size = new System.Drawing.Size(160, 16);
			this.labelObjects.TabIndex = 1;
			this.labelObjects.Text = "Objects";
			// 
			// splitterVert
			// 
			this.splitterVert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.splitterVert.Location = new System.Drawing.Point(184, 25);
			this.splitterVert.Name = "splitterVert";
			this.splitterVert.Size = new System.Drawing.Size(4, 383);
			this.splitterVert.TabIndex = 11;
			this.splitterVert.TabStop = false;
			// 
			// propertyGridObject
			// 
			this.propertyGridObject.CommandsVisibleIfAvailable = false;
			this.propertyGridObject.ContextMenu = this.PropertyGridContextMenu;
			this.propertyGridObject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridObject.HelpVisible = false;
			this.propertyGridObject.LargeButtons = false;
			this.propertyGridObject.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridObject.Location = new System.Drawing.Point(188, 25);
			this.propertyGridObject.Name = "propertyGridObject";
			this.propertyGridObject.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.propertyGridObject.Size = new System.Drawing.Size(192, 383);
			this.propertyGridObject.TabIndex = 12;
			this.propertyGridObject.Text = "propertyGrid1";
			this.propertyGridObject.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridObject.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// UltraObjectPropertiesPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.propertyGridObject,
																		  this.splitterVert,
																		  this.panelObjects,
																		  this.toolBarMain});
			this.Name = "UltraObjectPropertiesPage";
			this.Size = new System.Drawing.Size(380, 408);
			this.panelObjects.ResumeLayout(false);
			this.panelObjectsTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Initialization

		/// <summary>
		/// The menu check and the grid's toolbar are kept equal here and in
		/// PropertyGridToolbarVisible, so the check always reflects what is shown.
		/// </summary>
		private void menuItemShowToolBar_Click(object sender, EventArgs e)
		{
			this.menuItemShowToolBar.Checked = !this.menuItemShowToolBar.Checked;
			this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked;
		}

		private void menuItemShowDescription_Click(object sender, EventArgs e)
		{
			this.menuItemShowDescription.Checked = !this.menuItemShowDescription.Checked;
			this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked;
		}

		/// <summary>
		/// Reset availability is recomputed each time the menu opens, so it always matches the item
		/// selected at that moment.
		/// </summary>
		private void PropertyGridContextMenu_Popup(object sender, EventArgs e)
		{
			this.menuItemReset.Enabled = CanResetSelectedItems(this.propertyGridObject);

		}

		/// <summary>
		/// On failure the message shown comes from the innermost exception: a wrapper whose
		/// InnerException holds an ArgumentException shows the ArgumentException's text.
		/// </summary>
		private void menuItemReset_Click(object sender, EventArgs e)
		{
			try
			{
				this.propertyGridObject.ResetSelectedPropertyWithEvents();
			}
			catch (System.Exception ex)
			{
				string exceptionMsg = ex.Message;

				Exception exc = ex;
				while (exc.InnerException != null)
				{
					exceptionMsg = exc.InnerException.Message;
					exc = exc.InnerException;
				}

				MessageBox.Show(this.FindForm(), exceptionMsg, SR.GetString("PropertySetErrorCaption"), MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Returns false for a null grid, an empty selection or no selected grid item. Otherwise
		/// each selected object is checked in turn, and the first CanResetValue that returns false
		/// ends the check. An InvalidCastException also yields false, while any other exception is
		/// ignored and the loop moves on, so if every check throws a non-cast exception the result
		/// is true.
		/// </summary>
		private static bool CanResetSelectedItems( System.Windows.Forms.PropertyGrid propGrid )
		{
			if ( propGrid == null )
				return false;

			if ( propGrid.SelectedObjects == null || propGrid.SelectedObjects.Length == 0 ||
				propGrid.SelectedGridItem == null )
				return false;

			foreach ( object o in propGrid.SelectedObjects )
			{
				try
				{
					// Despite its name, this is the selected item itself; its Parent is consulted
					// only when one exists.
					GridItem parentItem = propGrid.SelectedGridItem;

					if ( parentItem.Parent != null )
					{
						// If we have a parent then we must call CanResetValue on the parent
						// because we use the parent to reset the value on the child.  If we
						// didn't do this check, then our operation would fail because
						// non-expandable types don't get converters that support properties,
						// and because of this the PD for the child would be null.
						if ( parentItem.PropertyDescriptor.CanResetValue( parentItem.Parent.Value ) == false )
							return false;
					}
					else if ( parentItem.PropertyDescriptor.CanResetValue( o ) == false )
					{
						return false;
					}
				}
				catch( System.InvalidCastException )
				{
					// This happens with ControlEditor editor for example which doesn't support
					// canresetvalue and we should rather return false from the method in such
					// case.
					//
					return false;
				}
				catch ( System.Exception )
				{
				}
			}

			// Reached only when no check returned false.
			return true;
		}

		#endregion Component Designer generated code

		#region Public Properties

		/// <summary>
		/// InitializeProperties reads this flag; setting it does not rebuild the tree, so it takes
		/// effect on the next refresh, InitializeControl or dirty toggle.
		/// </summary>
		public bool IncludeBaseObject
		{
			get
			{
				return this.includeBaseObject;
			}
			set
			{
				this.includeBaseObject = value;
			}
		}

		public bool PropertyGridToolbarVisible
		{
			get
			{
				return this.propertyGridObject.ToolbarVisible;
			}
			set
			{
				this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked = value;
			}
		}

		public bool PropertyGridHelpVisible
		{
			get
			{
				return this.propertyGridObject.HelpVisible;
			}
			set
			{
				this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked = value;
			}
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// The grid selection is cleared first, then the tree is rebuilt from baseObject and the
		/// grid is pointed at the root itself rather than at the selected node. With no root the
		/// tree is simply emptied.
		/// </summary>
		public void RefreshProperties()
		{
			this.propertyGridObject.SelectedObject = null;

			if (this.baseObject != null)
			{
				this.InitializeProperties(this.baseObject);
				this.propertyGridObject.SelectedObject = this.baseObject;
			}
			else
				this.treeViewObjects.Nodes.Clear();
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// baseObject is recorded even when obj is null, so later refreshes see the empty state.
		/// </summary>
		private void InitializeProperties(object obj)
		{
			this.treeViewObjects.Nodes.Clear();

			// Keep track of the base object passed in.
			// 
			this.baseObject = obj;

			if (obj == null)
				return;

			// The root node's text comes from the unwrapped type, so a wrapped Button still shows
			// as "Button" while its Tag keeps the wrapper.
			System.Type objType = GetUnderlyingType( obj );
			TreeNode node = null;
			if (this.includeBaseObject)
			{
				node = this.treeViewObjects.Nodes.Add(objType.Name);
				node.Tag = obj;
			}

			AddPropertiesToTree(node == null ? this.treeViewObjects.Nodes : node.Nodes, obj, null);

			// Selecting the first node raises AfterSelect, which loads that node's Tag into the
			// grid.
			if (this.treeViewObjects.Nodes.Count>0)
			{
				this.treeViewObjects.SelectedNode = this.treeViewObjects.Nodes[0];
				this.treeViewObjects.Nodes[0].Expand();
			}}

		/// <summary>
		/// Adds one node per property whose declared type passes IsUsableType and whose value is
		/// neither null nor an empty collection. Properties are read through the given converter,
		/// or through the object's own converter when none is given, and are sorted by name. A
		/// value whose converter supports properties is expanded recursively unless it already
		/// appears higher in the chain; a value whose converter does not but which is enumerable
		/// gets one child per usable item.
		/// </summary>
		private void AddPropertiesToTree(TreeNodeCollection nodes, object obj, TypeConverter converter)
		{
			if (obj == null || nodes == null)
				return;

			// A converter passed down from the parent property's descriptor takes precedence; a
			// lookup happens only for roots and collection items.
			if ( converter == null )
				converter = System.ComponentModel.TypeDescriptor.GetConverter( obj );

			if (converter != null)
			{
				if (!converter.GetPropertiesSupported())
					return;

				PropertyDescriptorCollection propColl = converter.GetProperties(obj);
				if ( propColl == null || propColl.Count < 1 )
					return;

				PropertyDescriptor[] props = new PropertyDescriptor[propColl.Count];
				propColl.CopyTo(props, 0);
				// SortDescriptorArray orders by name; one-element arrays need no sort.
				if (propColl.Count>1)
					System.ComponentModel.TypeDescriptor.SortDescriptorArray(props);

				foreach( PropertyDescriptor prop in props )
				{
					TreeNode newNode = null;
					try
					{
						// Filtering uses the declared property type, not the runtime type of the
						// value.
						if ( false == IsUsableType( prop.PropertyType ) )
							continue;

						object propertyValue = prop.GetValue(obj);
						// The null and empty-collection checks look at the unwrapped object, but
						// the Tag keeps the value as returned, which may be an adapter.
						object underlyingPropertyValue = GetUnderlyingObject( propertyValue );

						if ( null == underlyingPropertyValue ||
								( underlyingPropertyValue is System.Collections.ICollection && ((System.Collections.ICollection)underlyingPropertyValue).Count == 0 ) )
							continue;

						newNode = new TreeNode(prop.DisplayName);
						nodes.Add(newNode);
						newNode.Tag = propertyValue;

						TypeConverter subConverter = prop.Converter;
						if ( subConverter == null )
							subConverter = System.ComponentModel.TypeDescriptor.GetConverter( propertyValue );

						// A null converter also leads to recursion; the nested call then looks the
						// converter up from the value.
						if ( subConverter == null || subConverter.GetPropertiesSupported() )
						{
							if ( false == IsRecursive( newNode, propertyValue ) )
								AddPropertiesToTree( newNode.Nodes, propertyValue, subConverter );
						}
						else
						{
							// Labels use the position among usable items: an item at position 2
							// whose ToString is "Column A" becomes "2 - Column A", while one whose
							// ToString is "2" or empty becomes just "2". Skipped items do not
							// advance the index.
							propertyValue = GetUnderlyingObject( propertyValue );
							if ( propertyValue is System.Collections.IEnumerable )
							{
								System.Collections.IEnumerable enumerable = (System.Collections.IEnumerable)propertyValue;
								int i = 0;
								foreach ( object newObj in enumerable )
								{
									if ( null != newObj && IsUsableType( newObj.GetType( ) ) )
									{
										string indexStr = i.ToString( );
										System.Text.StringBuilder str = new System.Text.StringBuilder( 3 );
										str.Append( indexStr );
										string val = newObj.ToString( );
										if ( val.Length > 0 && val != indexStr )
										{
											str.Append( " - " );
											str.Append( val );
										}
										TreeNode collNode = new TreeNode( str.ToString( ) );

										object nodeVal = newObj; 
										// Items come straight from the raw collection, so they are
										// wrapped here when the modified-only toggle is on to keep
										// the filtered view at this level.
										if ( this.toolBarButtonDirty.Pushed )
											nodeVal = new DirtyObjectTypeDescriptorAdapter( newObj );

										collNode.Tag = nodeVal;

										newNode.Nodes.Add(collNode);

										if ( false == IsRecursive( collNode, nodeVal ) )
										{
											AddPropertiesToTree(collNode.Nodes, nodeVal, null );
										}
										i++;
									}
								}

								// A collection that yields no usable items leaves no empty node
								// behind.
								if ( 0 == newNode.Nodes.Count )
									newNode.Remove( );
							}
						}
					}
					catch ( System.Exception )
					{
						// Any failure while reading or expanding this property removes its node
						// and any children already added, while the loop continues with the
						// sibling properties.
						if ( null != newNode )
							newNode.Remove( );
					}
				}
			}
		}

		/// <summary>
		/// Only class types are accepted. Components are rejected unless they derive from the named
		/// Style type; that test is made by name, so no reference to that assembly is needed. The
		/// listed types are excluded by exact match, which is why Bitmap appears next to Image. The
		/// names in the switch exclude types this code does not reference directly.
		/// </summary>
		private static bool IsUsableType( System.Type propType )
		{
			if ( false == propType.IsClass || propType.IsValueType )
				return false;

			if ( propType.IsSubclassOf( typeof( System.ComponentModel.Component ) ) )
			{
				// Prevent web controls from being displayed off web controls.
				// 
				if ( IsTypeOf( "System.Web.UI.WebControls.Style", propType ) )
					return true;

				return false;
			}

			if ( propType == typeof( System.String ) ||
				// ControlBindings object also needs to be excluded.
				// 
				propType == typeof( System.Windows.Forms.ControlBindingsCollection ) ||
				propType == typeof( System.Drawing.Image ) ||
				propType == typeof( System.Drawing.Bitmap ) ||
				propType == typeof( System.Drawing.Icon ) ||
				propType == typeof( System.Windows.Forms.Cursor ) ||
				propType == typeof( System.Object ) ||
				propType == typeof( System.Type ) ||
				propType == typeof( System.Drawing.Font ) )
				return false;

			switch ( propType.FullName )
			{
				case "Infragistics.Win.ImageBackgroundStretchMargins":
				case "Infragistics.Win.FontData":
				// The loading and saving handler objects off the UltraDockManager.LoadSettingsOptions
				// properties if set need to be ignored because they throw an exception when trying
				// to get their values.
				// 
				case "Microsoft.VisualStudio.Configuration.ComponentSettings":
				case "Microsoft.VisualStudio.Windows.Forms.ConfigBindings":
					return false;
			}

			return true;
		}

		/// <summary>
		/// Walks up the base-type chain comparing full names: a type two levels below the named
		/// type matches on the third comparison, and the walk returns false once it reaches a type
		/// with no base.
		/// </summary>
		private static bool IsTypeOf( string fullTypeName, System.Type type )
		{
			if ( type.FullName == fullTypeName )
				return true;

			if ( null == type.BaseType )
				return false;

			return IsTypeOf( fullTypeName, type.BaseType );
		}


		// Recursion won't cause any infinite loop issues because we are recursing through
		// each node comparing the nodes' tag to the propType which just ensures that the
		// same type doesn't occur more than once in the recursive hierarchy. The reason
		// why we don't need a check for null here is that if we are traversing across
		// a property that happens to be a null value, then we would have detected it
		// earlier on before calling IsRecursive method in AddPropertiesToTree
		// 
		private static bool IsRecursive( TreeNode node, object objValue )
		{
			if ( null == node )
				return false;

			if ( null == objValue )
				return true;

			for ( TreeNode tmp = node.Parent; null != tmp; tmp = tmp.Parent )
			{
				if ( tmp.Tag.Equals( objValue ) )
					return true;
			}

			return false;
		}

		#endregion Private Methods

		#region Event Handlers

		/// <summary>
		/// The grid gets the node's Tag, which may be an adapter; if assigning it throws, the grid
		/// is cleared instead.
		/// </summary>
		private void treeViewObjects_AfterSelect(object sender, TreeViewEventArgs e)
		{
			object newProperty = e.Node.Tag;
			object obj = GetUnderlyingObject( newProperty );

			// Check TypeDescriptor.GetConverter also for the enumerable object.
			// 
			if ( obj is System.Collections.IEnumerable )
			{
				if (TypeDescriptor.GetConverter(obj) == null || !TypeDescriptor.GetConverter(obj).GetPropertiesSupported())
					obj = null;
			}
			
			try
			{
				this.propertyGridObject.SelectedObject = newProperty;
			}
			catch (System.Exception)
			{
				this.propertyGridObject.SelectedObject = null;
			}
		}

		/// <summary>
		/// Any edit in the grid marks the page as changed through the base class.
		/// </summary>
		private void propertyGridObject_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			this.Dirty();
		}
		#endregion Event Handlers

		#region UI Element Events

		/// <summary>
		/// Un-pushing the toolbar toggle keeps its state in line with the now hidden panel.
		/// </summary>
		private void buttonCloseObjects_Click(object sender, System.EventArgs e)
		{
			this.panelObjects.Visible = false;
			this.splitterVert.Visible = false;
			this.toolBarButtonObject.Pushed = false;
		}

		/// <summary>
		/// Hiding the tree points the grid at the root, and showing it again restores the selected
		/// node's value. SendToBack puts the toolbar last in z-order so it docks first and stays
		/// above the panel.
		/// </summary>
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            if (e.Button == this.toolBarButtonObject)
            {
                bool pushed = e.Button.Pushed;
                this.panelObjects.Visible = pushed;
                this.splitterVert.Visible = pushed;
                this.toolBarMain.SendToBack();

                if (pushed)
                {
                    if (this.treeViewObjects.SelectedNode != null)
                        this.propertyGridObject.SelectedObject = this.treeViewObjects.SelectedNode.Tag;
                    else
                        this.propertyGridObject.SelectedObject = null;
                }
                else
                    this.propertyGridObject.SelectedObject = this.baseObject;
            }
            else if (e.Button == this.toolBarButtonRefresh)
                this.InitializeProperties(this.baseObject);
            else if (e.Button == this.toolBarButtonDirty)
            {
                // The path is taken before the rebuild. Both the grid selection and the root are
                // unwrapped and then wrapped again only when the toggle is now on, so switching it
                // off yields raw objects. During the rebuild each selection change loads that
                // node's Tag into the grid through AfterSelect.
                string[] nodePath = this.GetCurrentNodePath();

                bool dirtyOnlyPushed = e.Button.Pushed;
                object propGridSelObj = this.propertyGridObject.SelectedObject;
                object underlyingPropGridSelObj = GetUnderlyingObject(propGridSelObj);
                object underlyingBaseObj = GetUnderlyingObject(this.baseObject);

                object dirtyAdapter = dirtyOnlyPushed ? new DirtyObjectTypeDescriptorAdapter(underlyingPropGridSelObj) : underlyingPropGridSelObj;
                object newBaseObj = dirtyOnlyPushed ? new DirtyObjectTypeDescriptorAdapter(underlyingBaseObj) : underlyingBaseObj;

                this.treeViewObjects.BeginUpdate();
                try
                {
                    this.propertyGridObject.SelectedObject = dirtyAdapter;
                    this.InitializeProperties(newBaseObj);
                    this.SelectClosestNodeFromPath(nodePath);
                }
                finally
                {
                    this.treeViewObjects.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Counts the depth first, then fills the array from the end, giving texts from the root
        /// down: "Appearance" under "Button" yields ["Button", "Appearance"]. With no selection the
        /// result is an empty array.
        /// </summary>
        private string[] GetCurrentNodePath()
        {
            TreeNode currentNode = this.treeViewObjects.SelectedNode;
            TreeNode node = currentNode;
            int numNodes = 0;

            while (node != null)
            {
                numNodes++;
                node = node.Parent;
            }

            string[] nodeTexts = new string[numNodes];

            for (int i = numNodes - 1; i >= 0; i--)
            {
                nodeTexts[i] = currentNode.Text;
                currentNode = currentNode.Parent;
            }

            return nodeTexts;
        }

        /// <summary>
        /// Descends level by level, taking the first child whose text matches. For ["Button",
        /// "Appearance", "Image"], when "Image" has been filtered out, "Appearance" is selected. If
        /// even the first text fails to match, or the array is null or empty, the selection is left
        /// unchanged.
        /// </summary>
        private void SelectClosestNodeFromPath(string[] nodeTexts)
        {
            if (nodeTexts != null && nodeTexts.Length > 0)
            {
                TreeNodeCollection nodes = this.treeViewObjects.Nodes;
                TreeNode node = null;

                for (int i = 0; i < nodeTexts.Length; i++)
                {
                    string nodeText = nodeTexts[i];
                    TreeNode candidateNode = null;

                    foreach (TreeNode childNode in nodes)
                    {
                        if (childNode.Text == nodeText)
                        {
                            candidateNode = childNode;
                            break;
                        }
                    }

                    if (candidateNode == null)
                        break;
                    
                    node = candidateNode;
                    nodes = candidateNode.Nodes;
                }

                if (node != null)
                {
                    node.EnsureVisible();
                    node.TreeView.SelectedNode = node;
                }
            }
        }

		/// <summary>
		/// Removes one level of wrapping; a null value and non-adapters pass through unchanged.
		/// </summary>
		private static object GetUnderlyingObject( object obj )
		{
			DirtyObjectTypeDescriptorAdapter adapter = obj as DirtyObjectTypeDescriptorAdapter;
			return null != adapter ? adapter.Component : obj;
		}

		/// <summary>
		/// obj must not be null; InitializeProperties checks for null before calling this.
		/// </summary>
		private static System.Type GetUnderlyingType( object obj )
		{
			DirtyObjectTypeDescriptorAdapter adapter = obj as DirtyObjectTypeDescriptorAdapter;
			return null != adapter ? adapter.Component.GetType() : obj.GetType();
		}
		#endregion UI Elements Events

		#region Base Overrides

		/// <summary>
		/// Only resets the dirty state; no values are written here.
		/// </summary>
		public override void ApplyChanges()
		{
			this.Clean();
		}

		/// <summary>
		/// The handler is removed before it is added, so repeated calls never subscribe twice. The
		/// previous path is restored only when the new root equals the old one, and restoring it in
		/// finally means it runs even if the build throws.
		/// </summary>
		public override void InitializeControl(object baseObject)
		{
			// initialize the propertyGridObject first, because it may call Close().
			this.propertyGridObject.Initialize(baseObject as IComponent);
			this.propertyGridObject.SelectedObject = baseObject;
			this.propertyGridObject.PropertyValueChanged -= new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);
			this.propertyGridObject.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);

			string[] nodePath = null;
			object newBaseObj = this.toolBarButtonDirty.Pushed ? new DirtyObjectTypeDescriptorAdapter(baseObject) : baseObject;
			bool sameRoot = object.Equals(this.baseObject, newBaseObj);
			if (sameRoot)
				nodePath = this.GetCurrentNodePath();

			try
			{
				this.treeViewObjects.BeginUpdate();
				this.InitializeProperties(newBaseObj);
			}
			finally
			{
				if (sameRoot)
					this.SelectClosestNodeFromPath(nodePath);

				this.treeViewObjects.EndUpdate();
			}
		}

		/// <summary>
		/// ObjectTree is stored as an invariant "True" or "False" string; the two menu states are
		/// written as bool objects.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			RegistryKey key = null;
			try
			{
				key = Registry.CurrentUser.CreateSubKey(REG_KEY);
				if (key != null)
				{
					key.SetValue("SplitPosition", this.splitterVert.SplitPosition);
					key.SetValue("ObjectTree", this.toolBarButtonObject.Pushed.ToString(CultureInfo.InvariantCulture));
					key.SetValue("ShowToolbar", this.menuItemShowToolBar.Checked);
					key.SetValue("ShowDescription", this.menuItemShowDescription.Checked);
				}
			}
			finally
			{
				if (key != null)
					key.Close();
			}
		}

		/// <summary>
		/// The default is passed as an invariant string, so a missing value goes through the same
		/// conversion as a stored one, with defaultValue also given to Utils.ConvertValue.
		/// </summary>
		private static bool GetBoolRegValue( RegistryKey key, string name, bool defaultValue )
		{
			return (bool)Utils.ConvertValue( key.GetValue( name, defaultValue.ToString( CultureInfo.InvariantCulture) ), typeof(bool), defaultValue );
		}

		/// <summary>
		/// When the key is missing the designer defaults stay. When it exists but has no ObjectTree
		/// value, the default of false hides the tree.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			RegistryKey key = null;
			try
			{
				key = Registry.CurrentUser.OpenSubKey(REG_KEY);
				if (key != null)
				{
					// A missing SplitPosition falls back to the splitter's current position,
					// leaving it unchanged.
					int splitPos = Convert.ToInt32(key.GetValue("SplitPosition", this.splitterVert.SplitPosition));
					this.splitterVert.SplitPosition = splitPos;

					bool bValue = GetBoolRegValue( key, "ObjectTree", false );
					if (!bValue)
					{
						this.panelObjects.Visible = false;
						this.splitterVert.Visible = false;
						this.toolBarButtonObject.Pushed = false;
						// Keeps the toolbar docking above the hidden panel, matching the toolbar
						// toggle handler.
						this.toolBarMain.SendToBack();
					}

					bool bValueShowToolbar = GetBoolRegValue( key, "ShowToolbar", true );
					bool bValueShowHelp    = GetBoolRegValue( key, "ShowDescription", false );

					this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked = bValueShowHelp;
					this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked = bValueShowToolbar;
				}
			}
			finally
			{
				if (key != null)
					key.Close();
			}
		}

		/// <summary>
		/// Persists only layout and visibility choices, not property values.
		/// </summary>
		protected internal override void SaveState()
		{
			this.SaveSettingsToRegistry();
		}

		#endregion Base Overrides

		#region Private Vars
     
		private System.Windows.Forms.ContextMenu PropertyGridContextMenu;
		private System.Windows.Forms.MenuItem menuItemReset;
		private System.Windows.Forms.MenuItem menuItemSeparator;
		private System.Windows.Forms.MenuItem menuItemShowToolBar;
		private System.Windows.Forms.MenuItem menuItemShowDescription;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Defaults to true, so the tree normally starts with a root node named after the object's
		/// type.
		/// </summary>
		private bool includeBaseObject = true;		
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.TreeView treeViewObjects;
		private System.Windows.Forms.Label labelObjects;
		private UltraPropPagePropertyGrid propertyGridObject;
		/// <summary>
		/// The root last passed to InitializeProperties; it may be a
		/// DirtyObjectTypeDescriptorAdapter and is null when none has been set.
		/// </summary>
		private object baseObject;

		private CloseButton buttonCloseObjects;
		private System.Windows.Forms.Panel panelObjects;
		private System.Windows.Forms.Panel panelObjectsTitle;
		private System.Windows.Forms.Splitter splitterVert;
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.ToolBarButton toolBarButtonObject;
		private System.Windows.Forms.ToolBarButton toolBarButtonRefresh;
        private System.Windows.Forms.ToolBarButton toolBarButtonDirty;
		#endregion Private Vars

		#region CloseButton
		/// <summary>
		/// Cannot take focus and draws no focus rectangle, so clicking it leaves focus where it
		/// was.
		/// </summary>
		[ToolboxItem(false)]
		private class CloseButton : System.Windows.Forms.Button
		{		
			public CloseButton()
			{
				this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, false); 
			}
		
			protected override bool ShowFocusCues
			{
				get{ return false; }
			}
		}
		#endregion
        
		#region Class DirtyObjectTypeDescriptorAdapter
		/// <summary>
		/// Exposes only the properties whose ShouldSerializeValue is true for the wrapped
		/// component, and wraps nested values so that the same filter applies at every depth.
		/// </summary>
		private class DirtyObjectTypeDescriptorAdapter : CustomTypeDescriptorAdapter
        {
            internal DirtyObjectTypeDescriptorAdapter(object component)
                : base(component) { }

            protected override bool ShouldIncludeProperty(PropertyDescriptor propertyDescriptor, Attribute[] attributes)
            {
				// When serializing surrogated property, the PropertyExpressionsCollection on Reference control 
				// serializes the expression property. This results in dirty properties not getting displayed 
				// just because the underlying property was not dirty. The expression property doesn't return 
				// default value unlike other properties.
				// 
				SurrogatePropertySerializerAttribute surrogateAttribute = 
					propertyDescriptor.Attributes[ typeof( SurrogatePropertySerializerAttribute ) ] 
					as SurrogatePropertySerializerAttribute;
				// A property is also kept when the surrogate property named by its attribute would
				// serialize, even if the property's own ShouldSerializeValue is false.
				if ( null != surrogateAttribute )
				{
					PropertyDescriptor surrogateProperty = TypeDescriptor.GetProperties( component )[ surrogateAttribute.PropertyName ];
					if ( null != surrogateProperty && surrogateProperty.ShouldSerializeValue( component ) )
						return true;
				}

                return propertyDescriptor.ShouldSerializeValue(component);
            }

            protected override object WrapPropertyValue(object value)
            {
                if (value != null)
                {
                    Type propValueType = value.GetType();
                    // Primitives and enums are returned as they are, so an int 5 stays 5, while
                    // any other non-null value is wrapped in a new adapter.
                    if (!propValueType.IsPrimitive && !propValueType.IsEnum)
                        return new DirtyObjectTypeDescriptorAdapter(value);
                }

                return value;
            }
        }
		#endregion
    }
}
