using System.Diagnostics.CodeAnalysis;

#region Using directives

using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.Design;
using Infragistics.Win;
using System.Drawing.Design;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion // Using directives

namespace Infragistics.Win.Printing
{
    #region HeaderFooterPageSection

    /// <summary>
    /// Represents a printed section of a page, in this case either the header or footer.
    /// </summary>
    [Serializable]
    public class HeaderFooterPageSection : PageSection
    {
        #region Member Variables

        private const int SectionHeightDefault = -1;

        // Header and Footer Text.
        private string textLeft;
        private string textCenter;
        private string textRight;
        private bool reverseTextOnEvenPages;

        // Fixed height of the header or footer area based on the Height property.
        // When -1 the height will be calculated based on the inputs in CalcuateSectionRect().
        //
        private int height = SectionHeightDefault;

        // Cached boolean value indicating if this page section is the header.
        // 
        private bool isHeader;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the HeaderFooterPageSection class.
        /// </summary>
        /// <param name="document">the <see cref="UltraPrintDocument"/> with which the section is associated</param>
        /// <param name="isHeader">true if the section is the header; false if it is the footer</param>
        public HeaderFooterPageSection(UltraPrintDocument document, bool isHeader)
            : base(document)
        {
            this.isHeader = isHeader;
        }

        #endregion
        
        #region Deserialization Constructor
        /// <summary>
        /// Deserialization ctor
        /// </summary>
        protected HeaderFooterPageSection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {



            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "ReverseTextOnEvenPages":
                        this.reverseTextOnEvenPages = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(bool), this.reverseTextOnEvenPages);
                        break;
                    case "TextLeft":
                        this.textLeft = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.textLeft);
                        break;
                    case "TextRight":
                        this.textRight = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.textRight);
                        break;
                    case "TextCenter":
                        this.textCenter = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(string), this.textCenter);
                        break;
                    case "Height":
                        this.height = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(int), this.height);
                        break;
                }
            }
        }


        #endregion //Deserialization Constructor

        #region Properties

            #region ReverseTextOnEvenPages

        /// <summary>
        /// Gets or sets whether to reverse the page header and footer text on even page numbers. 
        /// The default is False.
        /// </summary>
        /// <remarks>
        /// <p class="body">If the PageSection represents the top or bottom header, and this property is set to true, 
        /// the text of the header/footer section will be reversed on even page numbers. 
        /// Hence, it will appear flush with the page margins regardless if the document is being printed single or double-sided.</p>
        /// <p class="note">Note: If this property is set to <b>true</b>, the text will appear in the same left to right alignment sequence that it occurs in its zero-based string collection. 
        /// Thus, if you want to have a right aligned header text on even pages, you must use the <b>HeaderFooterPageSection.TextLeft</b> property on 
        /// the section because it will be the first item processed in the string collection.</p>
        /// </remarks>
        /// <example>
        /// <p class="code">[Visual Basic] Multi-Line Codeline Examples</p>
        /// <code>
        ///		With UltraPrintDocument1
        ///			.Header.TextLeft = "Company Logo"
        ///			.Header.TextCenter = "Insert Picture Here"
        ///			.Header.TextRight = "Chart of Financial Data"
        ///			.Header.ReverseTextOnEvenPages = True
        ///		End With
        /// </code>
        /// <p class="code">[C#] Multi-Line Codeline Examples</p>
        /// <code>
        ///		UltraPrintDocument1.Header.TextLeft = "Company Logo";
        ///		UltraPrintDocument1.Header.TextCenter = "Insert Picture Here";
        ///		UltraPrintDocument1.Header.TextRight = "Chart of Financial Data";
        ///		UltraPrintDocument1.Header.ReverseTextOnEvenPages = true;
        /// </code>
        /// </example>
        /// <seealso cref="TextLeft"/>
        /// <seealso cref="TextCenter"/>
        /// <seealso cref="TextRight"/>
        [LocalizedDescription("LD_HeaderFooterPageSection_P_ReverseTextOnEvenPages")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(false)]
        public bool ReverseTextOnEvenPages
        {
            get
            {
                return this.reverseTextOnEvenPages;
            }
            set
            {
                if ( value == this.reverseTextOnEvenPages )
                    return;

                this.reverseTextOnEvenPages = value;
                this.NotifyPropChange( UltraPrintDocumentPropertyIds.ReverseTextOnEvenPages );
            }
        }

            #endregion // ReverseTextOnEvenPages

            #region TextLeft

        /// <summary>
        /// Gets or sets the zero-based left aligned string collection used to print this page section. 
        /// </summary>
        /// <remarks>
        /// <p class="body">If the PageSection represents the top or bottom header, text that is zero-based left aligned is printed only on odd page numbers 
        /// unless the <b>ReverseTextOnEvenPages</b> property is set to true, which will cause 
        /// the text to print right aligned on even page numbers.</p>
        /// <p class="body">In the case of a multi-line header or footer section, 
        /// the text will be printed in top to bottom order of items in the collection.</p>
        /// <p class="note">The string collection will be added to implicitly if the string is assigned directly.<b>dlg</b></p>
        /// <p class="body">The following formatting syntax can be used to substitute dynamic variables at run-time.</p>
        /// <ul>
        /// <li>
        /// <p class="body">[Page #] -  will be resolved at run-time as the current page number.</p>
        /// </li>
        /// <li>
        /// <p class="body">[&lt;#&gt;] -  will also be resolved at run-time as the current page number.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Date Printed] - will be resolved at run-time as the print start date.</p>
        /// </li>
        /// <li>
        /// <p class="body">[User Name] - will be resolved at run-time as the user name.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Time Printed] - will be resolved at run-time as the print start time.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Total Pages] - will be resolved at run-time as the total number of pages. (Only available in v2.0 versions or higher.)</p>
        /// </li>
        /// <li>
        /// <p class="body">[&lt;##&gt;] - will also be resolved at run-time as the total number of pages. (Only available in v2.0 versions or higher.)</p>
        /// </li>
        /// </ul>
        /// <p class="note">Note: If the <b>ReverseTextOnEvenPages</b> property is set to <b>true</b>, the header or footer text will appear from left to right order if it occurs  
        /// in the zero-based string collection. Using a right aligned header text on even pages, you must use the <b>TextLeft</b> property of the page section because it will be the 
        /// first item processed in the collection.</p>
        /// </remarks>
        /// <example>
        /// <p class="code">[Visual Basic] Multi-Line Codeline Examples</p>
        /// <code>
        ///		With UltraPrintDocument1
        ///			.Header.TextLeft = "Company Name"
        ///			.Header.TextCenter = "Insert Picture Here"
        ///			.Header.TextRight = "Financial Report for Fiscal 2003"
        ///			.Header.ReverseTextOnEvenPages = True
        ///		End With
        /// </code>
        /// <p class="code">[C#] Multi-Line Codeline Examples</p>
        /// <code>
        ///		UltraPrintDocument1.Header.TextLeft = "Company Name";
        ///		UltraPrintDocument1.Header.TextCenter = "Insert Picture Here";
        ///		UltraPrintDocument1.Header.TextRight = "Financial Report for Fiscal 2003";
        ///		UltraPrintDocument1.Header.ReverseTextOnEvenPages = true;
        /// </code>
        /// </example>
        /// <seealso cref="TextRight"/>
        /// <seealso cref="TextCenter"/>
        /// <seealso cref="ReverseTextOnEvenPages"/>
        [LocalizedDescription("LD_HeaderFooterPageSection_P_TextLeft")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        [Editor( typeof( MultiLineTextEditor ), typeof( UITypeEditor ) )]
        public string TextLeft
        {
            get
            {
                return this.textLeft;
            }
            set
            {
                if ( value == this.textLeft )
                    return;

                this.textLeft = value;
                this.NotifyPropChange( UltraPrintDocumentPropertyIds.TextLeft );
            }
        }

        private bool HasTextLeft
        {
            get
            {
                return this.textLeft != null && this.textLeft.Length > 0;
            }
        }

            #endregion // TextLeft

            #region TextCenter

        /// <summary>
        /// Gets or sets the zero-based centered check string collection used to print this page section. 
        /// </summary>
        /// <remarks>
        /// <p class="body">Text that is zero-based centered is printed on every page at the top or bottom of a page depending on the section 
        /// represented. In the case of a multi-line header or footer section, the text will be printed in top to bottom order of items in the collection.</p>
        /// <p class="note">Note: The string collection will be added to implicitly if the string is assigned directly.</p>
        /// <p class="body">The following formatting syntax can be used to substitute dynamic variables at run-time.</p>
        /// <ul>
        /// <li>
        /// <p class="body">[Page #] -  will be resolved at run-time as the current page number.</p>
        /// </li>
        /// <li>
        /// <p class="body">[&lt;#&gt;] -  will also be resolved at run-time as the current page number.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Date Printed] - will be resolved at run-time as the print start date.</p>
        /// </li>
        /// <li>
        /// <p class="body">[User Name] - will be resolved at run-time as the user name.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Time Printed] - will be resolved at run-time as the print start time.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Total Pages] - will be resolved at run-time as the total number of pages. (Only available in v2.0 versions or higher.)</p>
        /// </li>
        /// <li>
        /// <p class="body">[&lt;##&gt;] - will also be resolved at run-time as the total number of pages. (Only available in v2.0 versions or higher.)</p>
        /// </li>
        /// </ul>
        /// </remarks>
        /// <example>
        /// <p class="code">[Visual Basic] Multi-Line Codeline Examples</p>
        /// <code>
        ///		With UltraPrintDocument1
        ///			.Header.TextLeft = "Left Side"
        ///			.Header.TextCenter = "Center"
        ///			.Header.TextRight = "Right Side"
        ///		End With
        /// </code>
        /// <p class="code">[C#] Multi-Line Codeline Examples</p>
        /// <code>
        ///		UltraPrintDocument1.Header.TextLeft = "Left Side";
        ///		UltraPrintDocument1.Header.TextCenter = "Center";
        ///		UltraPrintDocument1.Header.TextRight = "Right Side";
        /// </code>
        /// </example>
        /// <seealso cref="TextLeft"/>
        /// <seealso cref="TextRight"/>
        /// <seealso cref="ReverseTextOnEvenPages"/>
        [LocalizedDescription("LD_HeaderFooterPageSection_P_TextCenter")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        [Editor( typeof( MultiLineTextEditor ), typeof( UITypeEditor ) )]
        public string TextCenter
        {

            get
            {
                return this.textCenter;
            }
            set
            {
                if ( value == this.textCenter )
                    return;

                this.textCenter = value;
                this.NotifyPropChange( UltraPrintDocumentPropertyIds.TextCenter );
            }
        }

        private bool HasTextCenter
        {
            get
            {
                return this.textCenter != null && this.textCenter.Length > 0;
            }
        }

            #endregion // TextCenter

            #region TextRight

        /// <summary>
        /// Gets or sets the zero right justifed string collection used to print this page section. 
        /// </summary>
        /// <remarks>
        /// <p class="body">If the PageSection represents the top or bottom header, right justified text is printed only on even page numbers 
        /// unless the ReverseTextOnEvenPages property is set to true, 
        /// which will cause the text to print left justified on odd page numbers.</p>
        /// <p class="body">In the case of a multi-line header or footer section, 
        /// the text will be printed in top to bottom order of items in the collection.</p>
        /// <p class="note">Note: The string collection will be added to implicitly if the string is assigned directly.</p>
        /// <p class="body">The following formatting syntax can be used to substitute dynamic variables at run-time.</p>
        /// <ul>
        /// <li>
        /// <p class="body">[Page #] -  will be resolved at run-time as the current page number.</p>
        /// </li>
        /// <li>
        /// <p class="body">[&lt;#&gt;] -  will also be resolved at run-time as the current page number.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Date Printed] - will be resolved at run-time as the print start date.</p>
        /// </li>
        /// <li>
        /// <p class="body">[User Name] - will be resolved at run-time as the user name.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Time Printed] - will be resolved at run-time as the print start time.</p>
        /// </li>
        /// <li>
        /// <p class="body">[Total Pages] - will be resolved at run-time as the total number of pages. (Only available in v2.0 versions or higher.)</p>
        /// </li>
        /// <li>
        /// <p class="body">[&lt;##&gt;] - will also be resolved at run-time as the total number of pages. (Only available in v2.0 versions or higher.)</p>
        /// </li>
        /// </ul>
        /// <p class="note">Note: If the <b>ReverseTextOnEvenPages</b> property is set to <b>true</b>, the header or footer text will appear in right to left 
        /// order if it occurs in the zero-based string collection. Using a right aligned header text on even pages, you must use the <b>TextLeft</b> property 
        /// of the page section because it will be the first item processed in the collection.</p>
        /// </remarks>
        /// <example>
        /// <p class="code">[Visual Basic] Multi-Line Codeline Examples</p>
        /// <code>
        ///		With UltraPrintDocument1
        ///			.Header.TextLeft = "Company Name"
        ///			.Header.TextCenter = "Insert Picture Here"
        ///			.Header.TextRight = "Financial Report for Fiscal 2003"
        ///			.Header.ReverseTextOnEvenPages = True
        ///		End With
        /// </code>
        /// <p class="code">[C#] Multi-Line Codeline Examples</p>
        /// <code>
        ///		UltraPrintDocument1.Header.TextLeft = "Company Name";
        ///		UltraPrintDocument1.Header.TextCenter = "Insert Picture Here";
        ///		UltraPrintDocument1.Header.TextRight = "Financial Report for Fiscal 2003";
        ///		UltraPrintDocument1.Header.ReverseTextOnEvenPages = true;
        /// </code>
        /// </example>
        /// <seealso cref="TextLeft"/>
        /// <seealso cref="TextCenter"/>
        /// <seealso cref="ReverseTextOnEvenPages"/>
        [LocalizedDescription("LD_HeaderFooterPageSection_P_TextRight")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(null)]
        [Editor( typeof( MultiLineTextEditor ), typeof( UITypeEditor ) )]
        public string TextRight
        {

            get
            {
                return this.textRight;
            }
            set
            {
                if ( value == this.textRight )
                    return;

                this.textRight = value;
                this.NotifyPropChange( UltraPrintDocumentPropertyIds.TextRight );
            }
        }

        private bool HasTextRight
        {
            get
            {
                return this.textRight != null && this.textRight.Length > 0;
            }
        }

        private bool HasText
        {

            get { return this.HasTextLeft || this.HasTextCenter || this.HasTextRight; }
        }

            #endregion // TextRight

            #region Height

				/// <summary>
				/// Gets or sets the fixed height of the header or footer (in hundredths of inches). To have the height calculated automatically, use -1.
				/// </summary>
				/// <remarks>
				/// <p class="body">The default is -1 and indicates thats HeaderFooterPageSection.Height should be automatically set.  If you 
				/// wish to increase the height of an empty header or footer, you must increase the height of the header or footer manually.</p>
				/// </remarks>
				/// <example>
				/// <p class="code">[Visual Basic] Multi-Line Codeline Examples</p>
				/// <code>
				///		Me.UltraPrintDocument1.Header.Height = 200 ' the height of the header or footer can be reset manually
				/// </code>
				/// <p class="code">[C#] Multi-Line Codeline Examples</p>
				/// <code>
				///		this.ultraPrintDocument1.Header.Height = 200; //  the height of the header or footer can be reset manually
				/// </code>
				/// </example>
		[LocalizedDescription("LD_HeaderFooterPageSection_P_Height")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(SectionHeightDefault)]
		public int Height
		{
			get
			{
				return this.height;
			}
			set
			{
				if ( null != this.Document && this.height != value )
					this.Document.VerifyPageSectionSizeChangeSupported();

				this.height = value;
			}
		}

            #endregion // Height

            #region BaseFont

		private static Font BaseFont
		{
			get
			{
				return Control.DefaultFont;
			}
		}

            #endregion // BaseFont
        #endregion // Properties

        #region Methods

        #region Public

        #region ShouldSerialize

        /// <summary>
        ///     Returns whether or not any one of the display properties of the object should be
        ///     serialized.
        /// </summary>
        public override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                   this.reverseTextOnEvenPages ||
                   this.textLeft != null ||
                   this.textCenter != null ||
                   this.height != SectionHeightDefault ||
                   this.textRight != null;

        }

        #endregion ShouldSerialize

        #region Reset

        /// <summary>
        /// This member overrides <see cref="PageSection.Reset"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">The current values that have been modified for the HeaderFooterPageSection are reinitialized to their default values when this method is called.</p>
        /// </remarks>
        /// <seealso cref="TextLeft"/>
        /// <seealso cref="TextCenter"/>
        /// <seealso cref="TextRight"/>
        /// <seealso cref="ReverseTextOnEvenPages"/>
        public override void Reset()
        {
            this.TextLeft = null;
            this.TextRight = null;
            this.TextCenter = null;
            this.ReverseTextOnEvenPages = false;
            this.Height = SectionHeightDefault;

            base.Reset();
        }

        /// <summary>
        /// Apply the appropriate frame and fill styles and optionally draw background image, then calls DrawString.
        /// </summary>
        /// <param name="g">Graphics surface to draw upon.</param>
        /// <param name="sectionRect">The overall rectangle to draw in.</param>
        /// <param name="clientRect">The client rectangle to draw in.</param>
        public override void PrintSection(Graphics g, Rectangle sectionRect, Rectangle clientRect)
        {
            if (this.Height == 0)
                return;

            base.PrintSection(g, sectionRect, clientRect);

            if ( this.Document == null )
                return;

            Rectangle textLargInnerRect = this.GetSectionArea( sectionRect, PageSectionArea.WithinPadding );

            if ( textLargInnerRect.Width <= 0 || textLargInnerRect.Height <= 0 )
                return;

            Font baseFont = HeaderFooterPageSection.BaseFont;
			Font printFont = baseFont;

			AppearanceData appData = new AppearanceData(); 
            AppearancePropFlags propFlags = AppearancePropFlags.AllRender;

			this.ResolveAppearance(ref appData, ref propFlags);
			Color foreColor = Color.Empty;

			printFont = appData.CreateFont( baseFont );

			if ( printFont == null )
				printFont = baseFont;

			foreColor = appData.ForeColor;

			if ( foreColor.IsEmpty )
				foreColor = SystemColors.ControlText;

			if ( foreColor.IsSystemColor )
				foreColor = Color.FromArgb( foreColor.ToArgb() );

			foreColor = DrawUtility.AdjustColor( foreColor, this.Document.PrintColorStyle, false );

			StringFormat sf = null;
			SolidBrush brushFont = null;			
			try
			{				
				sf = HeaderFooterPageSection.CreateStringFormat( ref appData );
				brushFont = new SolidBrush( foreColor );

				// Draw the text based on the appropriate alignment.
				bool isSwitchAlignment = 
					this.reverseTextOnEvenPages
					? this.Document.PageNumber % 2 == 0
					: false;

				if ( this.HasTextLeft )
				{
					if ( null != sf )
						sf.Alignment = isSwitchAlignment ? StringAlignment.Far : StringAlignment.Near;
					PrintText( g, this.GetFormattedString( this.textLeft ),// left text
						printFont, 
						brushFont, 
						textLargInnerRect, 
						sf );
				}

				if ( this.HasTextCenter )
				{
					if ( null != sf )
						sf.Alignment = StringAlignment.Center;
					PrintText( g, this.GetFormattedString( this.textCenter ),// center text
						printFont, 
						brushFont, 
						textLargInnerRect,
						sf );
				}

				if ( this.HasTextRight )
				{
					if ( null != sf )
						sf.Alignment = isSwitchAlignment ? StringAlignment.Near: StringAlignment.Far;

					PrintText( g, this.GetFormattedString( this.textRight ),// right text
						printFont, 
						brushFont, 
						textLargInnerRect,
						sf );
				}
			}
			finally
			{				
				if ( printFont != baseFont )
					printFont.Dispose();

				if ( null != brushFont )
				{
					brushFont.Dispose();
					brushFont = null;
				}

				if ( null != sf )
				{
					sf.Dispose();
					sf = null;
				}
			}
        }

        #endregion // PrintSection

            #region GetObjectData

		/// <summary>
		/// Populates a <see cref="HeaderFooterPageSection"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="info"/> is a null reference (<b>Nothing</b> in Visual Basic).
		/// </exception>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            if (this.ReverseTextOnEvenPages)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ReverseTextOnEvenPages", this.ReverseTextOnEvenPages);

			if ( this.TextLeft != null )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TextLeft", this.TextLeft);

			if ( this.TextRight != null )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TextRight", this.TextRight);

			if ( this.TextCenter != null )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TextCenter", this.TextCenter);

			if ( this.Height != SectionHeightDefault )
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Height", this.Height);


		    base.GetObjectData (info, context);
		}

			#endregion // GetObjectData

		#region InitializeFrom

		/// <summary>
		/// Copies the specified page settings.
		/// </summary>
		/// <param name="source">The page settings to copy.</param>
		public override void InitializeFrom( PageSection source )
		{
			base.InitializeFrom( source );

			HeaderFooterPageSection hfSrc = source as HeaderFooterPageSection;

			if ( null == hfSrc )
				return;

			this.textCenter = hfSrc.textCenter;
			this.textLeft = hfSrc.textLeft;
			this.textRight = hfSrc.textRight;
			this.reverseTextOnEvenPages = hfSrc.reverseTextOnEvenPages;
			this.height = hfSrc.height;
		}

		#endregion // InitializeFrom

        #endregion // Public

        #region Private

		#region GetFormattedString

		private string GetFormattedString(string original)
		{
			if (null == this.Document || null == original || original.Length == 0)
				return original;

			StringBuilder sb = new StringBuilder( original );

            sb.Replace("[Page #]", this.Document.PageNumber.ToString());
            sb.Replace("<#>", this.Document.PageNumber.ToString());
            sb.Replace("[Date Printed]", this.Document.PrintStartTime.ToString("d"));
            sb.Replace("[User Name]", Environment.UserName);
            sb.Replace("[Time Printed]", this.Document.PrintStartTime.ToString("t"));
            int? totalNumberOfPages = this.Document.TotalNumberOfPages;

            if (totalNumberOfPages.HasValue)
            {
                sb.Replace("[Total Pages]", totalNumberOfPages.Value.ToString());
                sb.Replace("<##>", totalNumberOfPages.Value.ToString()); 
            }

            return sb.ToString( );
		}

		#endregion //GetFormattedString

		#region CalculateTextHeight

		private int CalculateTextHeight( Graphics g, int maxWidth )
		{
			if ( !this.HasText )
				return 0;

			double max = 0;
			
			Font baseFont = HeaderFooterPageSection.BaseFont;
			Font printFont = baseFont;
			StringFormat sf = null;

			AppearanceData appData = new AppearanceData(); 
            AppearancePropFlags propFlags = AppearancePropFlags.AllRender;            

			this.ResolveAppearance(ref appData, ref propFlags);

			try
			{
				printFont = appData.CreateFont( baseFont );

				if ( printFont == null )
					printFont = baseFont;

				sf = HeaderFooterPageSection.CreateStringFormat( ref appData );

				if ( textLeft != null )
					max = System.Math.Max( max, System.Math.Round( DrawUtility.MeasureString( g, this.textLeft, printFont, maxWidth, sf, GdiDrawStringFlags.IsPrinting ).Height ) );

				if ( textCenter != null )
					max = System.Math.Max( max, System.Math.Round( DrawUtility.MeasureString( g, this.textCenter, printFont, maxWidth, sf, GdiDrawStringFlags.IsPrinting ).Height ) );

				if ( textRight != null )
					max = System.Math.Max( max, System.Math.Round( DrawUtility.MeasureString( g, this.textRight, printFont, maxWidth, sf, GdiDrawStringFlags.IsPrinting ).Height ) );
			}
			finally
			{
				if ( null != printFont && printFont != baseFont )
				{
					printFont.Dispose();
					printFont = null;
				}
				if ( null != sf )
				{
					sf.Dispose();
					sf = null;
				}
			}

			return ( int )System.Math.Round( max );
		}

		#endregion // CalculateTextHeight

		#region CreateStringFormat

		private static StringFormat CreateStringFormat( ref AppearanceData appearance )
		{
			StringFormatFlags flags = StringFormatFlags.FitBlackBox;
			StringTrimming trim = Utilities.TextToStringTrimming(appearance.TextTrimming, StringTrimming.Character);
			bool lineLimit = Utilities.IsLineLimit( appearance.TextTrimming );

			if ( lineLimit ) flags |= StringFormatFlags.LineLimit;

			StringFormat sf = new StringFormat( flags );
			sf.Trimming = trim;

			switch ( appearance.TextVAlign )
			{
				case VAlign.Default:
				case VAlign.Top:   sf.LineAlignment = StringAlignment.Near;   break;
				case VAlign.Middle: sf.LineAlignment = StringAlignment.Center; break;
				case VAlign.Bottom: sf.LineAlignment = StringAlignment.Far;    break;
			}

			return sf;
		}

		#endregion // CreateStringFormat

		#region CalculateSectionRect

		internal Rectangle CalculateSectionRect( Rectangle availableRect, Graphics g )
		{
			int height;
			Rectangle sectionRect;
			if ( this.Height != SectionHeightDefault )
			{
				height = this.Height;
			}
			else
			{
				// Compute the text height
				Rectangle rcTextArea = this.GetSectionArea( availableRect, PageSectionArea.WithinPadding );

				height = this.CalculateTextHeight( g, rcTextArea.Width );

				// Add the height of the padding and the margin to the text height to determine total height.
				height = height + ( availableRect.Height - rcTextArea.Height );
			}
		
			sectionRect = new Rectangle( 
				availableRect.X, 
				availableRect.Y, 
				availableRect.Width, 
				height );


			// The header occupies the top of the available area.
			// The footer is aligned to the bottom of the available area.
			//
            if (!this.isHeader)
				DrawUtility.AdjustVAlign( VAlign.Bottom, ref sectionRect, availableRect );

			return sectionRect;
		}

		#endregion // CalculateSectionRect

		#region PrintText

		private static void PrintText(
			Graphics g, 
			string text, 
			Font font, 
			SolidBrush brush,
			Rectangle workRect,
			StringFormat sf )
		{
            Size textSize = Size.Ceiling(g.MeasureString(text, font, Point.Empty, sf));

            // Text wider than the work area is split into lines that are drawn one below the other.
            if (textSize.Width >= workRect.Width)
            {
                StringFormat sfNew = new StringFormat(sf);
                sfNew.FormatFlags |= StringFormatFlags.NoWrap;
                sfNew.Trimming = StringTrimming.Word;
                int charsFitted = int.MaxValue;
                int linesFilled;
                List<LineInfo> lines = new List<LineInfo>();
                g.MeasureString(text, font, workRect.Size, sfNew, out charsFitted, out linesFilled);
                while (charsFitted > 0)
                {
                    string line = text.Substring(0, charsFitted);
                    lines.Add(new LineInfo(line, textSize));
                    text = text.Substring(charsFitted);
                    g.MeasureString(text, font, workRect.Size, sfNew, out charsFitted, out linesFilled);
                }
                Point point = GetHeaderFooterTextPoint(workRect, sf);

                foreach(LineInfo line in lines)
                {
                    g.DrawString(line.Text, font, brush, point, sf);

                    // We will directly update the point. Further we can use the lineinfo.Size.Height to update this, but the fact that
                    // MeasureString does not wrap text, makes us go for a even distribution of data based on the size of the text.
                    point.Y += workRect.Height/lines.Count;
                }
            }
            else
            {
                Point point = null == sf ? workRect.Location : GetHeaderFooterTextPoint(workRect, sf);

                g.DrawString(text, font, brush, point, sf);
            }
        }

        private static Point GetHeaderFooterTextPoint(Rectangle workRect, StringFormat sf)
        {
            Point point;

            switch (sf.Alignment)
            {
                default:
                case StringAlignment.Near:
                    point = workRect.Location;
                    break;
                case StringAlignment.Center:
                    point = new Point(workRect.Left + workRect.Width / 2, workRect.Top);
                    break;
                case StringAlignment.Far:
                    point = new Point(workRect.Right, workRect.Top);
                    break;
            }
            return point;
        }
        #endregion // PrintText

        #region LineInfo struct

        struct LineInfo
        {
            private string text;
            private Size size;

            internal LineInfo(string text, SizeF size)
            {
                this.text = text;
                this.size = Size.Ceiling(size);
            }

            public Size Size
            {
                get { return size; }
            }

            public string Text
            {
                get { return text; }
            }
        }
 
        #endregion //LineInfo struct

        #endregion Private

        #endregion Methods
    }

    #endregion // HeaderFooterPageSection
}
