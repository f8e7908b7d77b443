using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Base class for the customizers that work directly on the design surface.
	/// </summary>
	internal abstract class InPlaceCustomizerBase : DesignTimeToolbarCustomizerBase
	{
		#region Private Vars

		private IUltraToolbarsManagerDesigner designer;
		private Control dockWithinContainer;
		private DesignerTransaction dragTransaction;

		#endregion Private Vars

		#region Constructor
		protected InPlaceCustomizerBase( IUltraToolbarsManagerDesigner designer )
		{
			this.designer = designer;
		}
		#endregion Constructor

		#region Base Class Overrides

		#region DragItemStart
		public override void DragItemStart(DragItemType itemType)
		{
			// Make sure we close any popup tool context-menus.
			//
			((IToolbarCustomizer)this).CloseToolContextMenus();

            this.OnAfterCloseToolContextMenusForItemDrag();

			// begin a transaction so that all the changes get undone when
			// the control is closed with no changes. additionally we use
			// the transaction for the undo
			// 
			IDesignerHost host		= this.GetService(typeof(IDesignerHost)) as IDesignerHost;
			this.dragTransaction	= host == null ? null : host.CreateTransaction("UltraToolbarsManager Drag");

			// give notification that we're going to change the object
			IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if ( changeService != null )
			{
				// NOTE: Sometimes a dialog appears on top of the designer and 
				// the following line throws an exception.
				try
				{
					changeService.OnComponentChanging(this.ManagerBeingDesigned, null);
					changeService.OnComponentChanged(this.ManagerBeingDesigned, null, null, null);
				}
				catch
				{
					if (this.dragTransaction != null)
						this.dragTransaction.Cancel();
					this.dragTransaction = null;

					throw;
 				}
			}
			
			base.DragItemStart(itemType);
		}
		#endregion DragItemStart

		#region DragItemEnd
		public override void DragItemEnd(DragItemType itemType)
		{
			if (this.dragTransaction != null)
			{
				this.dragTransaction.Commit();
				this.dragTransaction = null;
			}

			base.DragItemEnd (itemType);
		}
		#endregion DragItemEnd

		#region IsCustomizeDialogHandle
		public override bool IsCustomizeDialogHandle(IntPtr handle)
		{
            if ( this.dockWithinContainer != null && this.dockWithinContainer.IsHandleCreated && this.dockWithinContainer.Handle == handle )
				return true;
			else
				return base.IsCustomizeDialogHandle (handle);
		}
		#endregion IsCustomizeDialogHandle

		#region IsEnabled
		public override bool IsEnabled
		{
			get
			{
				// Disable the toolbar customizer when there's an active dialog 
				// open, except for the mini toolbar designer.
				//
				Form activeForm = ToolbarsManagerUtilities.ActiveForm;

				if (activeForm is MiniToolbarDesigner)
					return true;
				
				if (null != activeForm)
					return false;

				return base.IsEnabled;
			}
		}
		#endregion IsEnabled

		#region Dispose
		public override void Dispose()
		{
			if (null != this.dockWithinContainer)
			{
				this.dockWithinContainer.Dispose();
				this.dockWithinContainer = null;
			}

			base.Dispose ();
		}
		#endregion Dispose

		#endregion Base Class Overrides

		#region Properties


		#region Private/Internal Properties

        #region Container

        private Control Container
        {
            get
            {
                if (this.dockWithinContainer == null &&
                    !this.IsDisposed)
                {
                    this.dockWithinContainer = new Form();
                    this.dockWithinContainer.MouseDown += new MouseEventHandler(OnDockWithinContainerMouseDown);
                    this.dockWithinContainer.MouseUp += new MouseEventHandler(OnDockWithinContainerMouseUp);
                    this.dockWithinContainer.MouseMove += new MouseEventHandler(OnDockWithinContainerMouseMove);
                }

                return this.dockWithinContainer;
            }
        }
        #endregion // Container

		#region Designer

		protected IUltraToolbarsManagerDesigner Designer
		{
			get
			{
				return this.designer;
			}
		}
		#endregion Designer

		#region GetService
		/// <summary>
		/// Gets services.
		/// </summary>
		/// <param name="serviceType"></param>
		/// <returns></returns>
		protected object GetService( Type serviceType )
		{
			if ( null == this.designer.Component )
				return null;

			// Get the service from the site.
			ISite site = this.designer.Component.Site;
			if ( null != site )
				return site.GetService( serviceType );

			return null;
		}
		#endregion GetService

		#endregion Private/Internal Properties

		#region Protected Properties

		#region IsDesignMode
		protected override bool IsDesignMode
		{
			get
			{
				return true;
			}
		}
		#endregion IsDesignMode

		#region ManagerBeingDesigned
		protected internal override UltraToolbarsManager ManagerBeingDesigned
		{
			get
			{
				return this.designer.Component as UltraToolbarsManager;
			}
		}
		#endregion ManagerBeingDesigned

        #region DockWithinContainer

        protected override Control DockWithinContainer
        {
            get
            {
                return this.Container;
            }
        }
        #endregion // DockWithinContainer

        #region ControlToReceiveCapture

        protected override Control ControlToReceiveCapture
        {
            get
            {
                return this.DockWithinContainer;
            }
        }
        #endregion // ControlToReceiveCapture
        #endregion Protected Properties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region ShowDialog

		/// <summary>
		/// Overloaded. Shows a dialog that is used to customizing of the toolbar that is using this customizer.
		/// </summary>
		/// <param name="form">Form to be owned by the parent of the toolbar's manager.</param>
		/// <returns>Returns the result of the dialog.</returns>
		public override DialogResult ShowDialog( Form form )
		{
			return DesignerUtilities.ShowDialog( this.ManagerBeingDesigned, form, false );
		}
		#endregion ShowDialog

		#endregion Public Methods

		#region Private/Internal Methods
		#region EnterCustomizeMode
		internal void EnterCustomizeMode()
		{
			Debug.Assert(this.designer != null && this.designer.Component != null, "No designer or component, can't EnterCustomizeMode");

			UltraToolbarsManager manager = this.ManagerBeingDesigned;
			manager.EnterCustomizeMode(this);

			// As part of an open design transaction the mouse could be
			// pulled over the form causing that transaction to be cancelled,
			// so refresh the selection again.
			//
			InvalidateOverlayControl();
		}

        #endregion EnterCustomizeMode

        #region ExitCustomizeMode
        internal void ExitCustomizeMode()
        {
            UltraToolbarsManager mgr = this.ManagerBeingDesigned;

            // The customizing flag might have been changed from an undo/redo,
            // so only exit if this is still the customize dialog.
            //
            if (mgr.Customizing &&
				mgr.CustomizeDialog == this)
                mgr.ExitCustomizeMode(this);

            // Causes the overlay to get repainted.
            // 
			InvalidateOverlayControl();
		}
		#endregion ExitCustomizeMode


		#region OnDockWithinContainerMouseDown
        /// <summary>
        /// Handles the MouseDown event of the <see cref="DockWithinContainer"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnDockWithinContainerMouseDown(object sender, MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseDown( e );
		}
		#endregion OnDockWithinContainerMouseDown

		#region OnDockWithinContainerMouseUp
        /// <summary>
        /// Handles the MouseUp event of the <see cref="DockWithinContainer"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnDockWithinContainerMouseUp(object sender, MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseUp( e );
		}
		#endregion OnDockWithinContainerMouseUp

		#region OnDockWithinContainerMouseMove
        /// <summary>
        /// Handles the MouseMove event of the <see cref="DockWithinContainer"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		private void OnDockWithinContainerMouseMove(object sender, MouseEventArgs e)
		{
			this.ManagerBeingDesigned.OnCustomizeDialogMouseMove( e );
		}
		#endregion OnDockWithinContainerMouseMove

		#region InvalidateOverlayControl
        // Synchronizes the selection of the designer's selection UI service
        // so that new selection handles are obtained, bypassing the
        // PropertyGrid invalidation.
        //
		private void InvalidateOverlayControl()
		{
			Type uiServiceType = Type.GetType("System.Windows.Forms.Design.ISelectionUIService, System.Design");

			if (uiServiceType == null)
				return;

			object uiService = this.GetService(uiServiceType);

			if (uiService == null)
				return;

			try
			{
				MethodInfo syncSelection = uiServiceType.GetMethod("SyncSelection");

				if (syncSelection != null)
					syncSelection.Invoke(uiService, new object[] {});
			}
			catch
			{
			}
		}
		#endregion InvalidateOverlayControl

		#endregion Private/Internal Methods

		#region Protected Methods

        #region OnAfterCloseToolContextMenusForItemDrag

        /// <summary>
        /// Method invoked after the <see cref="IToolbarCustomizer.CloseToolContextMenus"/> is called from <see cref="InPlaceCustomizerBase.DragItemStart"/>.
        /// </summary>
        protected virtual void OnAfterCloseToolContextMenusForItemDrag()
        {
        }
        #endregion // OnAfterCloseToolContextMenusForItemDrag

		#endregion // Protected Methods

		#endregion Methods
	}
}
