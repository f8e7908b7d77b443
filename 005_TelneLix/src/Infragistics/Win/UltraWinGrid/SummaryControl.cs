/*
 * Builds the content of a summary dialog and applies the user's choice back to the column's band.
 * The constructor creates two panels with the same bounds: one holds check boxes and the other
 * holds radio buttons plus a None button, with one entry per type in SummaryTypes. Setting Column
 * shows one of the two panels, enables each entry by the column's data type and checks the
 * summaries the band already has. SynchronizeSummaries reads whichever panel is visible, then
 * removes and adds band summaries to match. Images come from a SummaryDialogSettings object, and
 * style properties are passed on to an InboxControlStyler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The content of the summary dialog: a check box per summary the column allows (or, for a column that
	/// allows one summary only, a radio button per summary and one for none), with OK and Cancel buttons.
	/// <see cref="SynchronizeSummaries"/> makes the summaries of the column's band match the choice.
	/// </summary>
	internal class SummaryControl : UserControl
	{
		#region Member Variables

		// The summaries the dialog offers, in the order they are listed.
		private static readonly SummaryType[] SummaryTypes = new SummaryType[]
			{ SummaryType.Average, SummaryType.Count, SummaryType.Maximum, SummaryType.Minimum, SummaryType.Sum };

		/// <summary>
		/// panelCheckboxes and panelRadios share the same rectangle, and the Column setter keeps
		/// exactly one of them visible.
		/// </summary>
		protected Panel backgroundPanel;
		protected Panel panelCheckboxes;
		protected Panel panelRadios;
		protected Button okButton;
		protected Button cancelButton;

		/// <summary>
		/// checkBoxes[i] and radioButtons[i] both stand for SummaryTypes[i], so one index addresses
		/// the same summary in either mode.
		/// </summary>
		private CheckBox[] checkBoxes;
		private RadioButton[] radioButtons;
		private RadioButton radioNone;
		private InboxControlStyler inboxControlStyler;

		private UltraGridColumn column;
		private SummaryDialogSettings dialogSettings;
		private string styleLibraryName;
		private string styleSetName;
		/// <summary>
		/// Starts true, so the styler is only updated once the value is first set to false.
		/// </summary>
		private bool useAppStyling = true;

		#endregion // Member Variables

		#region Constructor

		public SummaryControl( UltraGridColumn column )
		{
			// A column without a Layout is rejected the same way as a null column, because the
			// dialog settings are built from the layout.
			if ( null == column || null == column.Layout )
				throw new ArgumentNullException( "column" );

			// The settings and the controls must exist before Column is assigned, since its setter
			// reads images from the settings and writes to the controls.
			this.dialogSettings = new SummaryDialogSettings( column.Layout );

			this.InitializeComponent( );
			this.Column = column;
		}

		#endregion // Constructor

		#region InitializeComponent

		/// <summary>
		/// Check boxes sit 24 px apart starting at y=0, while radio buttons sit 20 px apart below
		/// None. For example, the third entry (i=2) is placed at y=48 as a check box and at y=60 as
		/// a radio button.
		/// </summary>
		private void InitializeComponent( )
		{
			this.SuspendLayout( );

			this.inboxControlStyler = new InboxControlStyler( );

			this.backgroundPanel = new Panel( );
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.Dock = DockStyle.Fill;

			this.panelCheckboxes = new Panel( );
			this.panelCheckboxes.Name = "panelCheckboxes";
			this.panelCheckboxes.Bounds = new Rectangle( 8, 8, 232, 128 );

			this.panelRadios = new Panel( );
			this.panelRadios.Name = "panelRadios";
			this.panelRadios.Bounds = new Rectangle( 8, 8, 232, 128 );

			this.checkBoxes = new CheckBox[SummaryTypes.Length];
			this.radioButtons = new RadioButton[SummaryTypes.Length];

			this.radioNone = new RadioButton( );
			this.radioNone.Bounds = new Rectangle( 4, 0, 220, 20 );
			this.radioNone.Text = SR.GetString( "SummaryDialogNone" );
			if ( 0 == this.radioNone.Text.Length )
				this.radioNone.Text = "None";
			this.radioNone.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.radioNone.ImageAlign = ContentAlignment.MiddleLeft;
			this.panelRadios.Controls.Add( this.radioNone );

			for ( int i = 0; i < SummaryTypes.Length; i++ )
			{
				string text = SummarySettings.GetSummaryTypeName( SummaryTypes[i] );

				CheckBox checkBox = new CheckBox( );
				checkBox.Bounds = new Rectangle( 4, i * 24, 220, 20 );
				checkBox.Text = text;
				checkBox.Tag = SummaryTypes[i];
				checkBox.TextImageRelation = TextImageRelation.ImageBeforeText;
				checkBox.ImageAlign = ContentAlignment.MiddleLeft;
				this.checkBoxes[i] = checkBox;
				this.panelCheckboxes.Controls.Add( checkBox );

				RadioButton radioButton = new RadioButton( );
				radioButton.Bounds = new Rectangle( 4, ( i + 1 ) * 20, 220, 20 );
				radioButton.Text = text;
				radioButton.Tag = SummaryTypes[i];
				radioButton.TextImageRelation = TextImageRelation.ImageBeforeText;
				radioButton.ImageAlign = ContentAlignment.MiddleLeft;
				this.radioButtons[i] = radioButton;
				this.panelRadios.Controls.Add( radioButton );
			}

			this.backgroundPanel.Controls.Add( this.panelCheckboxes );
			this.backgroundPanel.Controls.Add( this.panelRadios );

			this.okButton = new Button( );
			this.okButton.Name = "okButton";
			this.okButton.Bounds = new Rectangle( 80, 148, 75, 23 );
			this.okButton.TabIndex = 1;
			this.okButton.Text = SR.GetString( "FilterDialogOkButtonText" );
			this.okButton.DialogResult = DialogResult.OK;

			this.cancelButton = new Button( );
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Bounds = new Rectangle( 164, 148, 75, 23 );
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = SR.GetString( "FilterDialogCancelButtonText" );
			this.cancelButton.DialogResult = DialogResult.Cancel;

			// The buttons lie over the background panel.
			//
			this.Controls.Add( this.okButton );
			this.Controls.Add( this.cancelButton );
			this.Controls.Add( this.backgroundPanel );

			this.Name = "SummaryControl";
			this.Size = new Size( 248, 180 );

			this.ResumeLayout( false );
		}

		#endregion // InitializeComponent

		#region Column

		/// <summary>
		/// Sets the column whose summaries are chosen: offers the summaries the column allows and checks
		/// the ones its band has for it.
		/// </summary>
		internal UltraGridColumn Column
		{
			get { return this.column; }
			set
			{
				this.column = value;

				bool singleSummary = value.SingleSummariesOnly;
				this.panelRadios.Visible = singleSummary;
				this.panelCheckboxes.Visible = !singleSummary;

				List<SummaryType> existing = this.GetExistingSummaryTypes( );

				this.radioNone.Image = this.ImageNone;
				// None is checked only when the band has none of the listed summary types for this
				// column.
				this.radioNone.Checked = 0 == existing.Count;

				for ( int i = 0; i < SummaryTypes.Length; i++ )
				{
					SummaryType summaryType = SummaryTypes[i];
					bool allowed = this.IsSummaryTypeAllowed( summaryType );
					bool exists = existing.Contains( summaryType );
					Image image = this.GetImage( summaryType );

					this.checkBoxes[i].Enabled = allowed;
					// A summary that the band has but the column does not allow is shown
					// unchecked. SynchronizeSummaries will therefore remove it.
					this.checkBoxes[i].Checked = allowed && exists;
					this.checkBoxes[i].Image = image;

					this.radioButtons[i].Enabled = allowed;
					// exists guarantees existing is not empty, so existing[0] is safe. Only the
					// first existing type is selected: if the band has Sum and then Count, only
					// the Sum radio button is checked.
					this.radioButtons[i].Checked = allowed && exists && existing[0] == summaryType;
					this.radioButtons[i].Image = image;
				}
			}
		}

		// Numeric columns allow every summary; columns of comparable values allow Count, Minimum and
		// Maximum; other columns allow Count only.
		//
		private bool IsSummaryTypeAllowed( SummaryType summaryType )
		{
			// Average and Sum reach the default case. A string column, for example, allows Count,
			// Minimum and Maximum because string is IComparable, but it does not allow Average or
			// Sum.
			switch ( summaryType )
			{
				case SummaryType.Count:
					return true;
				case SummaryType.Minimum:
				case SummaryType.Maximum:
					return this.column.IsColumnNumeric
						|| ( null != this.column.DataType && typeof( IComparable ).IsAssignableFrom( this.column.DataType ) );
				default:
					return this.column.IsColumnNumeric;
			}
		}

		// The types of the summaries the column's band has over the column, in the order of the summaries.
		//
		private List<SummaryType> GetExistingSummaryTypes( )
		{
			List<SummaryType> types = new List<SummaryType>( );
			UltraGridBand band = this.column.Band;

			if ( null != band && band.HasSummaries )
			{
				SummarySettingsCollection summaries = band.Summaries;
				for ( int i = 0; i < summaries.Count; i++ )
				{
					SummarySettings summary = summaries[i];
					// Summaries whose type is not in SummaryTypes are ignored. A type that appears
					// more than once is listed once, at its first position.
					if ( summary.SourceColumn == this.column && Array.IndexOf( SummaryTypes, summary.SummaryType ) >= 0
						&& !types.Contains( summary.SummaryType ) )
						types.Add( summary.SummaryType );
				}
			}

			return types;
		}

		#endregion // Column

		#region SynchronizeSummaries

		/// <summary>
		/// Adds the chosen summaries of the column to its band and removes the ones no longer chosen.
		/// Returns true if the summaries changed.
		/// </summary>
		internal bool SynchronizeSummaries( )
		{
			UltraGridBand band = this.column.Band;
			if ( null == band )
				return false;

			List<SummaryType> chosen = new List<SummaryType>( );
			// The mode is taken from panel visibility, which the Column setter derived from
			// SingleSummariesOnly.
			bool singleSummary = this.panelRadios.Visible;

			for ( int i = 0; i < SummaryTypes.Length; i++ )
			{
				bool isChosen = singleSummary ? this.radioButtons[i].Checked : this.checkBoxes[i].Checked;
				// Disallowed types are filtered out again, so a disabled entry that is still
				// checked never adds a summary.
				if ( isChosen && this.IsSummaryTypeAllowed( SummaryTypes[i] ) )
					chosen.Add( SummaryTypes[i] );
			}

			SummarySettingsCollection summaries = band.Summaries;
			bool changed = false;

			// Walks backwards so that removing an item does not shift the indexes still to be
			// visited.
			for ( int i = summaries.Count - 1; i >= 0; i-- )
			{
				SummarySettings summary = summaries[i];
				if ( summary.SourceColumn == this.column && Array.IndexOf( SummaryTypes, summary.SummaryType ) >= 0
					&& !chosen.Contains( summary.SummaryType ) )
				{
					summaries.Remove( summary );
					changed = true;
				}
			}

			// Recomputed after the removals, so only chosen types that are absent from the band
			// get one new summary each.
			List<SummaryType> existing = this.GetExistingSummaryTypes( );
			foreach ( SummaryType summaryType in chosen )
			{
				if ( !existing.Contains( summaryType ) )
				{
					summaries.Add( summaryType, this.column );
					changed = true;
				}
			}

			// True if at least one summary was added or removed.
			return changed;
		}

		#endregion // SynchronizeSummaries

		#region Buttons

		internal virtual IButtonControl OKButton
		{
			get { return this.okButton; }
		}

		internal virtual IButtonControl CancelButton
		{
			get { return this.cancelButton; }
		}

		#endregion // Buttons

		#region Images and icon

		/// <summary>
		/// Sum and any type not listed above both fall through to ImageSum.
		/// </summary>
		private Image GetImage( SummaryType summaryType )
		{
			switch ( summaryType )
			{
				case SummaryType.Average: return this.ImageAverage;
				case SummaryType.Count: return this.ImageCount;
				case SummaryType.Maximum: return this.ImageMaximum;
				case SummaryType.Minimum: return this.ImageMinimum;
				default: return this.ImageSum;
			}
		}

		internal Icon IconDialog
		{
			get { return this.dialogSettings.IconDialogResolved; }
		}

		/// <summary>
		/// Each getter returns the resolved image from the settings. Each setter stores the image
		/// in the settings and then reapplies every image to the controls.
		/// </summary>
		internal Image ImageAverage
		{
			get { return this.dialogSettings.ImageAverageResolved; }
			set { this.dialogSettings.ImageAverage = value; this.RefreshImages( ); }
		}

		internal Image ImageCount
		{
			get { return this.dialogSettings.ImageCountResolved; }
			set { this.dialogSettings.ImageCount = value; this.RefreshImages( ); }
		}

		internal Image ImageMaximum
		{
			get { return this.dialogSettings.ImageMaximumResolved; }
			set { this.dialogSettings.ImageMaximum = value; this.RefreshImages( ); }
		}

		internal Image ImageMinimum
		{
			get { return this.dialogSettings.ImageMinimumResolved; }
			set { this.dialogSettings.ImageMinimum = value; this.RefreshImages( ); }
		}

		internal Image ImageNone
		{
			get { return this.dialogSettings.ImageNoneResolved; }
			set { this.dialogSettings.ImageNone = value; this.RefreshImages( ); }
		}

		internal Image ImageSum
		{
			get { return this.dialogSettings.ImageSumResolved; }
			set { this.dialogSettings.ImageSum = value; this.RefreshImages( ); }
		}

		/// <summary>
		/// Uses the resolved images, so clearing a custom image brings back whatever image the
		/// settings resolve to.
		/// </summary>
		private void RefreshImages( )
		{
			this.radioNone.Image = this.ImageNone;

			for ( int i = 0; i < SummaryTypes.Length; i++ )
			{
				Image image = this.GetImage( SummaryTypes[i] );
				this.checkBoxes[i].Image = image;
				this.radioButtons[i].Image = image;
			}
		}

		#endregion // Images and icon

		#region App styling

		internal string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set
			{
				// The styler is updated only when the value actually changes.
				if ( value != this.styleLibraryName )
				{
					this.styleLibraryName = value;
					this.AssignStyleLibraryName( value );
				}
			}
		}

		internal string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				if ( value != this.styleSetName )
				{
					this.styleSetName = value;
					this.AssignStyleSetName( value );
				}
			}
		}

		internal bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set
			{
				if ( value != this.useAppStyling )
				{
					this.useAppStyling = value;
					this.AssignUseAppStyling( value );
				}
			}
		}

		protected virtual void AssignStyleLibraryName( string libraryName )
		{
			this.inboxControlStyler.DefaultStyleLibraryName = libraryName;
		}

		protected virtual void AssignStyleSetName( string styleSetName )
		{
			this.inboxControlStyler.DefaultStyleSetName = styleSetName;
		}

		protected virtual void AssignUseAppStyling( bool useAppStyling )
		{
			// true defers to the control's own setting and otherwise enables styling; false turns
			// styling off entirely.
			this.inboxControlStyler.ApplyAppStyling = useAppStyling
				? ApplyAppStyling.UseControlSettingAndDefaultToEnabled
				: ApplyAppStyling.Never;
		}

		#endregion // App styling

		#region Dispose

		/// <summary>
		/// Disposes the styler and the settings this control created, and drops the column
		/// reference.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( null != this.inboxControlStyler )
				{
					this.inboxControlStyler.Dispose( );
					this.inboxControlStyler = null;
				}

				if ( null != this.dialogSettings )
				{
					this.dialogSettings.Dispose( );
					this.dialogSettings = null;
				}

				this.column = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose
	}
}
