#region Using directives

using System;
using System.Security;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling.Runtime;
#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	#region ControlContainerEditorHost class

	internal class ControlContainerEditorHost : System.Windows.Forms.ContainerControl, System.IDisposable
	{
		private ControlContainerEditor owningEditor;

		internal System.Windows.Forms.Control controlTabNext;
		internal System.Windows.Forms.Control controlTabPrevious;

		private bool inSimulateMouseDown = false;

		public ControlContainerEditorHost( ControlContainerEditor owningEditor )
		{
			this.owningEditor = owningEditor;

			// Use constructor to initialize TabStop rather than in OnCreateControl.
			// We don't want to mess with end user setting TabStop to true or false
			// in the future.
			// 
			this.TabStop = false;
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.SetStyle( System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true );

			// Add these control to intercept tabbing.
			// 
			controlTabNext = new Control( );
			// Give it the highest tab index so that tabbing forward off the last
			// contained control lands here and goes to the Enter procedure.
			controlTabNext.TabIndex = int.MaxValue;
			controlTabNext.Enter += new System.EventHandler( this.controlTab_Enter );
			this.Controls.Add( controlTabNext );

			controlTabPrevious = new Control( );
			// Give it the lowest tab index so that tabbing backward off the first
			// contained control lands here and goes to the Enter procedure.
			controlTabPrevious.TabIndex = 0;
			controlTabPrevious.Enter += new System.EventHandler( this.controlTab_Enter );
			this.Controls.Add( controlTabPrevious );
		}

		#region Restored Code		

		// The host is always transparent; setting the back color is not supported.
		public override Color BackColor
		{
			get
			{
				return Color.Transparent;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		protected override void OnLeave( EventArgs e )
		{
			ControlContainerEditor hostEditor = this.OwningEditor;
			
			if ( ! hostEditor.IsExitingEditMode )
			{
				EmbeddableUIElementBase elem = this.OwningEditor.ElementBeingEdited;
				if ( null != elem )
					elem.Owner.OnLeaveEditor( hostEditor );
			}
		}

		public ControlContainerEditor OwningEditor
		{
			get
			{
				return this.owningEditor;
			}
		}

		internal virtual bool IsFullTrust
		{
			get
			{
				return false;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// Also dispose of the added controls.
				// 
				if ( null != this.controlTabNext )
				{
					this.controlTabNext.Enter -= new System.EventHandler( this.controlTab_Enter );
					this.controlTabNext.Dispose( );
				}

				if ( null != this.controlTabNext )
				{
					this.controlTabPrevious.Enter -= new System.EventHandler( this.controlTab_Enter );
					this.controlTabPrevious.Dispose( );
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Restored Code

		private static Control GetLowestLevelChildControl( 
			Control parentControl, ref Point point )
		{
			Control ctl = parentControl.GetChildAtPoint( point );

			if ( null == ctl )
				return parentControl;

			Point screenPoint = parentControl.PointToScreen( point );
			point = ctl.PointToClient( screenPoint );
				
			return GetLowestLevelChildControl( ctl, ref point );
		}

		internal KeyEventArgs RaiseEditorKeyDownEvent( Keys keyData )
		{
			KeyEventArgs args = EmbeddableTextBoxWithUIPermissions.CreateKeyEventArgs( keyData );
			this.OwningEditor.RaiseKeyDownEvent( args );

			return args;
		}

		internal void SimulateLButtonDown( )
		{
			bool origInSimulateMouseDown = this.inSimulateMouseDown;
			this.inSimulateMouseDown = true;

			try
			{
				Control ctlParent = this.OwningEditor.EditingControl;
				if ( null == ctlParent )
					return;

				Control ctl = ctlParent;

				if ( Control.MouseButtons == MouseButtons.Left )
				{
					Point point = Control.MousePosition;
							
					// If the host editor has an ElementBeingEdited, then send the
					// message to the lowest level child control under the point.
					// 
					if ( null != this.OwningEditor.ElementBeingEdited )
					{
						point = ctl.PointToClient( point );
						ctl = ControlContainerEditorHost.GetLowestLevelChildControl( ctl, ref point );
					}
					
					ctl.Update( );

					long longPoint = Infragistics.Win.
						EmbeddableTextBoxWithUIPermissions.ConvertPointToLParam( point );

					NativeWindowMethods.SendMessage( ctl.Handle, 
						(int)WindowsMessages.LBUTTONDOWN, IntPtr.Zero, new IntPtr( longPoint ) );
				}
			}
			catch ( Exception )
			{
				// Ignore any exceptions.
			}
			finally
			{
				this.inSimulateMouseDown = origInSimulateMouseDown;
			}
		}

		private void controlTab_Enter( object sender, System.EventArgs e )
		{
			if ( !this.IsFullTrust )
			{
				if ( sender == controlTabNext )
				{
					// Raise the KeyDown event to commit the value.
					this.RaiseEditorKeyDownEvent( Keys.Tab );
				}
				else if ( sender == controlTabPrevious )
				{
					// Raise the KeyDown event to commit the value.
					this.RaiseEditorKeyDownEvent( Keys.Tab | Keys.Shift );
				}
			}
		}	

		#region IDisposable 
		
		void IDisposable.Dispose( ) 
		{
			this.Dispose( );
		}

		#endregion // IDisposable 
	}

	#endregion // ControlContainerEditorHost class

	#region ControlContainerEditorHostWithUIPermissions Class

	[UIPermission( SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows )]
	[UIPermission( SecurityAction.InheritanceDemand, Window = UIPermissionWindow.AllWindows )]
	internal class ControlContainerEditorHostWithUIPermissions : ControlContainerEditorHost
	{
		public ControlContainerEditorHostWithUIPermissions( ControlContainerEditor owningEditor ) : base ( owningEditor )
		{
		}

		internal override bool IsFullTrust
		{
			get
			{
				return true;
			}
		}

		protected override bool ProcessDialogKey( Keys keyData )
		{
			if ( base.ProcessDialogKey( keyData ) )
			{
				// Raise the KeyDown event on the ControlContainerEditor if the value is
				// being tabbed off.
				// 
				KeyEventArgs args = null;
				if ( this.controlTabNext.Focused )
					args = this.RaiseEditorKeyDownEvent( Keys.Tab );
				else if ( this.controlTabPrevious.Focused )
					args = this.RaiseEditorKeyDownEvent( Keys.Tab | Keys.Shift );

				if ( null != args && ! args.Handled )
					return base.ProcessDialogKey( keyData );
					
				return true;
			}
				
			KeyEventArgs args2 = this.RaiseEditorKeyDownEvent( keyData );
			return args2.Handled;
		}
	}

	#endregion // ControlContainerEditorHostWithUIPermissions Class
}
