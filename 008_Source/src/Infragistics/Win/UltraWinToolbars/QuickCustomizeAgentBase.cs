using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	internal abstract class QuickCustomizeAgentBase : PopupToolAgentBase
	{
        private QuickCustomizeToolBase quickCustomizeTool;
        private UltraToolbar bumpedToolsToolbar;
        private UltraToolbarsDockArea bumpedToolsDockArea;

        private System.WeakReference disposedBumpedToolsToolbar;

		public QuickCustomizeAgentBase( QuickCustomizeToolBase quickCustomizeTool )
            : base( quickCustomizeTool )
        {
            this.quickCustomizeTool = quickCustomizeTool;
        }

		#region BeforeDropDown

		/// <summary>
		/// Called before the drop-down is dropped down.
		/// </summary>
		/// <param name="cancel">Parameter is passed by value.</param>
		/// 
		protected internal override void BeforeDropDown( ref bool cancel)
		{
            this.RemoveDisposedBumpedToolbarTools( );

            this.quickCustomizeTool.HideToolTip( );

            // To get rid of the white box.
            //
            this.ToolbarsManager.InternalSetActiveTool( null, false, true, true );

            // Hack!: Don't dropdown the menu if a tool is in editing mode.
            // Cancel the dropdown request.
            //
            if ( null == this.ToolbarsManager || this.ToolbarsManager.IsInEditMode )
            {
                cancel = true;
            }
            else
            {
                this.ToolbarsManager.ToolOwnerWithCapture = this.Toolbar;
            }

			base.BeforeDropDown( ref cancel);
        }

		#endregion //BeforeDropDown
		
		#region BumpedToolsToolbar

		protected internal override UltraToolbar BumpedToolsToolbar
        {
            get { return this.bumpedToolsToolbar; }
        }

		#endregion //BumpedToolsToolbar

		#region CalculateRequiredDropDownSize

		internal override void CalculateRequiredDropDownSize( out Size minSize, out Size preferredMinSize, out Size size, out Size maxSize )
        {
            base.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out size, out maxSize );

            if ( null != this.bumpedToolsToolbar )
            {
                Size sizeLocal = this.CalculateDockAreaSizeHelper( size );
                                
                // Size grip: At some point may come back to it. As of now not implementing it.
                //

                if ( this.MenuItems.Count > 0 )
                    sizeLocal.Height += size.Height + this.ToolbarsManager.Metrics.MenuitemSeparatorHeight;
                else
                    sizeLocal.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

                sizeLocal.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

                size = sizeLocal;
                minSize = preferredMinSize = maxSize = size;
            }
        }

		#endregion //CalculateRequiredDropDownSize

		#region ContainsTool

		internal override bool ContainsTool( ToolBase tool )
        {
            return null != tool && 
                ( tool.IsWithinOwner( this.BumpedToolsToolbar ) || null != this.GetMenuItemFromTool( tool ) );
        }

		#endregion //ContainsTool
		
		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
        {
            QuickCustomizePopupControl c = QuickCustomizePopupControl.Create( this );

            this.DisposeBumpedToolbar( );
            this.bumpedToolsToolbar = this.quickCustomizeTool.Toolbar.GetBumpedToolsToolbar( );

            c.Size = this.CalculateRequiredDropDownSize( );

            if ( null != this.bumpedToolsToolbar )
            {
                Size minSize, preferredMinSize, size, maxSize;
                base.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out size, out maxSize );

                Size sizeLocal = this.CalculateDockAreaSizeHelper( size );

                this.bumpedToolsDockArea = new UltraToolbarsDockArea( System.Windows.Forms.DockStyle.None );
                this.bumpedToolsDockArea.Size = sizeLocal;
                this.bumpedToolsDockArea.ToolbarsManager = this.ToolbarsManager;
                this.bumpedToolsDockArea.AddToolbar( this.bumpedToolsToolbar, 0, 0 );

                this.bumpedToolsToolbar.InternalSetFloatingSize( sizeLocal );

                this.bumpedToolsDockArea.Location = new Point( this.ToolbarsManager.Metrics.MenuBorderThickness, this.ToolbarsManager.Metrics.MenuBorderThickness );
                c.Controls.Add( this.bumpedToolsDockArea );
            }

            return c;
        }

		#endregion //GetPopupControl

		#region OkToDropDown

		protected internal override bool OkToDropDown
        {
            get { return this.MenuItems.Count > 0 || this.QuickCustomizeTool.Toolbar.ToolsHaveBeenBumped; }
        }

		#endregion // OkToDropDown

		#region OnPendingDropDownCancelled

		protected internal override void OnPendingDropDownCancelled()
        {
            base.OnPendingDropDownCancelled();
            this.PerformCleanup();
        }

		#endregion //OnPendingDropDownCancelled

		#region OnPopupClosed

		protected internal override void OnPopupClosed( object sender, EventArgs e )
        {
            this.PerformCleanup();
			base.OnPopupClosed(sender, e);
		}

		#endregion //OnPopupClosed
		
		#region Public Properties

		internal UltraToolbarsDockArea BumpedToolsDockArea
        {
            get { return this.bumpedToolsDockArea; }
        }

        internal QuickCustomizeToolBase QuickCustomizeTool
        {
            get { return this.quickCustomizeTool; }
        }

		internal UltraToolbarBase Toolbar
        {
            get { return this.quickCustomizeTool.Toolbar; }
        }
		
		internal virtual UltraToolbarBase[] RootToolbars
        {
            get
            {
                return null != this.bumpedToolsToolbar ? this.bumpedToolsToolbar.RootToolbars : new UltraToolbarBase[] { this.Toolbar };
            }
        }

		#endregion //Public Properties

        #region Private/Internal Methods

		#region ReinitializeBumpedToolbar

		protected void ReinitializeBumpedToolbar()
        {
            if ( null != this.bumpedToolsDockArea && null != this.bumpedToolsToolbar )
            {
                if ( null != this.bumpedToolsToolbar )
                {
                    this.disposedBumpedToolsToolbar = new WeakReference( this.bumpedToolsToolbar );

                    this.bumpedToolsDockArea.RemoveToolbar( this.bumpedToolsToolbar );

                    this.bumpedToolsToolbar.Dispose();
                    this.bumpedToolsToolbar = null;
                }

                this.bumpedToolsToolbar = this.quickCustomizeTool.Toolbar.GetBumpedToolsToolbar();

                if ( null != this.bumpedToolsToolbar )
                {
                    Size sizeLocal = this.CalculateDockAreaSizeHelper( this.CalculateRequiredDropDownSize() );

                    this.bumpedToolsDockArea.Size = sizeLocal;
                    this.bumpedToolsDockArea.AddToolbar( this.bumpedToolsToolbar, 0, 0 );
                    this.bumpedToolsToolbar.InternalSetFloatingSize( sizeLocal );
                }
            }
        }

		#endregion //ReinitializeBumpedToolbar

        #region CalculateDockAreaSizeHelper

        protected virtual Size CalculateDockAreaSizeHelper( Size baseSize )
        {
            if ( null == this.bumpedToolsToolbar )
                return Size.Empty;

            Size size = this.bumpedToolsToolbar.GetMetrics( baseSize, System.Drawing.Size.Empty ).Size;

            size.Height += 2; // 1px border on top and bottom.
            size.Width += 2; // 1px border on each side.

            if ( this.MenuItems.Count > 0 )
                size.Width = Math.Max( baseSize.Width - 2 * this.ToolbarsManager.Metrics.MenuBorderThickness, size.Width );

            return size;
        }

        #endregion //CalculateDockAreaSizeHelper

		#region DisposeBumpedToolbar

		private void DisposeBumpedToolbar()
        {
            if ( null != this.bumpedToolsDockArea )
            {
                this.bumpedToolsDockArea.ReparentContainedControls( false );
                this.bumpedToolsDockArea.Hide();
                this.bumpedToolsDockArea.Dispose();
                this.bumpedToolsDockArea = null;
            }

            if ( null != this.bumpedToolsToolbar )
            {
                this.disposedBumpedToolsToolbar = new WeakReference( this.bumpedToolsToolbar );
                this.bumpedToolsToolbar.Dispose();

                this.bumpedToolsToolbar = null;
            }
        }

		#endregion //DisposeBumpedToolbar

		#region PerformCleanup

		private void PerformCleanup()
        {
            // If the active tool is within the bumped tools toolbar set the active
            // tool to null because when the bumped tools toolbar/dockarea get disposed,
            // the active tool may get reset to a tool within the disposed bumped tools
            // toolbar which will prevent the mouse from triggering mouse enter on the
            // the tool's UI element. And that will prevent the subsequent clicks from
            // having any effect. Currently or in the past or maybe in the future, the
            // algorithm used by ToolbarsManager to pick the active tool when a tool
            // gets disposed was causing the issue when this code is run after
            // DiposeBumpedToolbar because the tool in the bumped tools toolbar being
            // the active tool will cause the choosing algorithm to pick active tools
            // only among those tools and thus the active tool will not be hot tracking.
            // However if we we set the active tool to null first, the algorithm will
            // not get confused.
            //
            if ( null != this.bumpedToolsToolbar
                && null != this.ToolbarsManager.ActiveTool
                && this.ToolbarsManager.ActiveTool.UltimateOwner == this.bumpedToolsToolbar )
            {
                this.ToolbarsManager.InternalSetActiveTool( null, false, false );
            }

            this.DisposeBumpedToolbar();
        }

		#endregion //PerformCleanup

        #region RemoveDisposedBumpedToolbarTools

        private void RemoveDisposedBumpedToolbarTools( )
        {
            if ( null != this.disposedBumpedToolsToolbar )
            {
                if ( this.disposedBumpedToolsToolbar.IsAlive )
                {
				    UltraToolbar db = this.disposedBumpedToolsToolbar.Target as UltraToolbar;
                    if ( null != db )
                        db.Tools.ClearInternal( );
                }

                this.disposedBumpedToolsToolbar = null;
            }
        }

        #endregion // RemoveDisposedBumpedToolbarTools

        #endregion //Private/Internal Methods
		}
}
