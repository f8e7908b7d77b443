/*
 * Shows license and product details for a licensed component in a fixed-size dialog. The
 * constructor checks the component's type before building any controls. On Load, the component's
 * license fills the header, the product information panel and the feature comments. Localized
 * captions then replace the designer text, and blank captions hide the rows they head. Opacity
 * then starts at zero and a timer raises it in steps. A layout handler chains the footer labels
 * and links left to right, so their positions follow whatever widths their auto-sized text gives
 * them.
 */
namespace Infragistics.Shared
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;


	/// <summary>
	/// Dialog that displays product and license information for a licensed component.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
    [System.Runtime.InteropServices.ComVisible( false )]
	public sealed class AboutDialog : System.Windows.Forms.Form
	{
		#region Private members

		/// <summary>
		/// Holds components created at runtime, such as the fade-in timer. FadeIn creates it when
		/// it is still null, and Dispose disposes it together with what it contains.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.LinkLabel linkLabel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.Label lblComponentName;
		/// <summary>
		/// Address opened by linkLabel1. The link's visible text is set separately in
		/// InitializeComponent, so changing one does not change the other.
		/// </summary>
		private readonly string defaultInfragisticsURL = "http://www.component-vendor.example";
		/// <summary>
		/// Set once by the constructor. About_Load reads its License and its concrete type's
		/// assembly.
		/// </summary>
		private IUltraLicensedComponent licensedComponent;
		private System.Windows.Forms.Label lblProductKey;
		private System.Windows.Forms.Label lblUserName;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label lblCompanyName;
		private System.Windows.Forms.Label lblExpirationDate;
		private System.Windows.Forms.Button cmdCxl;
		private System.Windows.Forms.Label lblCommentsTitle;
		private System.Windows.Forms.Label lblComment1Title;
		private System.Windows.Forms.Label lblComment2Title;
		private System.Windows.Forms.Label lblComment2Text;
		private System.Windows.Forms.Label lblComment3Text;
		private System.Windows.Forms.Label lblComment1Text;
		private System.Windows.Forms.Label lblComment3Title;
		private System.Windows.Forms.Label lblCommentsSummary;
		private System.Windows.Forms.Label lblComment1Bullet;
		private System.Windows.Forms.Label lblComment2Bullet;
		private System.Windows.Forms.Label lblComment3Bullet;
		private System.Windows.Forms.Label labelProductInformationHeader;
		private System.Windows.Forms.Label labelProductKeyHeader;
		private System.Windows.Forms.Label labelRegisteredToHeader;
		private System.Windows.Forms.Label labelVersionHeader;
		private System.Windows.Forms.Label labelStatusHeader;
		private System.Windows.Forms.Label labelExpirationHeader;
		private System.Windows.Forms.Label labelVisitUsAt;
		private System.Windows.Forms.Panel panelProductInformation;
		private System.Windows.Forms.Panel panelHeader;
		private System.Windows.Forms.LinkLabel linkLabelSecondary;
		private System.Windows.Forms.Label lblSecondaryLink;
		/// <summary>
		/// Not created by InitializeComponent. It stays null until FadeIn runs during Load.
		/// </summary>
		private System.Windows.Forms.Timer fadeInTimer;
		#endregion //Private members


		/// <summary>
		/// The constructor for this dialog object.
		/// </summary>
		/// <param name="licensedComponent">The licensed component whose information is displayed</param>
		public AboutDialog( IUltraLicensedComponent licensedComponent ) 
		{
			this.licensedComponent = licensedComponent;

			// The component's type must pass DisposableObject.HasSamePublicKey or construction
			// stops here with NotSupportedException, before any control exists. A null component
			// instead throws NullReferenceException from GetType.
			if (DisposableObject.HasSamePublicKey(this.licensedComponent.GetType() ) == false)
			{
				throw new NotSupportedException( SR.GetUncustomizedString( "LE_NotSupportedException_0" ) );
			}

			// Controls are built only after the type check has passed.
			this.InitializeComponent();
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on explicit disposal. The finalizer path
			// (disposing false) goes straight to the base class.
			if( disposing )
			{
				if( this.components != null )
				{
					this.components.Dispose();	
				}
			}

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.cmdOK = new System.Windows.Forms.Button();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.lblComponentName = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.lblCommentsTitle = new System.Windows.Forms.Label();
            this.lblComment2Text = new System.Windows.Forms.Label();
            this.lblComment3Text = new System.Windows.Forms.Label();
            this.lblComment1Text = new System.Windows.Forms.Label();
            this.lblCommentsSummary = new System.Windows.Forms.Label();
            this.lblComment1Title = new System.Windows.Forms.Label();
            this.lblComment2Title = new System.Windows.Forms.Label();
            this.lblComment3Title = new System.Windows.Forms.Label();
            this.panelProductInformation = new System.Windows.Forms.Panel();
            this.labelProductInformationHeader = new System.Windows.Forms.Label();
            this.labelProductKeyHeader = new System.Windows.Forms.Label();
            this.lblProductKey = new System.Windows.Forms.Label();
            this.labelRegisteredToHeader = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.labelVersionHeader = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.labelStatusHeader = new System.Windows.Forms.Label();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.labelExpirationHeader = new System.Windows.Forms.Label();
            this.lblExpirationDate = new System.Windows.Forms.Label();
            this.labelVisitUsAt = new System.Windows.Forms.Label();
            this.cmdCxl = new System.Windows.Forms.Button();
            this.lblComment1Bullet = new System.Windows.Forms.Label();
            this.lblComment2Bullet = new System.Windows.Forms.Label();
            this.lblComment3Bullet = new System.Windows.Forms.Label();
            this.lblSecondaryLink = new System.Windows.Forms.Label();
            this.linkLabelSecondary = new System.Windows.Forms.LinkLabel();
            this.panelHeader.SuspendLayout();
            this.panelProductInformation.SuspendLayout();
            this.SuspendLayout();
            //
            // cmdOK
            //
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdOK.BackgroundImage")));
            this.cmdOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.FlatAppearance.BorderSize = 0;
            this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdOK.Font = new System.Drawing.Font("Arial", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdOK.ForeColor = System.Drawing.Color.White;
            this.cmdOK.Location = new System.Drawing.Point(487, 358);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(64, 21);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            //
            // panelHeader
            //
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.panelHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelHeader.BackgroundImage")));
            this.panelHeader.Controls.Add(this.lblComponentName);
            this.panelHeader.Controls.Add(this.lblProductName);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.Size = new System.Drawing.Size(562, 75);
            this.panelHeader.TabIndex = 0;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            //
            // lblComponentName
            //
            this.lblComponentName.BackColor = System.Drawing.Color.Transparent;
            this.lblComponentName.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComponentName.ForeColor = System.Drawing.Color.White;
            this.lblComponentName.Location = new System.Drawing.Point(12, 37);
            this.lblComponentName.Name = "lblComponentName";
            this.lblComponentName.Size = new System.Drawing.Size(355, 21);
            this.lblComponentName.TabIndex = 2;
            this.lblComponentName.Text = "Component Name";
            this.lblComponentName.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            //
            // lblProductName
            //
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.Font = new System.Drawing.Font("Arial", 17f, System.Drawing.FontStyle.Bold);
            this.lblProductName.ForeColor = System.Drawing.Color.White;
            this.lblProductName.Location = new System.Drawing.Point(9, 5);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(416, 29);
            this.lblProductName.TabIndex = 1;
            this.lblProductName.Text = "Product Name";
            //
            // label1
            //
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 12f, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(228, 407);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "Infragistics, Inc.";
            //
            // linkLabel1
            //
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel1.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.linkLabel1.ForeColor = System.Drawing.Color.Black;
            this.linkLabel1.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(180)), ((System.Byte)(239)));
            this.linkLabel1.Location = new System.Drawing.Point(68, 361);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(141, 13);
            this.linkLabel1.TabIndex = 4;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "http://www.component-vendor.example";
            this.linkLabel1.VisitedLinkColor = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(180)), ((System.Byte)(239)));
            this.linkLabel1.MouseLeave += new System.EventHandler(this.linkLabel1_MouseLeave);
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.linkLabel1.MouseEnter += new System.EventHandler(this.linkLabel1_MouseEnter);
            //
            // lblCommentsTitle
            //
            this.lblCommentsTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblCommentsTitle.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCommentsTitle.ForeColor = System.Drawing.Color.Black;
            this.lblCommentsTitle.Location = new System.Drawing.Point(12, 87);
            this.lblCommentsTitle.Name = "lblCommentsTitle";
            this.lblCommentsTitle.Size = new System.Drawing.Size(322, 31);
            this.lblCommentsTitle.TabIndex = 7;
            this.lblCommentsTitle.Text = "All Infragistics WinForms components include support for:";
            //
            // lblComment2Text
            //
            this.lblComment2Text.BackColor = System.Drawing.Color.Transparent;
            this.lblComment2Text.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComment2Text.ForeColor = System.Drawing.Color.Black;
            this.lblComment2Text.Location = new System.Drawing.Point(167, 173);
            this.lblComment2Text.Name = "lblComment2Text";
            this.lblComment2Text.Size = new System.Drawing.Size(160, 40);
            this.lblComment2Text.TabIndex = 7;
            this.lblComment2Text.Text = "this is a multi-line description for feature 2 (up to 3 lines of text)";
            this.lblComment2Text.MouseLeave += new System.EventHandler(this.lblComment2Text_MouseLeave);
            this.lblComment2Text.MouseEnter += new System.EventHandler(this.lblComment2Text_MouseEnter);
            //
            // lblComment3Text
            //
            this.lblComment3Text.BackColor = System.Drawing.Color.Transparent;
            this.lblComment3Text.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComment3Text.ForeColor = System.Drawing.Color.Black;
            this.lblComment3Text.Location = new System.Drawing.Point(167, 221);
            this.lblComment3Text.Name = "lblComment3Text";
            this.lblComment3Text.Size = new System.Drawing.Size(160, 40);
            this.lblComment3Text.TabIndex = 7;
            this.lblComment3Text.Text = "this is a multi-line description for feature 3 (up to 3 lines of text)";
            this.lblComment3Text.MouseLeave += new System.EventHandler(this.lblComment3Text_MouseLeave);
            this.lblComment3Text.MouseEnter += new System.EventHandler(this.lblComment3Text_MouseEnter);
            //
            // lblComment1Text
            //
            this.lblComment1Text.BackColor = System.Drawing.Color.Transparent;
            this.lblComment1Text.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComment1Text.ForeColor = System.Drawing.Color.Black;
            this.lblComment1Text.Location = new System.Drawing.Point(167, 125);
            this.lblComment1Text.Name = "lblComment1Text";
            this.lblComment1Text.Size = new System.Drawing.Size(160, 40);
            this.lblComment1Text.TabIndex = 7;
            this.lblComment1Text.Text = "this is a multi-line description for feature 1.  (up to 3 lines of text)";
            this.lblComment1Text.MouseLeave += new System.EventHandler(this.lblComment1Text_MouseLeave);
            this.lblComment1Text.MouseEnter += new System.EventHandler(this.lblComment1Text_MouseEnter);
            //
            // lblCommentsSummary
            //
            this.lblCommentsSummary.BackColor = System.Drawing.Color.Transparent;
            this.lblCommentsSummary.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCommentsSummary.ForeColor = System.Drawing.Color.Black;
            this.lblCommentsSummary.Location = new System.Drawing.Point(12, 278);
            this.lblCommentsSummary.Name = "lblCommentsSummary";
            this.lblCommentsSummary.Size = new System.Drawing.Size(322, 56);
            this.lblCommentsSummary.TabIndex = 7;
            this.lblCommentsSummary.Text = resources.GetString("lblCommentsSummary.Text");
            //
            // lblComment1Title
            //
            this.lblComment1Title.BackColor = System.Drawing.Color.Transparent;
            this.lblComment1Title.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComment1Title.ForeColor = System.Drawing.Color.Black;
            this.lblComment1Title.Location = new System.Drawing.Point(39, 126);
            this.lblComment1Title.Name = "lblComment1Title";
            this.lblComment1Title.Size = new System.Drawing.Size(120, 32);
            this.lblComment1Title.TabIndex = 7;
            this.lblComment1Title.Text = "Feature 1";
            this.lblComment1Title.MouseLeave += new System.EventHandler(this.lblComment1Title_MouseLeave);
            this.lblComment1Title.MouseEnter += new System.EventHandler(this.lblComment1Title_MouseEnter);
            //
            // lblComment2Title
            //
            this.lblComment2Title.BackColor = System.Drawing.Color.Transparent;
            this.lblComment2Title.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComment2Title.ForeColor = System.Drawing.Color.Black;
            this.lblComment2Title.Location = new System.Drawing.Point(39, 174);
            this.lblComment2Title.Name = "lblComment2Title";
            this.lblComment2Title.Size = new System.Drawing.Size(120, 32);
            this.lblComment2Title.TabIndex = 7;
            this.lblComment2Title.Text = "Feature 2";
            this.lblComment2Title.MouseLeave += new System.EventHandler(this.lblComment2Title_MouseLeave);
            this.lblComment2Title.MouseEnter += new System.EventHandler(this.lblComment2Title_MouseEnter);
            //
            // lblComment3Title
            //
            this.lblComment3Title.BackColor = System.Drawing.Color.Transparent;
            this.lblComment3Title.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblComment3Title.ForeColor = System.Drawing.Color.Black;
            this.lblComment3Title.Location = new System.Drawing.Point(38, 222);
            this.lblComment3Title.Name = "lblComment3Title";
            this.lblComment3Title.Size = new System.Drawing.Size(120, 32);
            this.lblComment3Title.TabIndex = 7;
            this.lblComment3Title.Text = "Feature 3";
            this.lblComment3Title.MouseLeave += new System.EventHandler(this.lblComment3Title_MouseLeave);
            this.lblComment3Title.MouseEnter += new System.EventHandler(this.lblComment3Title_MouseEnter);
            //
            // panelProductInformation
            //
            this.panelProductInformation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelProductInformation.BackColor = System.Drawing.Color.Transparent;
            this.panelProductInformation.Controls.Add(this.labelProductInformationHeader);
            this.panelProductInformation.Controls.Add(this.labelProductKeyHeader);
            this.panelProductInformation.Controls.Add(this.lblProductKey);
            this.panelProductInformation.Controls.Add(this.labelRegisteredToHeader);
            this.panelProductInformation.Controls.Add(this.lblUserName);
            this.panelProductInformation.Controls.Add(this.labelVersionHeader);
            this.panelProductInformation.Controls.Add(this.lblVersion);
            this.panelProductInformation.Controls.Add(this.lblStatus);
            this.panelProductInformation.Controls.Add(this.labelStatusHeader);
            this.panelProductInformation.Controls.Add(this.lblCompanyName);
            this.panelProductInformation.Controls.Add(this.labelExpirationHeader);
            this.panelProductInformation.Controls.Add(this.lblExpirationDate);
            this.panelProductInformation.Location = new System.Drawing.Point(344, 90);
            this.panelProductInformation.Name = "panelProductInformation";
            this.panelProductInformation.Size = new System.Drawing.Size(208, 244);
            this.panelProductInformation.TabIndex = 9;
            this.panelProductInformation.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            //
            // labelProductInformationHeader
            //
            this.labelProductInformationHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelProductInformationHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelProductInformationHeader.ForeColor = System.Drawing.Color.Black;
            this.labelProductInformationHeader.Location = new System.Drawing.Point(8, 8);
            this.labelProductInformationHeader.Name = "labelProductInformationHeader";
            this.labelProductInformationHeader.Size = new System.Drawing.Size(176, 16);
            this.labelProductInformationHeader.TabIndex = 7;
            this.labelProductInformationHeader.Text = "Product Information";
            //
            // labelProductKeyHeader
            //
            this.labelProductKeyHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelProductKeyHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelProductKeyHeader.ForeColor = System.Drawing.Color.Black;
            this.labelProductKeyHeader.Location = new System.Drawing.Point(8, 134);
            this.labelProductKeyHeader.Name = "labelProductKeyHeader";
            this.labelProductKeyHeader.Size = new System.Drawing.Size(144, 16);
            this.labelProductKeyHeader.TabIndex = 7;
            this.labelProductKeyHeader.Text = "PRODUCT KEY";
            //
            // lblProductKey
            //
            this.lblProductKey.BackColor = System.Drawing.Color.Transparent;
            this.lblProductKey.Font = new System.Drawing.Font("Tahoma", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblProductKey.ForeColor = System.Drawing.Color.Black;
            this.lblProductKey.Location = new System.Drawing.Point(16, 150);
            this.lblProductKey.Name = "lblProductKey";
            this.lblProductKey.Size = new System.Drawing.Size(184, 16);
            this.lblProductKey.TabIndex = 7;
            this.lblProductKey.Text = "N/A";
            //
            // labelRegisteredToHeader
            //
            this.labelRegisteredToHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelRegisteredToHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelRegisteredToHeader.ForeColor = System.Drawing.Color.Black;
            this.labelRegisteredToHeader.Location = new System.Drawing.Point(8, 168);
            this.labelRegisteredToHeader.Name = "labelRegisteredToHeader";
            this.labelRegisteredToHeader.Size = new System.Drawing.Size(144, 16);
            this.labelRegisteredToHeader.TabIndex = 7;
            this.labelRegisteredToHeader.Text = "REGISTERED TO";
            //
            // lblUserName
            //
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Font = new System.Drawing.Font("Tahoma", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblUserName.ForeColor = System.Drawing.Color.Black;
            this.lblUserName.Location = new System.Drawing.Point(16, 184);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(184, 16);
            this.lblUserName.TabIndex = 7;
            this.lblUserName.Text = "N/A";
            //
            // labelVersionHeader
            //
            this.labelVersionHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelVersionHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelVersionHeader.ForeColor = System.Drawing.Color.Black;
            this.labelVersionHeader.Location = new System.Drawing.Point(8, 66);
            this.labelVersionHeader.Name = "labelVersionHeader";
            this.labelVersionHeader.Size = new System.Drawing.Size(144, 16);
            this.labelVersionHeader.TabIndex = 7;
            this.labelVersionHeader.Text = "VERSION";
            //
            // lblVersion
            //
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.Black;
            this.lblVersion.Location = new System.Drawing.Point(16, 82);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(184, 16);
            this.lblVersion.TabIndex = 7;
            this.lblVersion.Text = "9999.9999.9999.9999";
            //
            // lblStatus
            //
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblStatus.ForeColor = System.Drawing.Color.Gray;
            this.lblStatus.Location = new System.Drawing.Point(16, 48);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(184, 16);
            this.lblStatus.TabIndex = 7;
            this.lblStatus.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            //
            // labelStatusHeader
            //
            this.labelStatusHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelStatusHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelStatusHeader.ForeColor = System.Drawing.Color.Black;
            this.labelStatusHeader.Location = new System.Drawing.Point(8, 32);
            this.labelStatusHeader.Name = "labelStatusHeader";
            this.labelStatusHeader.Size = new System.Drawing.Size(144, 16);
            this.labelStatusHeader.TabIndex = 7;
            this.labelStatusHeader.Text = "STATUS";
            //
            // lblCompanyName
            //
            this.lblCompanyName.BackColor = System.Drawing.Color.Transparent;
            this.lblCompanyName.Font = new System.Drawing.Font("Tahoma", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCompanyName.ForeColor = System.Drawing.Color.Black;
            this.lblCompanyName.Location = new System.Drawing.Point(16, 200);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(184, 16);
            this.lblCompanyName.TabIndex = 7;
            //
            // labelExpirationHeader
            //
            this.labelExpirationHeader.BackColor = System.Drawing.Color.Transparent;
            this.labelExpirationHeader.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelExpirationHeader.ForeColor = System.Drawing.Color.Black;
            this.labelExpirationHeader.Location = new System.Drawing.Point(8, 100);
            this.labelExpirationHeader.Name = "labelExpirationHeader";
            this.labelExpirationHeader.Size = new System.Drawing.Size(144, 16);
            this.labelExpirationHeader.TabIndex = 7;
            this.labelExpirationHeader.Text = "EXPIRATION";
            //
            // lblExpirationDate
            //
            this.lblExpirationDate.BackColor = System.Drawing.Color.Transparent;
            this.lblExpirationDate.Font = new System.Drawing.Font("Tahoma", 7f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblExpirationDate.ForeColor = System.Drawing.Color.Black;
            this.lblExpirationDate.Location = new System.Drawing.Point(16, 116);
            this.lblExpirationDate.Name = "lblExpirationDate";
            this.lblExpirationDate.Size = new System.Drawing.Size(184, 16);
            this.lblExpirationDate.TabIndex = 7;
            this.lblExpirationDate.Text = "N/A";
            //
            // labelVisitUsAt
            //
            this.labelVisitUsAt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelVisitUsAt.AutoSize = true;
            this.labelVisitUsAt.BackColor = System.Drawing.Color.Transparent;
            this.labelVisitUsAt.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelVisitUsAt.ForeColor = System.Drawing.Color.Black;
            this.labelVisitUsAt.Location = new System.Drawing.Point(12, 361);
            this.labelVisitUsAt.Name = "labelVisitUsAt";
            this.labelVisitUsAt.Size = new System.Drawing.Size(53, 13);
            this.labelVisitUsAt.TabIndex = 7;
            this.labelVisitUsAt.Text = "Visit us at";
            //
            // cmdCxl
            //
            this.cmdCxl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCxl.Location = new System.Drawing.Point(401, 404);
            this.cmdCxl.Name = "cmdCxl";
            this.cmdCxl.Size = new System.Drawing.Size(80, 32);
            this.cmdCxl.TabIndex = 10;
            this.cmdCxl.TabStop = false;
            this.cmdCxl.Text = "Cancel";
            //
            // lblComment1Bullet
            //
            this.lblComment1Bullet.BackColor = System.Drawing.Color.DarkGray;
            this.lblComment1Bullet.ForeColor = System.Drawing.Color.Black;
            this.lblComment1Bullet.Location = new System.Drawing.Point(23, 129);
            this.lblComment1Bullet.Name = "lblComment1Bullet";
            this.lblComment1Bullet.Size = new System.Drawing.Size(8, 8);
            this.lblComment1Bullet.TabIndex = 11;
            //
            // lblComment2Bullet
            //
            this.lblComment2Bullet.BackColor = System.Drawing.Color.DarkGray;
            this.lblComment2Bullet.ForeColor = System.Drawing.Color.Black;
            this.lblComment2Bullet.Location = new System.Drawing.Point(23, 177);
            this.lblComment2Bullet.Name = "lblComment2Bullet";
            this.lblComment2Bullet.Size = new System.Drawing.Size(8, 8);
            this.lblComment2Bullet.TabIndex = 11;
            //
            // lblComment3Bullet
            //
            this.lblComment3Bullet.BackColor = System.Drawing.Color.DarkGray;
            this.lblComment3Bullet.ForeColor = System.Drawing.Color.Black;
            this.lblComment3Bullet.Location = new System.Drawing.Point(22, 225);
            this.lblComment3Bullet.Name = "lblComment3Bullet";
            this.lblComment3Bullet.Size = new System.Drawing.Size(8, 8);
            this.lblComment3Bullet.TabIndex = 11;
            //
            // lblSecondaryLink
            //
            this.lblSecondaryLink.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblSecondaryLink.AutoSize = true;
            this.lblSecondaryLink.BackColor = System.Drawing.Color.Transparent;
            this.lblSecondaryLink.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecondaryLink.ForeColor = System.Drawing.Color.Black;
            this.lblSecondaryLink.Location = new System.Drawing.Point(222, 361);
            this.lblSecondaryLink.Name = "lblSecondaryLink";
            this.lblSecondaryLink.Size = new System.Drawing.Size(53, 13);
            this.lblSecondaryLink.TabIndex = 12;
            this.lblSecondaryLink.Text = "Visit us at";
            //
            // linkLabelSecondary
            //
            this.linkLabelSecondary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelSecondary.AutoSize = true;
            this.linkLabelSecondary.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelSecondary.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.linkLabelSecondary.ForeColor = System.Drawing.Color.Black;
            this.linkLabelSecondary.LinkColor = System.Drawing.Color.FromArgb(((System.Byte)(30)), ((System.Byte)(180)), ((System.Byte)(239)));
            this.linkLabelSecondary.Location = new System.Drawing.Point(278, 361);
            this.linkLabelSecondary.Name = "linkLabelSecondary";
            this.linkLabelSecondary.Size = new System.Drawing.Size(141, 13);
            this.linkLabelSecondary.TabIndex = 13;
            this.linkLabelSecondary.TabStop = true;
            this.linkLabelSecondary.Text = "http://www.component-vendor.example";
            this.linkLabelSecondary.VisitedLinkColor = System.Drawing.Color.Cyan;
            this.linkLabelSecondary.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSecondary_LinkClicked);
            //
            // AboutDialog
            //
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.cmdCxl;
            this.ClientSize = new System.Drawing.Size(562, 390);
            this.Controls.Add(this.linkLabelSecondary);
            this.Controls.Add(this.lblSecondaryLink);
            this.Controls.Add(this.lblComment1Bullet);
            this.Controls.Add(this.cmdCxl);
            this.Controls.Add(this.panelProductInformation);
            this.Controls.Add(this.lblCommentsTitle);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.lblComment2Text);
            this.Controls.Add(this.lblComment3Text);
            this.Controls.Add(this.lblComment1Text);
            this.Controls.Add(this.lblCommentsSummary);
            this.Controls.Add(this.lblComment1Title);
            this.Controls.Add(this.lblComment2Title);
            this.Controls.Add(this.lblComment3Title);
            this.Controls.Add(this.labelVisitUsAt);
            this.Controls.Add(this.lblComment2Bullet);
            this.Controls.Add(this.lblComment3Bullet);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.Load += new System.EventHandler(this.About_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AboutDialog_Paint);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.AboutDialog_Layout);
            this.panelHeader.ResumeLayout(false);
            this.panelProductInformation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion //Windows Form Designer generated code

		#region Event handlers


		#region cmdOK_Click

		/// <summary>
		/// cmdOK also carries DialogResult.OK and is the AcceptButton, so Enter closes the dialog
		/// too and ShowDialog returns OK.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		#endregion //cmdOK_Click

		#region linkLabel1_LinkClicked
		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Marking the link visited makes VisitedLinkColor apply. Process.Start then hands the
			// address to the shell, and any exception it throws leaves this handler uncaught.
			this.linkLabel1.LinkVisited = true;
			System.Diagnostics.Process.Start( defaultInfragisticsURL );
		}
		#endregion //linkLabel1_LinkClicked

		#region About_Load

		private void About_Load(object sender, System.EventArgs e)
		{
			// Read at load time rather than in the constructor. A dialog can therefore be
			// constructed for a component whose license is missing, and only fail when shown.
			UltraLicense license = this.licensedComponent.License;

			if (license == null)
			{
				throw new NotSupportedException( SR.GetUncustomizedString("LE_NotSupportedException_1") );
			}

			Assembly extender = System.Reflection.Assembly.GetAssembly( this.licensedComponent.GetType() );
			this.lblVersion.Text    = extender.GetName().Version.ToString();

			this.lblProductName.Text   = license.ProductInfo.ProductName;
			this.lblComponentName.Text = license.ComponentName;

			// The window title is a format resource with the component name as its single
			// argument.
			this.Text = SR.GetUncustomizedString("AboutDialogDialogTitle", new object[]{license.ComponentName});
			
			// Order matters here: values and comments are filled first. InitializeLiterals then
			// overwrites the captions, and its visibility checks and lblCompanyName copy depend on
			// those captions already being set.
			this.SetProductInformationLiterals(license);
			this.SetupComments(license);

			this.InitializeLiterals();
			
			// Hack - by making this control initially invisible, and then calling FadeIn
			// after it's been constructed, it gives it a fade-in & smooth appearance
			this.Opacity = 0.00;
			// Opacity must be zero before FadeIn starts the timer, because every tick adds to the
			// current value.
			this.FadeIn();
		}

		#endregion //About_Load

		#region InitializeLiterals

		private void InitializeLiterals()
		{
			this.cmdOK.Text = SR.GetUncustomizedString("AboutDialogOkCaption");
			this.labelExpirationHeader.Text = SR.GetUncustomizedString("AboutDialogExpirationHeader");
			this.labelProductInformationHeader.Text = SR.GetUncustomizedString("AboutDialogProductInformationHeader");
			this.labelProductKeyHeader.Text = SR.GetUncustomizedString("AboutDialogProductKeyHeader");
			this.labelRegisteredToHeader.Text = SR.GetUncustomizedString("AboutDialogRegisteredToHeader");
			this.labelStatusHeader.Text = SR.GetUncustomizedString("AboutDialogStatusHeader");
			this.labelVersionHeader.Text = SR.GetUncustomizedString("AboutDialogVersionHeader");
			this.labelVisitUsAt.Text = SR.GetUncustomizedString("AboutDialogVisitUsAtHeader");
			this.lblSecondaryLink.Text = SR.GetUncustomizedString("AboutDialogLink2Header");
			this.linkLabelSecondary.Text = SR.GetUncustomizedString("AboutDialogLink2URLDisplayText");


			// A row is hidden only when its header caption resource is null or whitespace. An
			// empty value with a non-blank header stays visible.
			HideEmptyLabelControl(this.labelStatusHeader,   this.lblStatus);
			HideEmptyLabelControl(this.labelVersionHeader,  this.lblVersion);
			HideEmptyLabelControl(this.labelExpirationHeader,   this.lblExpirationDate);
			HideEmptyLabelControl(this.labelProductKeyHeader,   this.lblProductKey);
			HideEmptyLabelControl(this.labelRegisteredToHeader,   this.lblUserName);
			HideEmptyLabelControl(this.lblSecondaryLink, this.linkLabelSecondary);

			// The company name sits under the same "registered to" header as the user name, so it
			// copies that row's visibility.
			this.lblCompanyName.Visible = this.lblUserName.Visible;
		}

		#endregion //InitializeLiterals

		#region HideEmptyLabelControl

		/// <summary>
		/// This method can only hide controls, never show them again. Example: header text "  "
		/// trims to length 0, so the header and value are both hidden; header text "VERSION" leaves
		/// both unchanged.
		/// </summary>
		private static void HideEmptyLabelControl(Label labelHeader,  Label labelValue)
		{
			string labelHeaderText = labelHeader.Text;
			if (labelHeaderText == null ||
				labelHeaderText.Trim().Length == 0)
			{
				labelHeader.Visible = false;
				labelValue.Visible = false;
			}
		}

		#endregion //HideEmptyLabelControl

		#region FadeIn

		/// <summary>
		/// Because the timer is added to components, disposing the form also disposes it if it is
		/// still running. Each call creates a new timer and subscribes its own handler.
		/// </summary>
		private void FadeIn()
		{
			if (this.components == null)
			{
				this.components = new System.ComponentModel.Container();
			}

			// Smoothly fade in using Timer/Opacity components
			this.fadeInTimer = new System.Windows.Forms.Timer( this.components );

			// Hook up timer's tick event handler.
			this.fadeInTimer.Tick += new EventHandler( this.OnFadeInTimerTick );

			// Set the timer interval to 100 milliseconds.
			this.fadeInTimer.Interval = 100;

			// Enable timer.
			this.fadeInTimer.Enabled = true;
		}

		/// <summary>
		/// Each 100 ms tick adds 0.15 to Opacity: 0.15, 0.30, … 0.90 after six ticks. The seventh
		/// tick reaches at least 1.0, so the fade takes roughly 0.7 seconds.
		/// </summary>
		private void OnFadeInTimerTick( object source, EventArgs e ) 
		{
			this.Opacity += 0.15;

			// This timer is only used once, at the start of the dialog box being
			// constructed.
			if ( this.Opacity >= 1.0 )
			{
				// Stopping the timer, detaching the handler and disposing it keeps further ticks
				// from changing Opacity once the form is fully opaque.
				this.fadeInTimer.Enabled = false;   		// Turn off timer.
				this.fadeInTimer.Tick -= new EventHandler( this.OnFadeInTimerTick );   // Remove event handler.
				this.fadeInTimer.Dispose();			// Allow object to be garbage collected.
			}
		}

		#endregion //FadeIn

		#region SetupComments

		/// <summary>
		/// Only WinForms and WebForms product types get text from resources. Any other ProductType
		/// leaves the designer's placeholder feature text in place.
		/// </summary>
		private void SetupComments( UltraLicense license )
		{
			switch( license.ProductInfo.Type )
			{
				case ProductType.WinFormsComponent:
					this.lblCommentsTitle.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle");
					this.lblComment1Title.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle1");
					this.lblComment1Text.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsBody1");
					this.lblComment2Title.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle2");
					this.lblComment2Text.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsBody2");
					this.lblComment3Title.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsTitle3");
					this.lblComment3Text.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsBody3");
					this.lblCommentsSummary.Text = SR.GetUncustomizedString("AboutDialogWinFormsCommentsSummary");
					break;
				case ProductType.WebFormsComponent:
					this.lblCommentsTitle.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle");
					this.lblComment1Title.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle1");
					this.lblComment1Text.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsBody1");
					this.lblComment2Title.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle2");
					this.lblComment2Text.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsBody2");
					this.lblComment3Title.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsTitle3");
					this.lblComment3Text.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsBody3");
					this.lblCommentsSummary.Text = SR.GetUncustomizedString("AboutDialogWebFormsCommentsSummary");
					break;
			}
		}

		#endregion //SetupComments

		#region SetProductInformationLiterals

		private void SetProductInformationLiterals( UltraLicense license )
		{
			// Expiration and status text come directly from ProductInfo, with no null check. The
			// Expiration value replaces the designer's "N/A" even when it is empty.
			this.lblExpirationDate.Text = license.ProductInfo.Expiration;
			this.lblStatus.Text         = license.ProductInfo.GetStatusText();
			if ( license.ProductInfo.Status == LicenseStatus.CDKeyValid ||
				license.ProductInfo.Status == LicenseStatus.Licensed )
			{
				// cumbersome syntax is to run this through our security
				// mechanism to ensure that evaluation product keys cannot
				// be persisted inadvertantly
				this.lblProductKey.Text = license.LicenseKeyForDisplay;
			}

			this.lblProductKey.Text = license.ProductInfo.GetKeyText();

			// If there is no registration don't show "Unknown"
			if (license.ProductInfo.UserName != null &&
                license.ProductInfo.UserName != string.Empty )
			{
				// may return null if no licensee is specified
				this.lblUserName.Text = license.ProductInfo.UserName;
			}

			// lblCompanyName has no designer text, so a missing company name leaves that line
			// blank.
			if (license.ProductInfo.CompanyName != null &&
                license.ProductInfo.CompanyName != string.Empty )
			{
				// may return null if no licensee is specified
				this.lblCompanyName.Text = license.ProductInfo.CompanyName;
			}
		}
		#endregion //SetProductInformationLiterals

		#region AboutDialog_Paint
		private void AboutDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void linkLabel1_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void linkLabel1_MouseLeave(object sender, System.EventArgs e)
		{
		}
		#endregion //AboutDialog_Paint

		#region panel2_Paint
		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		#endregion //panel2_Paint

		#endregion //Event handlers

		#region HighlightComment1

		/// <summary>
		/// The title and text labels of each feature route their mouse enter and leave events to
		/// the same HighlightCommentN method. Enter passes true and leave passes false.
		/// </summary>
		private void lblComment1Title_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment1( true );
		}

		private void lblComment1Title_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment1( false );
		}


		private void HighlightComment1(bool turnOn)
		{
		}
		#endregion //HighlightComment1

		#region HighlightComment2

		private void HighlightComment2(bool turnOn)
		{
		}
		#endregion //HighlightComment2

		#region HighlightComment3

		private void HighlightComment3(bool turnOn)
		{
		}
		#endregion //HighlightComment3

		#region lblComment2Title_MouseEnter

		private void lblComment2Title_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment2( true );
		}

		#endregion //lblComment2Title_MouseEnter

		#region lblComment2Title_MouseLeave

		private void lblComment2Title_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment2( false );
		}

		#endregion //lblComment2Title_MouseLeave

		#region lblComment1Text_MouseEnter

		private void lblComment1Text_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment1( true );
		}

		#endregion //lblComment1Text_MouseEnter

		#region lblComment1Text_MouseLeave

		private void lblComment1Text_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment1( false );
		}

		#endregion //lblComment1Text_MouseLeave

		#region lblComment2Text_MouseEnter

		private void lblComment2Text_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment2( true );
		}

		#endregion //lblComment2Text_MouseEnter

		#region lblComment2Text_MouseLeave

		private void lblComment2Text_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment2( false );
		}

		#endregion //lblComment2Text_MouseLeave

		#region lblComment3Title_MouseEnter

		private void lblComment3Title_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment3( true );
		}

		#endregion //lblComment3Title_MouseEnter

		#region lblComment3Title_MouseLeave

		private void lblComment3Title_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment3( false );
		}

		#endregion //lblComment3Title_MouseLeave

		#region lblComment3Text_MouseEnter

		private void lblComment3Text_MouseEnter(object sender, System.EventArgs e)
		{
			this.HighlightComment3( true );
		}

		#endregion //lblComment3Text_MouseEnter

		#region lblComment3Text_MouseLeave

		private void lblComment3Text_MouseLeave(object sender, System.EventArgs e)
		{
			this.HighlightComment3( false );
		}

		#endregion //lblComment3Text_MouseLeave

		#region AboutDialog_Layout

		private void AboutDialog_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			// Every footer control shares labelVisitUsAt's Top, and each one starts where the
			// previous control ends.
			int top = this.labelVisitUsAt.Top;

			// Example with the designer sizes: labelVisitUsAt at x 12, width 53 ends at 65, so
			// linkLabel1 starts at 65. Width 141 ends it at 206, and lblSecondaryLink starts 10
			// pixels later at 216. Width 53 ends that at 269, where linkLabelSecondary starts.
			// Localized text changes these widths, and this handler re-chains the controls on
			// every layout pass.
			this.linkLabel1.Location = new Point(this.labelVisitUsAt.Right, top);
			this.lblSecondaryLink.Location = new Point(this.linkLabel1.Right + 10, top);
			this.linkLabelSecondary.Location = new Point(this.lblSecondaryLink.Right, top);
		}

		#endregion //AboutDialog_Layout

		#region linkLabelSecondary_LinkClicked

		private void linkLabelSecondary_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.linkLabelSecondary.LinkVisited = true;
			// The opened address comes from a string resource separate from
			// AboutDialogLink2URLDisplayText, so the shown text and the target can differ.
			System.Diagnostics.Process.Start( SR.GetUncustomizedString("AboutDialogLink2URL") );
		}

		#endregion //linkLabelSecondary_LinkClicked

	}
}
