using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Drawing.Design;
using System.Data;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Windows.Forms.Design;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Win
{
    /// <summary>
    /// Defines a dialog for editing <see cref="IFormatProvider" /> properties.
    /// </summary>
    public class FormatProviderPropertyEditor : System.Windows.Forms.Form
    {
        #region Member Variables

        private List<IFormatProvider>		formatProviders;
		private IFormatProvider				formatProvider;
		private CultureComparer				cultureComparer = null;

		private System.Windows.Forms.ListView cultureInfoView;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        #endregion //Member Variables

        #region CultureComparer

        /// <summary>
		/// CultureInfoComparer class used to sort culture names in a case insensitive manner.
		/// </summary>
		private class CultureComparer : IComparer
		{
			#region IComparer Members

			/// <summary>
			/// Performs a case insensitive comparison of two objects of the same type.
			/// </summary>
			/// <param name="x">The first object to compare</param>
			/// <param name="y">The second object to compare</param>
			/// <returns>The signed difference between the culture names of the two objects</returns>
			public int Compare(object x, object y)
			{
				// convert the two objects to CultureInfo objects
				CultureInfo cix			= x as CultureInfo;
				CultureInfo ciy			= y as CultureInfo;

				// do the comparison
				if (cix != null && ciy != null)
					return String.Compare( cix.DisplayName, ciy.DisplayName );

				return 0;
			}

			#endregion
		}

        #endregion //CultureComparer

        #region Constructor

        /// <summary>
		/// Creates a new instance of <see cref="FormatProviderPropertyEditor"/>
		/// </summary>
		public FormatProviderPropertyEditor( ref IFormatProvider formatProvider )
		{
			this.formatProvider		= formatProvider;

			InitializeComponent();

			// Set form text
			this.cancelButton.Text = Shared.SR.GetString("FmtPrvdrCancel");
			this.okButton.Text = Shared.SR.GetString("FmtPrvdrOK");
			this.Text = Shared.SR.GetString("FmtPrvdrTitle");
		}

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion //Constructor

        #region Private Methods

		private void InitializeComponent()
		{
			this.cultureInfoView = new System.Windows.Forms.ListView();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cultureInfoView
			// 
			this.cultureInfoView.Dock = System.Windows.Forms.DockStyle.Top;
			this.cultureInfoView.Name = "cultureInfoView";
			this.cultureInfoView.Size = new System.Drawing.Size(446, 252);
			this.cultureInfoView.TabIndex = 3;
			this.cultureInfoView.SelectedIndexChanged += new System.EventHandler(this.cultureInfoView_SelectedIndexChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 252);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(446, 3);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cancelButton,
																				 this.okButton});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 255);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(446, 31);
			this.panel1.TabIndex = 5;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cancelButton.Location = new System.Drawing.Point(366, 5);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 7;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(286, 5);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 6;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// FormatProviderPropertyEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(446, 286);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1,
																		  this.splitter1,
																		  this.cultureInfoView});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormatProviderPropertyEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormatProvider Property Editor";
			this.Load += new System.EventHandler(this.FormatProviderPropertyEditor_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Initializes the internal listview to display culture info.
		/// </summary>
		private void InitializeListView()
		{
			cultureInfoView.Items.Clear();
			cultureInfoView.Columns.Clear();

			cultureInfoView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			cultureInfoView.LabelEdit	= false;
			cultureInfoView.View		= System.Windows.Forms.View.Details;
			cultureInfoView.FullRowSelect = true;
			cultureInfoView.MultiSelect = false;

			cultureInfoView.Columns.Add(Shared.SR.GetString("LDR_FormatProviderPropertyEditor_ListViewColumnText_LocaleID"), 75, HorizontalAlignment.Right);
			cultureInfoView.Columns.Add(Shared.SR.GetString("LDR_FormatProviderPropertyEditor_ListViewColumnText_DisplayName"), 150, HorizontalAlignment.Left);
			cultureInfoView.Columns.Add(Shared.SR.GetString("LDR_FormatProviderPropertyEditor_ListViewColumnText_NativeName"), 200, HorizontalAlignment.Left);
		}

		/// <summary>
		/// Populate the list view with culture info for the specific cultures known to the machine.
		/// </summary>
		protected virtual void PopulateListViewWithCultureInfo()
		{
			// initialize
			InitializeListView();

			// clear the format provider buffer
			if (formatProviders != null)
				formatProviders.Clear();
			else
				formatProviders = new List<IFormatProvider>();

			// Enumerate Thru CultureInfo to Populate the Culture based Property List
			CultureInfo[] installedCultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
			CultureInfo ci			= null;
			IFormatProvider fp		= null;

			// sort the array
			Array.Sort(installedCultures, CultureInfoComparer);

			// process all of the cultures 
			for (int i = 0; i < installedCultures.Length; i++)
			{
				// reset the format provider
				fp = null;

				//  use ci for displaying the culture
				ci = installedCultures[i];

				// Special Case handling to filter out Neutral Cultures
				if ( !ci.IsNeutralCulture )
					fp = ci;

				// a null format provider signals not to display so
				// continue with the next item
				if ( fp != null )
				{
					// get the ID of the culture
					string lcid			= ci.LCID.ToString();
					string displayName	= ci.DisplayName;
					string nativeName	= ci.NativeName;

					ListViewItem item = new ListViewItem( lcid );
					item.SubItems.Add( displayName );
					item.SubItems.Add( nativeName );
					cultureInfoView.Items.Add( item );

					// add the format provider to the list
					formatProviders.Add( fp );

					// check to see if the culture is the one that is used in the format provider property;
					// if it is, set the listviewitem and ensured it's visible
					if ( this.formatProvider != null && this.formatProvider is CultureInfo )
					{
						// get the culture object
						CultureInfo cur = this.formatProvider as CultureInfo;

						// if the lcids match, the set the selection state to true and ensure its visible
						if ( cur.LCID == ci.LCID )
						{
							item.Selected = true;
							item.EnsureVisible();
						}
					}
				}
			}

			// disable the ok button
			okButton.Enabled = false;
		}

        #endregion //Private Methods

        #region Public Propeties

		/// <summary>
		/// Gets the <see cref="IFormatProvider"/> object that was set by the user
		/// </summary>
		public IFormatProvider FormatProvider
		{
			get { return this.formatProvider; }
		}

		/// <summary>
		/// Gets the culture info comparer.
		/// </summary>
		private CultureComparer CultureInfoComparer
		{
			get 
			{
				if (cultureComparer == null)
					cultureComparer = new CultureComparer();

				return cultureComparer;
			}
		}

        #endregion //Public Propeties

        #region Event Handler

		private void FormatProviderPropertyEditor_Load(object sender, System.EventArgs e)
        {
			PopulateListViewWithCultureInfo();
		}

		private void okButton_Click(object sender, System.EventArgs e)
		{
			if (cultureInfoView.SelectedItems.Count > 0)
			{
				this.formatProvider = this.formatProviders[cultureInfoView.SelectedItems[0].Index];
			}
			this.Close();
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cultureInfoView_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			okButton.Enabled			= true;
		}

        #endregion //Event Handler
	}
}
