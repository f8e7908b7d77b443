using System;
using System.Drawing;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The icon of the custom row filters dialog and the images of its add and delete condition buttons.
	/// Images that are not set come from the images the assembly holds.
	/// </summary>
	public class CustomRowFiltersDialogSettings : SubObjectBase
	{
		#region Member Variables

		private Icon iconDialog;
		private Image imageAddButton;
		private Image imageDeleteButton;

		private Image imageAddButtonFromResource;
		private Image imageDeleteButtonFromResource;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates the settings of the dialog of a layout's grid.
		/// </summary>
		/// <param name="layout">The layout of the grid that shows the dialog.</param>
		public CustomRowFiltersDialogSettings( UltraGridLayout layout )
		{
			if ( null == layout )
				throw new ArgumentNullException( "layout" );
		}

		#endregion // Constructor

		#region IconDialog

		/// <summary>
		/// Sets the icon of the dialog.
		/// </summary>
		public Icon IconDialog
		{
			get { return this.IconDialogResolved; }
			set { this.iconDialog = value; }
		}

		/// <summary>
		/// Returns the icon of the dialog, null for the default icon of a form.
		/// </summary>
		public Icon IconDialogResolved
		{
			get { return this.iconDialog; }
		}

		#endregion // IconDialog

		#region ImageAddButton

		/// <summary>
		/// Sets the image of the add condition button.
		/// </summary>
		public Image ImageAddButton
		{
			get { return this.ImageAddButtonResolved; }
			set { this.imageAddButton = value; }
		}

		/// <summary>
		/// Returns the image of the add condition button.
		/// </summary>
		public Image ImageAddButtonResolved
		{
			get
			{
				if ( null != this.imageAddButton )
					return this.imageAddButton;

				if ( null == this.imageAddButtonFromResource )
					this.imageAddButtonFromResource = UltraGridLayout.GetImageFromResourse( "Images.CustomRowFiltersDialog_AddCondition.png" );

				return this.imageAddButtonFromResource;
			}
		}

		#endregion // ImageAddButton

		#region ImageDeleteButton

		/// <summary>
		/// Sets the image of the delete condition button.
		/// </summary>
		public Image ImageDeleteButton
		{
			get { return this.ImageDeleteButtonResolved; }
			set { this.imageDeleteButton = value; }
		}

		/// <summary>
		/// Returns the image of the delete condition button.
		/// </summary>
		public Image ImageDeleteButtonResolved
		{
			get
			{
				if ( null != this.imageDeleteButton )
					return this.imageDeleteButton;

				if ( null == this.imageDeleteButtonFromResource )
					this.imageDeleteButtonFromResource = UltraGridLayout.GetImageFromResourse( "Images.CustomRowFiltersDialog_DeleteCondition.png" );

				return this.imageDeleteButtonFromResource;
			}
		}

		#endregion // ImageDeleteButton

		#region OnDispose

		/// <summary>
		/// Releases the images loaded from the assembly.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.imageAddButtonFromResource )
			{
				this.imageAddButtonFromResource.Dispose( );
				this.imageAddButtonFromResource = null;
			}

			if ( null != this.imageDeleteButtonFromResource )
			{
				this.imageDeleteButtonFromResource.Dispose( );
				this.imageDeleteButtonFromResource = null;
			}

			base.OnDispose( );
		}

		#endregion // OnDispose
	}
}
