using System;
using System.Text;

namespace Infragistics.Shared
{
    using System.Windows.Forms;
    using System.Drawing.Design;
    using System.Drawing;
    using System.Reflection;
    using System.ComponentModel.Design;
    using Microsoft.Win32;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Security.Permissions;


    /// <summary>
    /// A custom property page dialog for ultra components
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class UltraPropertyPageDialog : System.Windows.Forms.Form
    {
		#region Member Variables and Constants

		// registry key for recording dialog size and position
		private const string REG_KEY = @"Software\Infragistics\Shared\CustomPropertyDialog";
		
		// controls for 'ok', 'cancel', 'apply' buttons
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonApply;
		private System.ComponentModel.Container components = null;

		// tab control to host tab pages
		private System.Windows.Forms.TabControl tabControlPropPages;

		// the object being configured
		private object baseObject;

		// tracks the tab index used to decide which tab to apply to
		private int lastSelectedTabIndex;

		// the transaction that helps in editing and cancelling changes
		private System.ComponentModel.Design.DesignerTransaction transaction;

		#endregion //Member Variables and Constants

		#region Constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public UltraPropertyPageDialog()
		{
			// required by windows form designer.
			InitializeComponent();

			// set the localized button captions
			this.buttonApply.Text = SR.GetString("UltraPropertyPageDialogButtonApply");
			this.buttonOk.Text     = SR.GetString("UltraPropertyPageDialogButtonOk");
			this.buttonCancel.Text = SR.GetString("UltraPropertyPageDialogButtonCancel");

			this.StartPosition = FormStartPosition.CenterParent;

			// set sizes of all the three buttons
			System.Drawing.Size	buttonSize = (System.Drawing.Size)SR.GetObject("CustomPropertiesDialogButtonSize");
			System.Drawing.Point		buttonPosition = new System.Drawing.Point(buttonApply.Right, buttonApply.Bottom);
			buttonApply.Size = buttonOk.Size = buttonCancel.Size = buttonSize;

			// position the apply button
			buttonPosition.Offset(-buttonSize.Width, -buttonSize.Height);
			this.buttonApply.Location = buttonPosition;

			// position the cancel button
			buttonPosition.Offset(-buttonSize.Width, 0);
			this.buttonCancel.Location = buttonPosition;

			// position the OK button
			buttonPosition.Offset(-buttonSize.Width, 0);
			this.buttonOk.Location = buttonPosition;
		}

		/// <summary>
		/// Constructor to initialize the dialog
		/// </summary>
		/// <param name="obj">the object being configured</param>
		public UltraPropertyPageDialog(object obj) 
			: this() 
		{
			this.InitializeDialog(obj);
		}

		#endregion //Constructor

		#region Methods

		/// <summary>
		/// Method to initialize the dialog with an object
		/// </summary>
		/// <param name="obj">the object being configured</param>
		public void InitializeDialog(object obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException();
			}

			Type type = obj.GetType();

			// save the the original object
			this.baseObject = obj;

			this.InitializeTransaction();

			// set the title initially from sr.
			this.Text = SR.GetString("UltraPropertyPageDialogTitle", type.Name);

			// initialize the custom properties tab first
			UltraObjectPropertiesPage customPropertiesPage = new UltraObjectPropertiesPage();
			AddTab(SR.GetString("UltraPropertyPageCustomPropertyTabCaption"), customPropertiesPage);

			// Fetch the type level attributes indicating the custom property pages to be loaded
			object[] attributes = type.GetCustomAttributes(typeof(UltraPropertyPageAttribute), true);
			if (attributes.Length == 0)
				return;

			foreach (UltraPropertyPageAttribute pageAttrib in attributes)
			{
				Type propPageType = pageAttrib.UltraPropertyControlType;
				Control ctrl = null;

				try
				{
					if (propPageType == null)
					{
						string typeName = pageAttrib.PropertyPageTypeName;

						// look for the first occurance of ','. Note, though the .Net type name
						// can have any number of commas in its fullname (assembly names can contain a comma),
						// our property page type will have only one comma for separating the typename
						// & assembly name
						int commaIndex = typeName.IndexOf(",");
						
						// type name cannot be empty!
						if (commaIndex == 0)
						{
							continue;
						}

						// get the type name
						string typeString = typeName.Substring(0, commaIndex);

						// get the assemblyname
						string assemblyString = typeName.Substring(commaIndex+1);
						
						// reset the string
						assemblyString = assemblyString.Trim();

						// try to create an instance of the page
						System.Runtime.Remoting.ObjectHandle handle = null;
						try
						{
							SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
							permission.Demand();
							handle = Activator.CreateInstance(assemblyString, typeString);
						}
						catch
						{
						}
						
						// if creation fails.. just continue
						if (handle == null)
						{
							continue;
						}
						ctrl = handle.Unwrap() as Control;
					}
					else
					{
						ctrl = Activator.CreateInstance(pageAttrib.UltraPropertyControlType) as Control;
					}
				}
				catch
				{
					continue;
				}

				AddTab(pageAttrib.TabCaption, ctrl);

			}
		}

		/// <summary>
		/// Initializes a designer transaction object if the base object is a component and is sited.
		/// Used to recover from design-time exceptions when updating sited components
		/// </summary>
		private void InitializeTransaction()
		{
			// if not a component or is not sited, get out
			try
			{
				if (!(this.baseObject is System.ComponentModel.Component))
				{
					return;
				}

				System.IServiceProvider isp = ((System.ComponentModel.Component)this.baseObject).Site;
				if (isp == null)
				{
					return;
				}

				// get the designer host service so that we can create a transaction
				System.ComponentModel.Design.IDesignerHost host = 
					isp.GetService(typeof (System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;

				if (host != null)
				{
					this.transaction = host.CreateTransaction(SR.GetString("TransactionDescription_CustomPropertyPages"));
					System.ComponentModel.Design.IComponentChangeService pService = isp.GetService(typeof (System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
					if (pService != null)
					{
						pService.OnComponentChanging(this.baseObject, null);
						pService.OnComponentChanged(this.baseObject, null, null, null);
					}
				}
			}
			catch (System.Exception)
			{
				return;
			}

		}

		/// <summary>
		/// Adds a tab to the tab control
		/// </summary>
		/// <param name="caption">caption for the tab page</param>
		/// <param name="ctrl">the control to add to the new tab page</param>
		private void AddTab(string caption, Control ctrl)
		{
			if (ctrl == null || !(ctrl is UltraPropertyPageBase))
			{
				return;
			}

			// create a tab page and add the new control
			TabPage tabPage = new TabPage(caption);
			UltraPropertyPageBase pp = (UltraPropertyPageBase)(ctrl);

			// add event handler to handle dirty state changes
			// do it before InitializeControl(..) so that we can handle events raised there
			pp.DirtyStateChanged += new EventHandler(OnDirtyStateChanged);

			// call intialize control as soon as you add the control to the tab pages..
			// we can do any uninitialized operations here like createcontrol..
			pp.InitializeControl(this.baseObject);

			// add the control to the tabpage
			tabPage.Controls.Add(ctrl);

			// dock the ctrl to fill the tab page
			ctrl.Dock = DockStyle.Fill;

			// store this ctrl in the tag property
			tabPage.Tag = ctrl;

			// add the tab page as a page to the tab control
			this.tabControlPropPages.TabPages.Add(tabPage);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (this.components != null) 
				{
					this.components.Dispose();
				}

			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code *****************************************

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlPropPages = new System.Windows.Forms.TabControl();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabControlPropPages
			// 
			this.tabControlPropPages.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.tabControlPropPages.ItemSize = new System.Drawing.Size(0, 18);
			this.tabControlPropPages.Location = new System.Drawing.Point(0, 0);
			this.tabControlPropPages.Name = "tabControlPropPages";
			this.tabControlPropPages.SelectedIndex = 0;
			this.tabControlPropPages.Size = new System.Drawing.Size(584, 359);
			this.tabControlPropPages.TabIndex = 0;
			this.tabControlPropPages.SelectedIndexChanged += new System.EventHandler(this.tabControlPropPages_SelectedIndexChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOk.Location = new System.Drawing.Point(304, 363);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(88, 24);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(392, 363);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonApply.Enabled = false;
			this.buttonApply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonApply.Location = new System.Drawing.Point(480, 363);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(88, 24);
			this.buttonApply.TabIndex = 3;
			this.buttonApply.Text = "&Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// UltraPropertyPageDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 392);
			this.Controls.Add(this.buttonApply);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.tabControlPropPages);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UltraPropertyPageDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Custom Property Pages";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Event handler to handle presses of the apply button
		/// </summary>
		private void buttonApply_Click(object sender, System.EventArgs e)
		{
			ApplyChanges();
			this.InitializeTransaction();
			this.buttonApply.Enabled = false;

			SelectNextControl(this.buttonApply, true, true, true, true);
		}

		/// <summary>
		/// Applies the changes of the selected page and commits the transaction.
		/// </summary>
		private void ApplyChanges()
		{
			if (this.baseObject == null || this.tabControlPropPages.SelectedIndex == -1
				|| !(this.tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase))
			{
				return;
			}

			try
			{
				// change the cursor 
				this.Cursor = Cursors.WaitCursor;
				this.Enabled = false;

				// apply the changes in the currently selected tabpage only
				UltraPropertyPageBase propPage = this.tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;

				if (propPage.IsDirty)
				{
					propPage.ApplyChanges();
				}

				if (this.transaction != null)
				{
					transaction.Commit();
				}
			}
			finally
			{
				this.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Event handler to handle presses of the OK button
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			ApplyChanges();
			this.Close();
		}

		/// <summary>
		/// Cancels the changes of the selected page and cancels the transaction.
		/// </summary>
		private void CancelChanges()
		{
			if (this.baseObject == null || this.tabControlPropPages.SelectedIndex == -1
				|| !(this.tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase))
			{
				return;
			}

			try
			{
				// change the cursor 
				this.Cursor = Cursors.WaitCursor;
				this.Enabled = false;

				// cancel the changes in the currently selected tab page
				UltraPropertyPageBase propPage = this.tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;

				if (propPage.IsDirty)
				{
					propPage.CancelChanges();
				}
				if (this.transaction != null)
				{
					transaction.Cancel();
				}
			}
			catch
			{
			}
			finally
			{
				this.Enabled = true;
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Event handler to handle presses of the cancel button
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			CancelChanges();
			this.Close();
		}

		/// <summary>
		/// Called when the dirty state of a page changes. Used to enable/disable the
		/// buttons
		/// </summary>
		private void OnDirtyStateChanged(object sender, EventArgs e)
		{
			UltraPropertyPageBase page = sender as UltraPropertyPageBase;
			if (page == null)
			{
				return;
			}

			this.buttonApply.Enabled = page.IsDirty;
		}

		/// <summary>
		/// Event handler to handle selected tab changes
		/// </summary>
		private void tabControlPropPages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.baseObject == null || this.tabControlPropPages.SelectedIndex == -1 
				|| !(this.tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase))
			{
				return;
			}

			// apply the changes of the previously selected tab, if any
			if (this.lastSelectedTabIndex != -1)
			{
				UltraPropertyPageBase lastSelectedPage = this.tabControlPropPages.TabPages[this.lastSelectedTabIndex].Tag as UltraPropertyPageBase;

				// save any changes
				if (lastSelectedPage.IsDirty)
				{
					lastSelectedPage.ApplyChanges();
				}
			}

			// initialize the newly selected one
			UltraPropertyPageBase newlySelectedPage = this.tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;
			newlySelectedPage.InitializeControl(this.baseObject);
			this.lastSelectedTabIndex = this.tabControlPropPages.SelectedIndex;

		}

		/// <summary>
		/// Saves the dialog size and position to the registry.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			RegistryKey key = null;
			try
			{
				// fetch the key
				key = Registry.CurrentUser.CreateSubKey(REG_KEY);
				if (key != null)
				{
					// save the dialog size and position
					key.SetValue("DialogX", this.Location.X);
					key.SetValue("DialogY", this.Location.Y);
					key.SetValue("DialogWidth", this.ClientSize.Width);
					key.SetValue("DialogHeight", this.ClientSize.Height);
				}
			}
			finally
			{
				if (key != null)
				{
					key.Close();
				}
			}
		}

		/// <summary>
		/// Restores the dialog size and position from the registry.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			RegistryKey key = null;
			try
			{
				// fetch the key
				key = Registry.CurrentUser.OpenSubKey(REG_KEY);
				if (key != null)
				{
					// get the dialog size and position saved in the registry
					int x = Convert.ToInt32(key.GetValue("DialogX", this.Left));
					int y = Convert.ToInt32(key.GetValue("DialogY", this.Top));
					System.Drawing.Point dialogLocation = new System.Drawing.Point(x, y);
					Screen screen = Screen.FromPoint(dialogLocation);

					// set the location only if its within screen bounds
					if (screen.Bounds.Contains(dialogLocation))
					{
						this.Location = dialogLocation;
					}

					int width  = Convert.ToInt32(key.GetValue("DialogWidth", 584));
					int height = Convert.ToInt32(key.GetValue("DialogHeight", 392));
					this.ClientSize = new System.Drawing.Size(width, height);
				}
			}
			finally
			{
				if (key != null)
				{
					key.Close();
				}
			}
		}

		/// <summary>
		/// Saves the dialog settings and the state of all the pages.
		/// </summary>
		private void SaveState()
		{
			// save the dialog size, position.
			this.SaveSettingsToRegistry();

			// call save state on all the tab pages
			foreach (TabPage tabPage in this.tabControlPropPages.TabPages)
			{
				UltraPropertyPageBase propPage = tabPage.Tag as UltraPropertyPageBase;

				if (propPage != null)
				{
					propPage.SaveState();
				}
			}
		}

		/// <summary>
		/// Saves the state and cancels a pending transaction when the dialog closes.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);

			// save the state
			if (!e.Cancel)
			{
				this.SaveState();

				// if the transaction exists, but has not been committed 
				// (because its not already performed), we cancel it now cleanly
				if (this.transaction != null)
				{
					this.transaction.Cancel();
				}
			}
		}

		/// <summary>
		/// Restores the dialog size and position when the dialog loads.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// restore dialog size and position
			this.ApplySettingsFromRegistry();
		}

		#endregion //Methods
	}
}
