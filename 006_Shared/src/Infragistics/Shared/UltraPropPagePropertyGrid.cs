using System;
using System.Collections.Generic;
using System.Text;

namespace Infragistics.Shared
{
	using System.Windows.Forms;
	using System.ComponentModel;
    using System.Security;
    using System.Security.Permissions;

	#region UltraPropPagePropertyGrid Class

	/// <summary>
	/// A specialized property grid that is aggregated in the UltraPropertyPageDialog
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false),
		ToolboxItem(false)]
	public class UltraPropPagePropertyGrid : System.Windows.Forms.PropertyGrid, System.IServiceProvider
	{
		#region Member Variables

		private System.Windows.Forms.ContextMenu propertyGridContextMenu;
		private System.Windows.Forms.MenuItem menuItemReset;

		// the component controlled by the grid
		private IComponent component;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public UltraPropPagePropertyGrid()
		{
			// initialize context menu
			this.InitializeContextMenu();
			this.DrawFlatToolbar = true;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">the component to control</param>
		public UltraPropPagePropertyGrid(IComponent component) : this()
		{
			this.component = component;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// Sets the component controlled by the grid.
		/// </summary>
		/// <param name="component">the component to control</param>
		public void Initialize(IComponent component)
		{
			this.component = component;
		}

		/// <summary>
		/// Initializes the context menu
		/// </summary>
		private void InitializeContextMenu()
		{
			// instantiate the context menu and attach an event handler to handle context menu popups
			this.menuItemReset = new MenuItem();

			this.menuItemReset.Enabled = false;
			this.menuItemReset.Index = 0;
			this.menuItemReset.Text = SR.GetString("CustomPropertiesPageMenuReset");
			this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);

			this.propertyGridContextMenu = new ContextMenu();
			this.propertyGridContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] 
			{
				this.menuItemReset,
			});
			this.propertyGridContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.propertyGridContextMenu.Popup += new System.EventHandler(this.PropertyGridContextMenu_Popup);
			this.ContextMenu = this.propertyGridContextMenu;
		}

		/// <summary>
		/// Returns a service from the site of the controlled component, or from the grid itself.
		/// </summary>
		/// <param name="serviceType">The type of the requested service.</param>
		/// <returns>The service, or null if it is not available.</returns>
		protected override object GetService(Type serviceType)
		{
			if (this.component != null && this.component.Site != null)
			{
				object service = this.component.Site.GetService(serviceType);
				if (service != null)
				{
					return service;
				}

			}
			return base.GetService(serviceType);
		}

		object System.IServiceProvider.GetService(Type serviceType)
		{
			return this.GetService(serviceType);
		}

        /// <summary>
		/// Indicates whether the selected property can be reset on all selected objects.
		/// </summary>
		private bool CanResetSelectedItems
		{
			get
			{
				// if there are no selected items we cant reset!
				if (this.SelectedObjects == null || this.SelectedObjects.Length == 0 || this.SelectedGridItem == null)
				{
					return false;
				}

				foreach (Object obj in this.SelectedObjects)
				{
					try
					{
						GridItem gridItem = this.SelectedGridItem;
							
						if (gridItem.Parent != null)
						{
							if (!gridItem.PropertyDescriptor.CanResetValue(gridItem.Parent.Value))
							{
								return false;
							}
						}
						else if (!gridItem.PropertyDescriptor.CanResetValue(obj))
						{
							return false;
						}
					}
					catch (System.InvalidCastException)
					{
						// this exception occurs when we cast the parent value to
						// a type that it can not be cast to.
						return false;
					}
					catch (System.Exception )
					{
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Event handler to enable/disable the reset menu items
		/// </summary>
		private void PropertyGridContextMenu_Popup(object sender, System.EventArgs e)
		{
			this.menuItemReset.Enabled = CanResetSelectedItems;
		}

		/// <summary>
		/// Event handler to handle presses of the reset menu item 
		/// </summary>
		private void menuItemReset_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.ResetSelectedPropertyWithEvents();
			}
			catch (System.Exception ex)
			{
				string message = ex.Message;
				for (System.Exception inner = ex; inner.InnerException != null; inner = inner.InnerException)
				{
					message = inner.InnerException.Message;
				}
				MessageBox.Show(this.FindForm(), message, SR.GetString("PropertySetErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

		#endregion

		/// <summary>
		/// Disposes the context menu and the grid.
		/// </summary>
		/// <param name="disposing">true to release managed resources.</param>
		protected override void Dispose( bool disposing )
		{
			if (this.propertyGridContextMenu != null)
			{
				this.propertyGridContextMenu.Dispose();
				this.propertyGridContextMenu = null;
			}

			base.Dispose (disposing);
		}

		/// <summary>
		/// Reset the selected grid property, and raise the appropriate events.
		/// </summary>
		internal void ResetSelectedPropertyWithEvents()
		{
			object targetObject = this.SelectedGridItem.Value;

			this.ResetSelectedProperty();

			PropertyValueChangedEventArgs e = new PropertyValueChangedEventArgs(this.SelectedGridItem, targetObject);
			this.OnPropertyValueChanged(e);
		}
	}

	#endregion // UltraPropPagePropertyGrid Class

	#region UltraPropPagePropertyGridWithEventsTab Class

	/// <summary>
	/// A specialized property grid that adds an events tab in addition to the properties tab and is aggregated in the UltraPropertyPageDialog
	/// </summary>
	public class UltraPropPagePropertyGridWithEventsTab : UltraPropPagePropertyGrid
	{
		#region Member Variables

		// a flag to control whether the events tab should be shown or not
		private bool showEventsTab = true;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Default Constructor
		/// </summary>
		public UltraPropPagePropertyGridWithEventsTab()
		{
			this.DrawFlatToolbar = true;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">the component to control</param>
		public UltraPropPagePropertyGridWithEventsTab(System.ComponentModel.Component component) : base(component)
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Controls whether to show the events tab or not.
		/// </summary>
		public bool ShowEventsTab
		{
			get
			{
				return this.showEventsTab;
			}
			set
			{
				this.showEventsTab = value;
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Creates an events tab and sets the services provider for it
		/// </summary>
		/// <param name="tabType">The type of tab to create.</param>
		/// <returns>The new property tab.</returns>
		protected override System.Windows.Forms.Design.PropertyTab CreatePropertyTab(System.Type tabType)
		{
			// Use IServiceProvider of this property grid (rather than the IServiceProvider of the base class).
			// Don't do it for other tabs...
			//
			if (typeof(System.Windows.Forms.Design.EventsTab) == tabType)
				return new System.Windows.Forms.Design.EventsTab(this);

			return base.CreatePropertyTab(tabType);
		}

		/// <summary>
		/// Refreshes the events tab when the selected objects change.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnSelectedObjectsChanged(System.EventArgs e)
		{
			base.OnSelectedObjectsChanged (e);

            try
            {
                PropertyTabs.RemoveTabType(typeof(System.Windows.Forms.Design.EventsTab));
                
            }
            catch (System.Exception )
            {
            }

			// always hide the events button..
			this.ShowEventsButton(false);

			// but show the events tab if ShowEventsTab is set
			if (this.ShowEventsTab)
			{
				// add the event tab..
				PropertyTabs.AddTabType(typeof(System.Windows.Forms.Design.EventsTab));

				// show the events button..
				this.ShowEventsButton(true);
			}
		}

		#endregion // Methods
	}

	#endregion // UltraPropPagePropertyGridWithEventsTab Class
}
