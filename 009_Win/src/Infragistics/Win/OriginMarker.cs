using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region UltraWinZoom

	
	/// <summary>
	/// Used to provide the visual representation of scroll origin marker in the UltraGrid.
	/// </summary>
	internal class OriginMarker : Form
	{
		private const int originMarkSize = 28;
		private bool supportsVerticalPanning = false;
		private bool supportsHorizontalPanning = false;
		private bool firstShow = true;
		private UltraControlBase	owningControl = null;

		#region Constructor

		internal OriginMarker(UltraControlBase owningControl, bool supportsVerticalPanning, bool supportsHorizontalPanning) : base()
		{	
			firstShow = true;
			this.Hide();
			this.ShowInTaskbar = false;

			//For the window size set to manual
			this.StartPosition = FormStartPosition.Manual;

			//Set it to have no border
			this.FormBorderStyle = FormBorderStyle.None;
			this.Size = new Size(OriginMarker.originMarkSize,OriginMarker.originMarkSize);

			this.owningControl = owningControl;
			this.supportsVerticalPanning = supportsVerticalPanning;
			this.supportsHorizontalPanning = supportsHorizontalPanning;

			// set the size (we need to do this because the initial dimensions are
			// going to be based on the bitmap image so we need to make sure to set
			// the dimension to the proper size)...
			//
			this.SetBoundsCore(0,0, OriginMarker.originMarkSize, OriginMarker.originMarkSize, BoundsSpecified.Size );
			
			// Set the bounds
			this.SetBounds( System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y, OriginMarker.originMarkSize, OriginMarker.originMarkSize);
	
			this.InitializePanningBitmap();
		}

		#endregion //Constructor

		#region ResetXXXPanning

		internal void ResetHorizontalPanning (bool newValue)
		{
			if (this.supportsHorizontalPanning != newValue)
			{
				
				this.supportsHorizontalPanning = newValue;
				this.InitializePanningBitmap();
			}
		}

		internal void ResetVerticalPanning (bool newValue)
		{
			if (this.supportsVerticalPanning != newValue)
			{
				this.supportsVerticalPanning = newValue;
				this.InitializePanningBitmap();
			}
		}

		#endregion //ResetXXXPanning

		#region InitializePanningBitmap

		private void InitializePanningBitmap ()
		{
			System.Type type = typeof(UltraControlBase);
			System.IO.Stream resourceStream = null;
			if (this.supportsHorizontalPanning && this.supportsVerticalPanning)
			{
				resourceStream = type.Module.Assembly.GetManifestResourceStream(type, "2DPanning.bmp");

			} 
			else if (this.supportsHorizontalPanning)
			{
				resourceStream = type.Module.Assembly.GetManifestResourceStream(type, "HorizontalOnlyPanning.bmp"); 
			}
			else if (this.supportsVerticalPanning)
			{
				resourceStream = type.Module.Assembly.GetManifestResourceStream(type, "VerticalOnlyPanning.bmp");
			}

			if (resourceStream != null)
			{	
				this.BackgroundImage = new Bitmap(resourceStream);
				return;
			}

			throw new Exception(SR.GetString("LE_Exception_91"));
		}

		#endregion //InitializePanningBitmap

		#region CreateHandle

		// the window region is created when the handle is created
		//
		protected override void CreateHandle()
		{
			base.CreateHandle();

			if (!this.RecreatingHandle)
			{
				// these have to be repeated everytime we've been recreated
				this.Size = new Size(originMarkSize, originMarkSize);
				ImageRegion ir = new ImageRegion(this.BackgroundImage, Color.Magenta);
				try
				{
					this.Region = ir.Region.Clone();
				}
				finally
				{
					if (ir != null)
						ir.Dispose();
				}
			}

		}
		#endregion //CreateHandle

		#region ShowMarker
		/// <summary>
		/// Displays the origin marker 
		/// </summary>
		/// <param name="screenPos">Accepts a point relative to the screen.</param>
		internal void ShowMarker(Point screenPos)
		{
			if (this.firstShow)
			{
				this.firstShow = false;
			}

			Point visiblePoint = screenPos;
			visiblePoint.X -= (Point.Empty.X + OriginMarker.originMarkSize / 2);
			visiblePoint.Y -= (Point.Empty.Y + OriginMarker.originMarkSize / 2);

			//Always make sure the location and size are set correctly
			this.SetBounds(visiblePoint.X, visiblePoint.Y, originMarkSize, originMarkSize, BoundsSpecified.All);


			//Make sure that the marker is shown without being activated
			this.ShowNoActivate();

			return;
		}
		#endregion //ShowMarker
    
		#region OnActivated

		
		/// <summary>
		/// Raises the Activated event. 
		/// </summary>
		/// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data. </param>
		protected override void OnActivated(EventArgs e)
		{
			// when this window gets activation ask the underlying form to activate itself
			if (this.owningControl == null)
				return;

			Form owningForm = this.owningControl.FindForm();

			if (null == owningForm)
				return;

			Utilities.ActivateForm(owningForm);

			// then bring ourselves to the front
			this.BringToFront();
		}	
		#endregion //OnActivated

		#region ShowNoActivate
		/// <summary>
		/// Displays the window in its current size and position without activating it
		/// </summary>
		internal void ShowNoActivate()
		{
			// try and bring up the window without activating it
			//
			try
			{
				IntPtr handle = this.Handle;

				NativeWindowMethods.SetWindowPos(handle, IntPtr.Zero, this.Location.X, this.Location.Y, 0, 0, (int)(NativeWindowMethods.SetWindowPosFlags.SWP_NOSIZE | NativeWindowMethods.SetWindowPosFlags.SWP_NOACTIVATE));

				NativeWindowMethods.ShowWindow(this.Handle, (int)NativeWindowMethods.ShowWindowCommand.SW_SHOWNA);
			}
			catch(Exception)
			{
				// If something fails, just use the managed code method of bringing up the window
				//
				this.Show();
			}
		}
		#endregion //ShowNoActivate
	}

	#endregion // UltraWinZoom
}
