using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
    #region	SummaryControlUltra, internal

	/// <summary>
	/// Special version of the SummaryControl using Ultra controls where possible.
	/// </summary>
	internal class SummaryControlUltra : SummaryControl
	{
		private UltraButton				okUltraButton;
		private UltraButton				cancelUltraButton;
		private UltraGroupBox			ultraBackgroundPanel;

		public SummaryControlUltra( UltraGridColumn column ) : base( column )
		{
			this.ReplaceInboxControls();
		}

		protected override void AssignStyleLibraryName(string libraryName)
		{
			this.ultraBackgroundPanel.StyleLibraryName = this.cancelUltraButton.StyleLibraryName = okUltraButton.StyleLibraryName = libraryName;
			base.AssignStyleLibraryName( libraryName );
		}

		protected override void AssignStyleSetName(string styleSetName)
		{
			this.ultraBackgroundPanel.StyleSetName = this.cancelUltraButton.StyleSetName = okUltraButton.StyleSetName = styleSetName;
			base.AssignStyleSetName( styleSetName );
		}

		protected override void AssignUseAppStyling(bool useAppStyling)
		{
			this.ultraBackgroundPanel.UseAppStyling = this.cancelUltraButton.UseAppStyling = okUltraButton.UseAppStyling = useAppStyling;
			base.AssignUseAppStyling( useAppStyling );
		}

		internal override IButtonControl	CancelButton
		{
			get =>  this.cancelUltraButton;
		}

		internal override IButtonControl	OKButton
		{
			get => this.okUltraButton;
		}

		private UltraButton	CopyButton( Button inboxButton )
		{
			UltraButton	returnValue	= new UltraButton( );

			returnValue.Bounds					= inboxButton.Bounds;
			returnValue.TabIndex				= inboxButton.TabIndex;
			returnValue.Text					= inboxButton.Text;
			returnValue.AccessibleName			= inboxButton.AccessibleName;
			returnValue.DialogResult			= inboxButton.DialogResult;

			return returnValue;
		}

		private void ReplaceInboxControls( )
		{

			// Replacement Controls.
			//
			ultraBackgroundPanel	= new UltraGroupBox( );

			this.ultraBackgroundPanel.BeginInit( );
			this.ultraBackgroundPanel.SuspendLayout( );

			// Reparent our checkbox and radio panels.
			//
			panelRadios.Parent		= this.ultraBackgroundPanel;
			panelCheckboxes.Parent	= this.ultraBackgroundPanel;

			// Replacement of the Inbox controls.
			//
			okUltraButton		= this.CopyButton( okButton	);
			okUltraButton.Name	= "okUltraButton";

			cancelUltraButton		= this.CopyButton( cancelButton );
			cancelUltraButton.Name	= "cancelUltraButton";

			// Update our backgroundPanel.
			//
			this.ultraBackgroundPanel.BorderStyle = GroupBoxBorderStyle.None;
			this.ultraBackgroundPanel.Controls.Add( this.cancelUltraButton );
			this.ultraBackgroundPanel.Controls.Add( this.okUltraButton );
			this.ultraBackgroundPanel.Dock			= backgroundPanel.Dock;
			this.ultraBackgroundPanel.Bounds		= backgroundPanel.Bounds;

			this.ultraBackgroundPanel.Name			= "ultraBackgroundPanel";

			this.Controls.Remove( this.backgroundPanel );
			this.Controls.Remove( this.okButton );
			this.Controls.Remove( this.cancelButton );

			this.backgroundPanel.Dispose( );
			this.okButton.Dispose( );
			this.cancelButton.Dispose( );

			this.backgroundPanel	= null;
			this.okButton			= null;
			this.cancelButton		= null;

			// Add our own.
			//
			this.Controls.Add( this.ultraBackgroundPanel );

			// Re-enable layout.
			//
			this.ultraBackgroundPanel.EndInit( );
			this.ultraBackgroundPanel.ResumeLayout( false );
			this.ResumeLayout( false);
		}
	}

    #endregion 	// SummaryControlUltra, internal

	/// <summary>
	/// SummaryDialog provides a user interface to select and calculate summaries of a column.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// A <b>SummaryDialog</b> enables a user to select a summary to calculate for one column.
	/// The available summaries are
	/// <list type="bullet">
		/// <item>None - no summary is calculated.</item>
		/// <item>Sum - returns the sum of all values in a column, for numeric columns.</item>
		/// <item>Count - returns a count of non-empty values in a column.</item>
		/// <item>Minimum - returns the minimum value of all values in a column descending from 9 to 0.</item>
		/// <item>Maximum - returns the maximum value of all values in a column ascending from 0 to 9.</item>
		/// <item>Average - returns the average of all values in the group.</item>
	/// </list>
	/// </para>
	/// <para class="body">
	/// Only summaries valid for the related column may be calculated, based upon the column's <b>DataType</b>
	/// member. For example, a Combobox column always supports Count. Combobox columns that contain
	/// strings will also support Minimum and Maximum. If the combobox column contains numeric data,
	/// the column might support Minimum, Maximum, Sum and Average depending on the DataType of the
	/// combobox column.
	/// </para>
	/// </remarks>
	public class SummaryDialog : AppStyledDialogBase
	{
		#region DefaultImages

		#region ImageAverage

		/// <summary>
		/// Standard Average summary image.
		/// </summary>
		public Image ImageAverage
		{
			get => summaryControl.ImageAverage;
			set => summaryControl.ImageAverage = value;
		}

		#endregion 	// ImageAverage

		#region ImageCount

		/// <summary>
		/// Standard Count summary image.
		/// </summary>
		public Image ImageCount
		{
			get => summaryControl.ImageCount;
			set => summaryControl.ImageCount = value;
		}

		#endregion 	// ImageCount

		#region ImageMaximum

		/// <summary>
		/// Standard Maximum summary image.
		/// </summary>
		public Image ImageMaximum
		{
			get => summaryControl.ImageMaximum;
			set => summaryControl.ImageMaximum = value;
		}

		#endregion 	// ImageMaximum

		#region ImageMinimum

		/// <summary>
		/// Standard Minimum summary image.
		/// </summary>
		public Image ImageMinimum
		{
			get => summaryControl.ImageMinimum;
			set => summaryControl.ImageMinimum = value;
		}

		#endregion 	// ImageMinimum

		#region ImageNone

		/// <summary>
		/// Standard None summary image.
		/// </summary>
		public Image ImageNone
		{
			get => summaryControl.ImageNone;
			set => summaryControl.ImageNone = value;
		}

		#endregion 	// ImageNone

		#region ImageSum

		/// <summary>
		/// Standard Sum summary image.
		/// </summary>
		public Image ImageSum
		{
			get => summaryControl.ImageSum;
			set => summaryControl.ImageSum = value;
		}

		#endregion 	// ImageSum

		#endregion	// DefaultImages

        #region UseInbox, private, static

		/// <summary>
		/// If this is set to true, the Inbox controls (Button and Panel) will be used.
		/// If this is set to false, the Ultra controls (UltraButton and UltraGroupBox) will be 
		/// used instead.
		/// </summary>
		private	static	bool	UseInbox					= false;

		#endregion		// UseInbox, private, static

        #region column, private

		private UltraGridColumn				column;
		private System.ComponentModel.IContainer	components;
		private SummaryControl				summaryControl;
		private Icon						defaultIcon;

        #endregion 	// column, private

        #region	Construction, destruction and setup.

		static SummaryDialog( )
		{
		}

        #region Constructor

		/// <summary>
		/// Initializes a new instance of the SummaryDialog class with a specified UltraGridColumn.
		/// </summary>
		internal	SummaryDialog( UltraGridColumn column )
		{
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// Translations and accessible strings.
			//
			this.InitializeDialogStrings();

			//	Fall back to the Inbox controls if the Ultra controls
			//	cannot be created, and keep using them from then on.
			//
			if ( UseInbox )
				this.summaryControl = new SummaryControl( column );
			else
			{
				try
				{
				    this.summaryControl =new  SummaryControlUltra( column ); 
				}
				
				catch ( Exception )
				{
					UseInbox = true;
					this.summaryControl = new SummaryControl( column );
				}
			}
			this.summaryControl.Dock = DockStyle.Fill;

			// Provide access to necessary objects.
			//
			this.column					= column;
            this.AcceptButton			= summaryControl.OKButton;
			this.CancelButton			= summaryControl.CancelButton;

			// Add and position the control.
			//
			this.Controls.Add( this.summaryControl );
		}

        #endregion 	// Constructor

        #region Dispose
		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.Icon = null;

				if ( components != null ) 
				{
					components.Dispose();
				}

				if ( defaultIcon != null )
				{
					this.Icon = null;

					defaultIcon.Dispose( );
					defaultIcon = null;
				}
			}

			base.Dispose( disposing );
		}
        #endregion 	// Dispose

        #region Remove the Designer generated code from here.
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			//							
			// SummaryDialog
			//							
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
            
			this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
			this.ClientSize = new System.Drawing.Size( 248, 180 );
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SummaryDialog";
            this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Select Summaries";

			this.ResumeLayout( false );
		}
		#endregion		// Windows Form Designer generated code
        #endregion 	// Remove the Designer generated code from here.

		#region InitializeDialogStrings

		/// <summary>
		/// Maps the resource strings found in SR.resx to the appropriate properties within
		/// the contained SummaryControl.
		/// </summary>
		private	void	InitializeDialogStrings( )
		{
			// Title mapping.
			//
			this.Text	= Shared.SR.GetString( "LDR_SelectSummaries" );

            this.AccessibleName = this.Text;
            this.AccessibleDescription = Shared.SR.GetString( "LDR_SelectSummaries_AccessibleDescription" );
		}
		#endregion 	// InitializeDialogStrings

    #endregion 	// Construction, destruction and setup.

    #region Properties

		#region Underlying

		#region IsUsingInfragisticsControls
		/// <summary>
		/// Informational property that indicates whether we are using the Infragistics controls or the 
		/// .Net Framework 2.0 specific controls.
		/// </summary>
		public bool IsUsingInfragisticsControls
		{
			get => UseInbox == false;
		}
		#endregion 	// IsUsingInfragisticsControls

		#endregion	// Underlying

        #region Style Library

		#region StyleLibraryName
		/// <summary>
		/// Based upon the OnStyleLibraryNameChanged method of AppStyledBase.
		/// Enables derived dialogs to pass the StyleLibraryName to the underlying control.
		/// </summary>
		protected override void OnStyleLibraryNameChanged( string styleLibraryName )
		{
			this.summaryControl.StyleLibraryName = styleLibraryName;
		}
		#endregion 	// StyleLibraryName

  		#region StyleSetName
		/// <summary>
		/// Based upon the OnStyleSetNameChanged method of AppStyledBase.
		/// Enables derived dialogs to pass the StyleSetName to the underlying control.
		/// </summary>
		protected override void OnStyleSetNameChanged( string styleSetName )
		{
			this.summaryControl.StyleSetName = styleSetName;
		}
		#endregion 	// StyleSetName

        #region UseAppStyling
		/// <summary>
		/// Based upon the OnUseAppStylingChanged method of AppStyledBase.
		/// Enables derived dialogs to pass the UseAppStyling to the underlying control.
		/// </summary>
		protected override void OnUseAppStylingChanged( bool useAppStyling )
		{
			this.summaryControl.UseAppStyling = useAppStyling;
		}
		#endregion 	// UseAppStyling

        #endregion 	// Style Library

    #endregion 	// Properties

    #region Methods

		#region ShowSummaryDialog [internal]
		/// <summary>
		/// Shows the dialog for this column with regard to summaries.
		/// </summary>
		internal bool ShowSummaryDialog( )
		{
			return this.Show( column );
		}
		#endregion 	// ShowSummaryDialog [internal]

        #region Show
		/// <summary>
		/// Configures the dialog for the available summaries on the specified column and
		/// displays the dialog.
		/// </summary>
		/// <remarks>
		/// The summary dialog may be reused to configures various columns while maintaining the same
		/// summary if applicable to the new column. For example, you may have a single summary dialog,
		/// which pops up whenever the user wants to choose a summary. Based upon the index of the row,
		/// or column band, or column, you may show the dialog configured for that new column.
		/// </remarks>
		/// <param name="column">Associated column, which may be assessed for available summaries.</param>
		/// <returns>True if the user confirmed the dialog and the summaries were synchronized; otherwise false.</returns>
		internal bool Show( UltraGridColumn column )
		{
			if ( column == null || column.Band == null || column.DataType == null )
				throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_149"), Shared.SR.GetString("LE_ArgumentNullException_103"));

			// Tell the summary control
			//
			this.summaryControl.Column	= column;

			// Bounds.
			//
			IWin32Window	owner	= null;

			try
			{
				owner  = column.Layout.Grid.EditorContainerControl.FindForm( );

			}
			catch ( Exception )
			{
			}

			this.Icon = this.summaryControl.IconDialog;
			

			// Show the dialog; the owner may be null if none could be found.
			//
			DialogResult	dialogResult = this.ShowDialog( owner );

			//  First check the dialog's return value to determine if the user clicked OK or Cancel.
			//  Then pass this to our Column to synchronize the summaries with the Context Menu.
			//
			bool returnValue = false;

			if ( DialogResult.OK == dialogResult )
				 returnValue = this.summaryControl.SynchronizeSummaries( );
			

			return returnValue;
		}
		#endregion 	// Show

    #endregion 	// Methods
	}
	
	#region SummaryDialogSettings

	/// <summary>
	/// Provides access to the settings for the <see cref="SummaryDialog"/> for a <see cref="UltraGridLayout"/>
	/// </summary>
	public class SummaryDialogSettings : SubObjectBase
	{
		#region Member variables

		private Icon iconDialog;
		private Icon iconDefault;

		private Image imageUsedToCreateDefaultIcon;

		private bool iconDialogAssigned;

		private Image imageAverage;
		private Image imageAverageFromResource;
		private bool imageAverageAssigned;

		private Image imageCount;
		private Image imageCountFromResource;
		private bool imageCountAssigned;

		private Image imageMaximum;
		private Image imageMaximumFromResource;
		private bool imageMaximumAssigned;

		private Image imageMinimum;
		private Image imageMinimumFromResource;
		private bool imageMinimumAssigned;

		private Image imageNone;
		private Image imageNoneFromResource;
		private bool imageNoneAssigned;
		
		private Image imageSum;
		private Image imageSumFromResource;
		private bool imageSumAssigned;

		UltraGridLayout layout;

		#endregion Member variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="SummaryDialogSettings"/> instance
		/// </summary>
		/// <param name="layout">The <see cref="UltraGridLayout"/> associated with this object</param>
		public SummaryDialogSettings( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region OnDispose

		/// <summary>
		/// Allows the object to free its resources
		/// </summary>
		protected override void OnDispose()
		{
			object val = null;
			if ( this.imageAverageFromResource != null )
			{
				if ( StyleUtils.GetCachedPropertyVal(layout, StyleUtils.CustomProperty.SummaryDialogImageAverage, out val) && !object.Equals( val, this.imageAverageFromResource ) )
					this.imageAverageFromResource.Dispose( );

				this.imageAverageFromResource = null;
			}

			if ( this.imageCountFromResource != null )
			{
				if ( StyleUtils.GetCachedPropertyVal(layout, StyleUtils.CustomProperty.SummaryDialogImageCount, out val) && !object.Equals( val, this.imageCountFromResource ) )
					this.imageCountFromResource.Dispose( );

				this.imageCountFromResource = null;
			}

			if ( this.imageMaximumFromResource != null )
			{
				if ( StyleUtils.GetCachedPropertyVal(layout, StyleUtils.CustomProperty.SummaryDialogImageMaximum, out val) && !object.Equals( val, this.imageMaximumFromResource ) )
					this.imageMaximumFromResource.Dispose( );

				this.imageMaximumFromResource = null;
			}

			if ( this.imageMinimumFromResource != null )
			{
				if ( StyleUtils.GetCachedPropertyVal(layout, StyleUtils.CustomProperty.SummaryDialogImageMinimum, out val) && !object.Equals( val, this.imageMinimumFromResource ) )
					this.imageMinimumFromResource.Dispose( );

				this.imageMinimumFromResource = null;
			}

			if ( this.imageNoneFromResource != null )
			{
				if ( StyleUtils.GetCachedPropertyVal(layout, StyleUtils.CustomProperty.SummaryDialogImageNone, out val) && !object.Equals( val, this.imageNoneFromResource ) )
					this.imageNoneFromResource.Dispose( );

				this.imageNoneFromResource = null;
			}

			if ( this.imageSumFromResource != null )
			{
				if ( StyleUtils.GetCachedPropertyVal(layout, StyleUtils.CustomProperty.SummaryDialogImageSum, out val) && !object.Equals( val, this.imageSumFromResource ) )
					this.imageSumFromResource.Dispose( );

				this.imageSumFromResource = null;
			}

			if ( this.iconDefault != null )
			{
				if ( StyleUtils.GetCachedPropertyVal(layout, StyleUtils.CustomProperty.SummaryDialogIcon, out val) && !object.Equals( val, this.iconDefault ) )
					this.iconDefault.Dispose( );

				this.iconDefault = null;
			}

			this.iconDialog = null;
			this.imageUsedToCreateDefaultIcon = null;

			this.imageAverage = null;
			this.imageCount = null;
			this.imageMaximum = null;
			this.imageMinimum = null;
			this.imageNone = null;
			this.imageSum = null;

			this.layout = null;

			base.OnDispose();
		}

		#endregion OnDispose

		#endregion Base Class Overrides

		#region Properties

		#region Public Properties

		#region IconDialog

		/// <summary>
		/// Icon for <see cref="SummaryDialog"/>
		/// </summary>
		/// <seealso cref="ResetIconDialog"/>
		/// <seealso cref="ShouldSerializeIconDialog"/>
		[ LocalizedDescription("LDR_SummaryDialogSettings_IconDialog" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public System.Drawing.Icon IconDialog
		{
			get 
			{ 
				return this.IconDialogResolved;
			}
			set 
			{ 
				this.iconDialogAssigned = !Object.Equals(value, this.IconDefault);

				this.iconDialog = this.iconDialogAssigned ? value : null;

				StyleUtils.DirtyCachedPropertyVals(this.layout);
			}
		}

		/// <summary>
		/// Resets <see cref="IconDialog"/> to its default value.
		/// </summary>
		/// <seealso cref="IconDialog"/>
		/// <seealso cref="ShouldSerializeIconDialog"/>
		public void ResetIconDialog()
		{
			this.iconDialogAssigned = false;
			this.iconDialog = null;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <seealso cref="ResetIconDialog"/>
		/// <seealso cref="IconDialog"/>
		public bool ShouldSerializeIconDialog()
		{
			return this.iconDialogAssigned;
		}

		#endregion IconDialog

		#region IconDialogResolved

		/// <summary>
		/// Resolved icon for <see cref="SummaryDialog"/>
		/// </summary>
		public System.Drawing.Icon IconDialogResolved
		{
			get 
			{
				return (Icon)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogIcon, this.iconDialog, null, this.iconDialogAssigned ? null : this.IconDefault);
			}
		}

		#endregion IconDialogResolved

		#region ImageAverage

		/// <summary>
		/// Image for Average button in <see cref="SummaryDialog"/>
		/// </summary>
		/// <seealso cref="ResetImageAverage"/>
		/// <seealso cref="ShouldSerializeImageAverage"/>
		[ LocalizedDescription("LDR_SummaryDialogSettings_ImageAverage" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public Image ImageAverage
		{
			get 
			{ 
				return this.ImageAverageResolved;
			}
			set 
			{ 
				this.imageAverageAssigned = !Object.Equals(value, this.ImageAverageFromResource);

				this.imageAverage = this.imageAverageAssigned ? value : null;

				StyleUtils.DirtyCachedPropertyVals(this.layout);
			}
		}

		/// <summary>
		/// Resets <see cref="ImageAverage"/> to its default value.
		/// </summary>
		/// <seealso cref="ImageAverage"/>
		/// <seealso cref="ShouldSerializeImageAverage"/>
		public void ResetImageAverage()
		{
			this.imageAverageAssigned = false;
			this.imageAverage = null;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <seealso cref="ResetImageAverage"/>
		/// <seealso cref="ImageAverage"/>
		public bool ShouldSerializeImageAverage()
		{
			return this.imageAverageAssigned;
		}

		#endregion ImageAverage

		#region ImageAverageResolved

		/// <summary>
		/// Resolved image for the Average button.
		/// </summary>
		public Image ImageAverageResolved
		{
			get 
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageAverage, this.imageAverage, null, this.imageAverageAssigned ? null : this.ImageAverageFromResource);
			}
		}

		#endregion ImageAverageResolved

		#region ImageCount

		/// <summary>
		/// Image for Count button in <see cref="SummaryDialog"/>
		/// </summary>
		/// <seealso cref="ResetImageCount"/>
		/// <seealso cref="ShouldSerializeImageCount"/>
		[ LocalizedDescription("LDR_SummaryDialogSettings_ImageCount" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public Image ImageCount
		{
			get 
			{ 
				return this.ImageCountResolved;
			}
			set 
			{ 
				this.imageCountAssigned = !Object.Equals(value, this.ImageCountFromResource);

				this.imageCount = this.imageCountAssigned ? value : null;

				StyleUtils.DirtyCachedPropertyVals(this.layout);
			}
		}

		/// <summary>
		/// Resets <see cref="ImageCount"/> to its default value.
		/// </summary>
		/// <seealso cref="ImageCount"/>
		/// <seealso cref="ShouldSerializeImageCount"/>
		public void ResetImageCount()
		{
			this.imageCountAssigned = false;
			this.imageCount = null;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <seealso cref="ResetImageCount"/>
		/// <seealso cref="ImageCount"/>
		public bool ShouldSerializeImageCount()
		{
			return this.imageCountAssigned;
		}

		#endregion ImageCount

		#region ImageCountResolved

		/// <summary>
		/// Resolved image for the Count button.
		/// </summary>
		public Image ImageCountResolved
		{
			get 
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageCount, this.imageCount, null, this.imageCountAssigned ? null : this.ImageCountFromResource);
			}
		}

		#endregion ImageCountResolved

		#region ImageMaximum

		/// <summary>
		/// Image for Maximum button in <see cref="SummaryDialog"/>
		/// </summary>
		/// <seealso cref="ResetImageMaximum"/>
		/// <seealso cref="ShouldSerializeImageMaximum"/>
		[ LocalizedDescription("LDR_SummaryDialogSettings_ImageMaximum" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public Image ImageMaximum
		{
			get 
			{ 
				return this.ImageMaximumResolved;
			}
			set 
			{ 
				this.imageMaximumAssigned = !Object.Equals(value, this.ImageMaximumFromResource);

				this.imageMaximum = this.imageMaximumAssigned ? value : null;

				StyleUtils.DirtyCachedPropertyVals(this.layout);
			}
		}

		/// <summary>
		/// Resets <see cref="ImageMaximum"/> to its default value.
		/// </summary>
		/// <seealso cref="ImageMaximum"/>
		/// <seealso cref="ShouldSerializeImageMaximum"/>
		public void ResetImageMaximum()
		{
			this.imageMaximumAssigned = false;
			this.imageMaximum = null;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <seealso cref="ResetImageMaximum"/>
		/// <seealso cref="ImageMaximum"/>
		public bool ShouldSerializeImageMaximum()
		{
			return this.imageMaximumAssigned;
		}

		#endregion ImageMaximum

		#region ImageMaximumResolved

		/// <summary>
		/// Resolved image for the Maximum button.
		/// </summary>
		public Image ImageMaximumResolved
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageMaximum, this.imageMaximum, null, this.imageMaximumAssigned ? null : this.ImageMaximumFromResource);
			}
		}

		#endregion ImageMaximumResolved

		#region ImageMinimum

		/// <summary>
		/// Image for Minimum button in <see cref="SummaryDialog"/>
		/// </summary>
		/// <seealso cref="ResetImageMinimum"/>
		/// <seealso cref="ShouldSerializeImageMinimum"/>
		[ LocalizedDescription("LDR_SummaryDialogSettings_ImageMinimum" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public Image ImageMinimum
		{
			get 
			{ 
				return this.ImageMinimumResolved;
			}
			set 
			{ 
				this.imageMinimumAssigned = !Object.Equals(value, this.ImageMinimumFromResource);

				this.imageMinimum = this.imageMinimumAssigned ? value : null;

				StyleUtils.DirtyCachedPropertyVals(this.layout);
			}
		}

		/// <summary>
		/// Resets <see cref="ImageMinimum"/> to its default value.
		/// </summary>
		/// <seealso cref="ImageMinimum"/>
		/// <seealso cref="ShouldSerializeImageMinimum"/>
		public void ResetImageMinimum()
		{
			this.imageMinimumAssigned = false;
			this.imageMinimum = null;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <seealso cref="ResetImageMinimum"/>
		/// <seealso cref="ImageMinimum"/>
		public bool ShouldSerializeImageMinimum()
		{
			return this.imageMinimumAssigned;
		}

		#endregion ImageMinimum

		#region ImageMinimumResolved

		/// <summary>
		/// Resolved image for the Minimum button.
		/// </summary>
		public Image ImageMinimumResolved
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageMinimum, this.imageMinimum, null, this.imageMinimumAssigned ? null : this.ImageMinimumFromResource);
			}
		}

		#endregion ImageMinimumResolved

		#region ImageNone

		/// <summary>
		/// Image for None button in <see cref="SummaryDialog"/>
		/// </summary>
		/// <seealso cref="ResetImageNone"/>
		/// <seealso cref="ShouldSerializeImageNone"/>
		[ LocalizedDescription("LDR_SummaryDialogSettings_ImageNone" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public Image ImageNone
		{
			get 
			{ 
				return this.ImageNoneResolved;
			}
			set 
			{ 
				this.imageNoneAssigned = !Object.Equals(value, this.ImageNoneFromResource);

				this.imageNone = this.imageNoneAssigned ? value : null;

				StyleUtils.DirtyCachedPropertyVals(this.layout);
			}
		}

		/// <summary>
		/// Resets <see cref="ImageNone"/> to its default value.
		/// </summary>
		/// <seealso cref="ImageNone"/>
		/// <seealso cref="ShouldSerializeImageNone"/>
		public void ResetImageNone()
		{
			this.imageNoneAssigned = false;
			this.imageNone = null;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <seealso cref="ResetImageNone"/>
		/// <seealso cref="ImageNone"/>
		public bool ShouldSerializeImageNone()
		{
			return this.imageNoneAssigned;
		}

		#endregion ImageNone

		#region ImageNoneResolved

		/// <summary>
		/// Resolved image for the None button.
		/// </summary>
		public Image ImageNoneResolved
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageNone, this.imageNone, null, this.imageNoneAssigned ? null : this.ImageNoneFromResource);
			}
		}

		#endregion ImageNoneResolved

		#region ImageSum

		/// <summary>
		/// Image for Sum button in <see cref="SummaryDialog"/>
		/// </summary>
		/// <seealso cref="ResetImageSum"/>
		/// <seealso cref="ShouldSerializeImageSum"/>
		[ LocalizedDescription("LDR_SummaryDialogSettings_ImageSum" ) ]
		[ LocalizedCategory("LC_Appearance") ]
		public Image ImageSum
		{
			get 
			{ 
				return this.ImageSumResolved;
			}
			set 
			{ 
				this.imageSumAssigned = !Object.Equals(value, this.ImageSumFromResource);

				this.imageSum = this.imageSumAssigned ? value : null;

				StyleUtils.DirtyCachedPropertyVals(this.layout);
			}
		}

		/// <summary>
		/// Resets <see cref="ImageSum"/> to its default value.
		/// </summary>
		/// <seealso cref="ImageSum"/>
		/// <seealso cref="ShouldSerializeImageSum"/>
		public void ResetImageSum()
		{
			this.imageSumAssigned = false;
			this.imageSum = null;
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <seealso cref="ResetImageSum"/>
		/// <seealso cref="ImageSum"/>
		public bool ShouldSerializeImageSum()
		{
			return this.imageSumAssigned;
		}

		#endregion ImageSum

		#region ImageSumResolved

		/// <summary>
		/// Resolved image for the Sum button.
		/// </summary>
		public Image ImageSumResolved
		{
			get
			{
				return (Image)StyleUtils.GetCachedPropertyVal(this.layout, StyleUtils.CustomProperty.SummaryDialogImageSum, this.imageSum, null, this.imageSumAssigned ? null : this.ImageSumFromResource);
			}
		}

		#endregion ImageSumResolved

		#endregion Public Properties

		#region Private Properties

		#region IconDefault

		private Icon IconDefault
		{
			get
			{
				Image image = this.layout.SummaryButtonImage;

				if ( !Object.Equals(this.imageUsedToCreateDefaultIcon, image) )
				{
					using ( Bitmap bmp = new Bitmap(image) )
					{
						bmp.MakeTransparent( );
						this.iconDefault = Icon.FromHandle(bmp.GetHicon());

						this.imageUsedToCreateDefaultIcon = image;
					}
				}

				return this.iconDefault;
			}
		}

		#endregion IconDefault

		#region Image resources

		private Image ImageAverageFromResource
		{
			get 
			{
				if ( this.imageAverageFromResource == null )
					this.imageAverageFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Average.png" );

				return this.imageAverageFromResource;

			}
		}

		private Image ImageCountFromResource
		{
			get 
			{
				if ( this.imageCountFromResource == null )
					this.imageCountFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Count.png" );

				return this.imageCountFromResource;
			}
		}

		private Image ImageMaximumFromResource
		{
			get 
			{
				if ( this.imageMaximumFromResource == null )
					this.imageMaximumFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Max.png" );

				return this.imageMaximumFromResource;

			}
		}

		private Image ImageMinimumFromResource
		{
			get 
			{
				if ( this.imageMinimumFromResource == null )
					this.imageMinimumFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Min.png" );

				return this.imageMinimumFromResource;
			}
		}

		private Image ImageNoneFromResource
		{
			get 
			{
				if ( this.imageNoneFromResource == null )
					this.imageNoneFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_None.png" );

				return this.imageNoneFromResource;
			}
		}

		private Image ImageSumFromResource
		{
			get 
			{
				if ( this.imageSumFromResource == null )
					this.imageSumFromResource = UltraGridLayout.GetImageFromResourse( "Images.SummaryDialog_Sum.png" );

				return this.imageSumFromResource;
			}
		}

		#endregion Image resources

		#endregion Private Properties

		#endregion Properties
	}

	#endregion SummaryDialogSettings
}
