using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the pages the custom property page dialog (<see cref="UltraPropertyPageDialog"/>) shows:
	/// a page edits an object and tracks whether it holds changes not yet applied.
	/// </summary>
	[ToolboxItem(false), System.Runtime.InteropServices.ComVisible(false)]
	public abstract class UltraPropertyPageBase : UserControl
	{
		#region Member Variables

		private bool isDirty;

		#endregion // Member Variables

		#region Events

		/// <summary>
		/// Occurs when the page becomes dirty or clean.
		/// </summary>
		public event EventHandler DirtyStateChanged;

		#endregion // Events

		#region Properties

		/// <summary>
		/// Returns whether the page holds changes that have not been applied.
		/// </summary>
		[Browsable(false)]
		public bool IsDirty
		{
			get { return this.isDirty; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Initializes the page with the object it edits.
		/// </summary>
		public abstract void InitializeControl(object baseObject);

		/// <summary>
		/// Applies the changes the page holds.
		/// </summary>
		public abstract void ApplyChanges();

		/// <summary>
		/// Drops the changes the page holds: the page is clean again.
		/// </summary>
		public virtual void CancelChanges()
		{
			this.Clean();
		}

		/// <summary>
		/// Saves the page's settings when the dialog closes.
		/// </summary>
		protected internal abstract void SaveState();

		/// <summary>
		/// Marks the page as holding changes.
		/// </summary>
		protected void Dirty()
		{
			this.SetDirty(true);
		}

		/// <summary>
		/// Marks the page as holding no changes.
		/// </summary>
		protected void Clean()
		{
			this.SetDirty(false);
		}

		private void SetDirty(bool value)
		{
			if (this.isDirty == value)
				return;

			this.isDirty = value;

			if (this.DirtyStateChanged != null)
				this.DirtyStateChanged(this, EventArgs.Empty);
		}

		#endregion // Methods
	}
}
