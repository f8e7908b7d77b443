using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>This class is used to indicate if the input provided by the user(i.e., keyboard input)
	/// corresponds to a valid input for the DropDown</summary>
	[ToolboxItem(false)]
	[ComVisible(false)]
	public class DropDownListBox : System.Windows.Forms.ListBox
	{
		private bool wasItemClicked;
		private bool populating;

		public DropDownListBox(object[] items, object defaultItem, bool sorted )
		{
			this.BorderStyle = BorderStyle.None;
			this.Visible = true;
			this.Sorted = sorted;
			Populate( items, defaultItem );
		}
	
		public DropDownListBox(object[] items, object defaultItem) : this (items, defaultItem, true)
		{
		}

		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData == Keys.Return)
				return true;

			return base.IsInputKey (keyData);
		}

		protected override void OnClick(System.EventArgs e)
		{
			if (!this.populating)
				this.wasItemClicked = true;

			base.OnClick (e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// in the case when OnClick(..) was not called
				// just proceeding
				this.wasItemClicked = true;
				this.OnClick (EventArgs.Empty);
				return;
			}
			
			base.OnKeyDown (e);
		}

		/// <summary>
		/// <p class="body">Indicates whether the user has clicked the item. </p>
		/// </summary>
		public bool WasItemClicked { get { return this.wasItemClicked; } }

		private void Populate(object[] items, object defaultItem)
		{
			if (items == null)
				return;

			this.populating = true;
			foreach (object item in items)
				this.Items.Add (item);

			if (defaultItem != null)
				this.SelectedIndex = this.Items.IndexOf (defaultItem);

		    this.populating = false;
		}
	}
}
