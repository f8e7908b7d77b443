using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The position, size, caption, icon and zoom of the grid's print preview dialog; -1 (and null) keep
	/// the dialog's own.
	/// </summary>
	public class PrintPreviewSettings
	{
		private int dialogLeft = -1;
		private int dialogTop = -1;
		private int dialogWidth = -1;
		private int dialogHeight = -1;
		private string dialogCaption;
		private Icon dialogIcon;
		private double zoom = -1.0;

		/// <summary>The left of the dialog on the screen.</summary>
		public int DialogLeft
		{
			get { return this.dialogLeft; }
			set { this.dialogLeft = value; }
		}

		/// <summary>The top of the dialog on the screen.</summary>
		public int DialogTop
		{
			get { return this.dialogTop; }
			set { this.dialogTop = value; }
		}

		/// <summary>The width of the dialog.</summary>
		public int DialogWidth
		{
			get { return this.dialogWidth; }
			set { this.dialogWidth = value; }
		}

		/// <summary>The height of the dialog.</summary>
		public int DialogHeight
		{
			get { return this.dialogHeight; }
			set { this.dialogHeight = value; }
		}

		/// <summary>The caption of the dialog.</summary>
		public string DialogCaption
		{
			get { return this.dialogCaption; }
			set { this.dialogCaption = value; }
		}

		/// <summary>The icon of the dialog.</summary>
		public Icon DialogIcon
		{
			get { return this.dialogIcon; }
			set { this.dialogIcon = value; }
		}

		/// <summary>The zoom of the preview (1.0 is full size).</summary>
		public double Zoom
		{
			get { return this.zoom; }
			set { this.zoom = value; }
		}
	}
}
