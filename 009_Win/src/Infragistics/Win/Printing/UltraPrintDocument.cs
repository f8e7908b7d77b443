using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Configuration;
using Infragistics.Win;
using Infragistics.Shared;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win.Printing;
using Infragistics.Shared.Serialization;

using ISerializable = System.Runtime.Serialization.ISerializable;
using SerializationEntry = System.Runtime.Serialization.SerializationEntry;


namespace Infragistics.Win.Printing
{
    /// <summary>
    /// A component that provides an abstraction on top of the .NET printing model. Allows the user to edit the print settings
    /// for the various sections of the page before printing them out.
    /// </summary>
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraPrintDocument.bmp"),
    Designer("Infragistics.Win.Printing.UltraPrintDocumentDesigner, Pelvalio.Win.v10.2.Design, Version=10.2.20102.2117, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner)),
	LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
	LocalizedDescription("LD_UltraPrintDocument"),
    UltraLicense("UltraPrintDocument"),
	DefaultEvent("PagePrinting")]
    public partial class UltraPrintDocument : PrintDocument, IUltraLicensedComponent, System.Configuration.IPersistComponentSettings
	{
        #region Fields

            #region Public Fields
			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PropertyChanged
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PROPERTYCHANGED					= new object();

			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PagePrinting
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEPRINTING						= new object();

			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PagePrinted
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEPRINTED						= new object();

			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PageBodyPrinting
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEBODYPRINTING					= new object();

			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PageBodyPrinted
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEBODYPRINTED					= new object();

			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PageHeaderPrinting
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEHEADERPRINTING				= new object();
			
			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PageHeaderPrinted
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEHEADERPRINTED					= new object();
			
			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PageFooterPrinting
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEFOOTERPRINTING				= new object();
			
			/// <summary>
			/// Constant-event handler used for notification when the Infragistics.Win.Printing.UltraPrintDocument.PageFooterPrinted
			/// event is invoked. 
			/// </summary>
			private static readonly object			EVENT_PAGEFOOTERPRINTED					= new object();
            #endregion //Public Fields

            #region Private Fields

			private const int						NoCurrentPageNumber						= -1;			

			// Page number property will have this value if currently not printing
			private int								pageNumber								= NoCurrentPageNumber;

			// Indicates if there is currently a print job in progress. True if a print job has been initiated but not finished yet. 
			private bool							isPrinting								= false;

			// Contains the time when printing started relative to the current printing job. If not currently printing
			// will have the value of DateTime.MinValue
			private DateTime						printStartTime							= DateTime.MinValue;

			// Holds the props associated with the page. Only created if needed
			private PageSection						page									= null;

			// Holds the props associated with the page body
			private PageSection						pageBody								= null;

			// Holds the props associated with the page header. Only created if needed	
			private HeaderFooterPageSection			header									= null;
			
			// Holds the props associated with the page footer. Only created if needed
			private HeaderFooterPageSection			footer									= null;
			
			// Used for containment. Must have a public constructor that accepts this param for serialization
			private IContainer						container								= null;

			// Determines how to print colors, using colors, grayscale, etc..
			private ColorRenderMode						printColorKind							= ColorRenderMode.Color;

			/// <summary>
			/// Holds the license information for the UltraPrintDocument component.
			/// </summary>
			private UltraLicense					license									= null;

			// Handles notifications of changes of subobject properties
			private SubObjectPropChangeEventHandler subObjectPropChangeHandler				= null;

            // Internal storage of appearance object that handles resolution as well.
            private AppearanceHolder                appearanceHolder                        = null;

			private bool							saveSettings							= false;
			private string							settingsKey								= "";
			
			//Holder object that holds the settings information
			private UltraPrintDocumentApplicationSettings	settings						= null;

			//Specifies what format to save the settings to
			private SaveSettingsFormat				saveSettingsFormat						= SaveSettingsFormat.Binary;

			private bool							isInOnBeginPrint						= false;			

			internal const string					PageNumberToken							= "[Page #]";
			internal const string					DatePrintedToken						= "[Date Printed]";
			internal const string					UserNameToken							= "[User Name]";
			internal const string					TimePrintedToken						= "[Time Printed]";
			internal const string					TotalPagesToken							= "[Total Pages]";

			// These tokens are available only for formatting purposes and are for grid printing
			internal const string					UltraGridStylePageNumberToken			= "<#>";
			internal const string					UltraGridStyleTotalPagesToken			= "<##>";
			
		#endregion // Private Fields

		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="UltraPrintDocument"/>.
		/// </summary>
		public UltraPrintDocument() : this(null) 
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UltraPrintDocument"/>.
		/// </summary>
		/// <param name="container">Object that implemented IContainer interface.</param>
		public UltraPrintDocument(System.ComponentModel.IContainer container) : base()
		{
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraPrintDocument), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}	

			this.container = container;
			if (this.container != null )
				this.container.Add(this);
		}

		#endregion // Constructor

		#region Base class Overrides

		#region OnBeginPrint

		/// <summary>
		/// Called before any print job.
		/// </summary>
		/// <param name="e">The event data.</param>
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            // When a print job starts, So does the timer for the job. 
            this.OnPrintStarted();

            bool oldIsInOnBeginPrint = this.isInOnBeginPrint;
            this.isInOnBeginPrint = true;

            try
            {
                base.OnBeginPrint(e);
            }
            finally
            {
                this.isInOnBeginPrint = oldIsInOnBeginPrint;
            }

            // If canceled, stop the timer and reset
            if (e.Cancel)
                this.OnPrintEnded();
        }

		#endregion // OnBeginPrint

		#region OnEndPrint

		/// <summary>
		/// Called after a print job.
		/// </summary>
		/// <param name="e">The event data.</param>
        protected override void OnEndPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnEndPrint(e);
            this.OnPrintEnded();
        }

		#endregion // OnEndPrint

		#region OnPrintPage

		/// <summary>
		/// Prints the page, header, footer and page body sections and raises the associated events.
		/// </summary>
		/// <param name="e">The event data.</param>
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
			this.pageNumber++;

			// Fire the PagePrinting event
			PagePrintingEventArgs	pagePrintingEventArgs		= new PagePrintingEventArgs(this, e.Graphics, e.PageSettings, e.MarginBounds, this.Page);
			this.OnPagePrinting(pagePrintingEventArgs);
				
			// Abort printing if cancel flag set; if handled, don't do anything
			if (pagePrintingEventArgs.Cancel)
			{
				e.Cancel = true;
				return;			
			}

			if (!pagePrintingEventArgs.Handled)
				this.Page.PrintSection(e.Graphics, e.MarginBounds, e.MarginBounds);

			Rectangle pageBorderArea = this.Page.GetSectionArea(e.MarginBounds, PageSectionArea.WithinBorders);
			Rectangle remainingArea = this.Page.GetSectionArea(e.MarginBounds, PageSectionArea.WithinPadding);

			// Header
			HeaderFooterPrintingEventArgs headerPrintingEventArgs = new HeaderFooterPrintingEventArgs(this, e.Graphics, e.PageSettings, remainingArea, this.Header);
			this.OnPageHeaderPrinting(headerPrintingEventArgs);

			Rectangle headerRect = headerPrintingEventArgs.RectOverall;
			if (!headerPrintingEventArgs.Handled)
				this.Header.PrintSection(e.Graphics, headerRect, pageBorderArea);

			remainingArea.Height -= headerRect.Height;
			remainingArea.Y += headerRect.Height;

			HeaderFooterPrintedEventArgs headerPrintedEventArgs = new HeaderFooterPrintedEventArgs(this, e.Graphics, e.PageSettings, remainingArea, this.Header, headerRect);
			this.OnPageHeaderPrinted(headerPrintedEventArgs);

			// Footer
			HeaderFooterPrintingEventArgs footerPrintingEventArgs = new HeaderFooterPrintingEventArgs(this, e.Graphics, e.PageSettings, remainingArea, this.Footer);
			this.OnPageFooterPrinting(footerPrintingEventArgs);

			Rectangle footerRect = footerPrintingEventArgs.RectOverall;
			if (!footerPrintingEventArgs.Handled)
				this.Footer.PrintSection(e.Graphics, footerRect, pageBorderArea);

			remainingArea.Height -= footerRect.Height;

			HeaderFooterPrintedEventArgs footerPrintedEventArgs = new HeaderFooterPrintedEventArgs(this, e.Graphics, e.PageSettings, remainingArea, this.Footer, footerRect);
			this.OnPageFooterPrinted(footerPrintedEventArgs);

			// Page body
			PageBodyPrintingEventArgs pageBodyPrintingEventArgs = new PageBodyPrintingEventArgs(this, e.Graphics, e.PageSettings, remainingArea, this.PageBody);
			this.OnPageBodyPrinting(pageBodyPrintingEventArgs);

			Rectangle pageBodyRect = pageBodyPrintingEventArgs.RectOverall;
			if (!pageBodyPrintingEventArgs.Handled)
			{
				this.PageBody.PrintSection(e.Graphics, pageBodyRect, pageBorderArea);

				// Let the page body content be printed within the area left inside the page body
				System.Drawing.Printing.PrintPageEventArgs pageBodyEventArgs = e;
				Rectangle pageBodyContentArea = this.PageBody.GetSectionArea(pageBodyRect, PageSectionArea.WithinPadding);
				if (pageBodyContentArea != e.MarginBounds)
					pageBodyEventArgs = new System.Drawing.Printing.PrintPageEventArgs(e.Graphics, pageBodyContentArea, e.PageBounds, e.PageSettings);

				this.OnPrintPageBody(pageBodyEventArgs);

				e.Cancel = pageBodyEventArgs.Cancel;
				e.HasMorePages = pageBodyEventArgs.HasMorePages;
			}

			PageBodyPrintedEventArgs pageBodyPrintedEventArgs = new PageBodyPrintedEventArgs(this, e.Graphics, e.PageSettings, remainingArea, this.PageBody);
			this.OnPageBodyPrinted(pageBodyPrintedEventArgs);

			// Fire the PagePrinted event
			PagePrintedEventArgs pagePrintedEventArgs = new PagePrintedEventArgs(this, e.Graphics, e.PageSettings, headerRect, footerRect, pageBodyRect);
			pagePrintedEventArgs.HasMorePages = e.HasMorePages;
			pagePrintedEventArgs.Cancel = e.Cancel;
			this.OnPagePrinted(pagePrintedEventArgs);

			e.HasMorePages = pagePrintedEventArgs.HasMorePages;
			e.Cancel = pagePrintedEventArgs.Cancel;
        }
		#endregion  //OnPrintPage

		#region OnQueryPageSettings

		/// <summary>
		/// This method is ignored
		/// </summary>
		/// <param name="e">The event data.</param>
        protected override void OnQueryPageSettings(System.Drawing.Printing.QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);
        }
				
		#endregion  //OnQueryPageSettings

		#region Dispose

		/// <summary>
		/// Disposes of the resources used by the instance.
		/// </summary>
		/// <param name="disposing">When true, forces the object to release all resources.</param>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.saveSettings)
					this.SaveComponentSettings();

				// Dispose off the license object.
				//
				if (null != this.license)
				{
					this.license.Dispose();
					// null the license for safety because we don't want anybody else
					// using it after it has been disposed off.
					this.license = null;
				}

				if (null != this.page)
				{
					this.page.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.page.Dispose();
					this.page = null;
				}

				if (null != this.pageBody)
				{
					this.pageBody.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.pageBody.Dispose();
					this.pageBody = null;
				}

				if (null != this.header)
				{
					this.header.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.header.Dispose();
					this.header = null;
				}

				if (null != this.footer)
				{
					this.footer.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.footer.Dispose();
					this.footer = null;
				}
			}
			
			base.Dispose( disposing );
		}
		#endregion  //Dispose

		#endregion // Base class Overrides

		#region Methods

			#region Private

				#region OnPrintStarted

		/// <summary>
		/// Initializes the state of a print job that is starting.
		/// </summary>
		private void OnPrintStarted()
		{
			this.printStartTime = DateTime.Now;
			this.pageNumber = 0;
			this.isPrinting = true;
		}

				#endregion // OnPrintStarted

				#region RaisePrintPage

		/// <summary>
		/// Raises the PrintPage event of the base class.
		/// </summary>
		/// <param name="e">The event data.</param>
		private void RaisePrintPage(System.Drawing.Printing.PrintPageEventArgs e)
		{
			base.OnPrintPage(e);
		}

				#endregion  // RaisePrintPage

			#endregion  // Private

			#region Protected

				#region OnPrintEnded

		/// <summary>
		/// Resets the state of the print job once it has ended.
		/// </summary>
		protected virtual void OnPrintEnded()
		{
			this.isPrinting = false;
			this.pageNumber = NoCurrentPageNumber;
			this.printStartTime = DateTime.MinValue;
		}

				#endregion // OnPrintEnded

				#region OnPrintPageBody

		/// <summary>
		/// Invoked to print the contents of the page body. Raises the PrintPage event.
		/// </summary>
		/// <param name="e">The event data, whose margin bounds are the area available within the page body.</param>
		protected virtual void OnPrintPageBody(System.Drawing.Printing.PrintPageEventArgs e)
		{
			this.RaisePrintPage(e);
		}

				#endregion // OnPrintPageBody

			#endregion // Protected

			#region Public

				#region LoadFromBinary

			/// <summary>
			/// Loads the print settings from a stream that was saved in binary format.
			/// </summary>
			public void LoadFromBinary(System.IO.Stream stream)
			{
				this.Load(stream, false);
			}

			/// <summary>
			/// Loads the print settings from a binary file.
			/// </summary>
			public void LoadFromBinary(string filename)
			{
				System.IO.FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
				try
				{
					this.Load(stream, false);
				}
				finally
				{
					stream.Close();
				}
			}

				#endregion // LoadFromBinary

				#region LoadFromXml

			/// <summary>
			/// Loads the print settings from a stream that was saved in xml format.
			/// </summary>
			public void LoadFromXml(System.IO.Stream stream)
			{
				this.Load(stream, true);
			}

			/// <summary>
			/// Loads the print settings from a xml file.
			/// </summary>
			public void LoadFromXml(string filename)
			{
				System.IO.FileStream stream = new FileStream(filename, FileMode.Open, FileAccess.Read);
				try
				{
					this.Load(stream, true);
				}
				finally
				{
					stream.Close();
				}
			}

				#endregion // LoadFromXml

				#region SaveAsBinary

			/// <summary>
			/// Saves the print settings as a binary stream.
			/// </summary>
			public void SaveAsBinary(System.IO.Stream stream)
			{
				this.Save(stream, false);
			}

			/// <summary>
			/// Saves the print settings as a binary file.
			/// </summary>
			public void SaveAsBinary(string filename)
			{
				System.IO.FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
				try
				{
					this.Save(stream, false);
				}
				finally
				{
					stream.Close();
				}
			}

				#endregion // SaveAsBinary

				#region SaveAsXml

			/// <summary>
			/// Saves the print settings as an xml stream.
			/// </summary>
			public void SaveAsXml(System.IO.Stream stream)
			{
				this.Save(stream, true);
			}

			/// <summary>
			/// Saves the print settings as an xml file.
			/// </summary>
			public void SaveAsXml(string filename)
			{
				System.IO.FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
				try
				{
					this.Save(stream, true);
				}
				finally
				{
					stream.Close();
				}
			}

				#endregion // SaveAsXml

				#region Save

		/// <summary>
		/// Saves the print settings as a stream
		/// </summary>
		/// <param name="stream">Stream to save to.</param>
		/// <param name="xml">Specifies whether the print settings are to be saved as xml or binary data.</param>
		private void Save(System.IO.Stream stream, bool xml)
		{
			if ( stream == null ) 
				throw new ArgumentNullException();

            System.Runtime.Serialization.IFormatter formatter = UltraPrintDocument.CreateFormatter(xml);
            ObjectStreamer streamer = new ObjectStreamer("Infragistics.Win", 25);
			this.GetObjectData(streamer);
			formatter.Serialize(stream, streamer);
		}

				#endregion // Save

				#region CreateFormatter

        private static System.Runtime.Serialization.IFormatter CreateFormatter(bool xml)
        {
            if (xml)
            {
                System.Runtime.Serialization.Formatters.Soap.SoapFormatter sf = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
                // This is used so the xml is formatted nicely.
                sf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

                return sf;
            }

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

            return bf;
		}

				#endregion // CreateFormatter

				#region Load

		/// <summary>
		/// Loads the print settings from a stream.
		/// </summary>
		/// <param name="stream">Stream to load from.</param>
		/// <param name="xml">Specifies whether the print settings were saved as xml or binary data.</param>
		private void Load(System.IO.Stream stream, bool xml)
		{
			if ( stream == null ) 
				throw new ArgumentNullException();
		
			System.Runtime.Serialization.IFormatter formatter = UltraPrintDocument.CreateFormatter(xml);

			// Need to override the default serialization binder since the assembly name may be different than the one
			// we used to create this version.
			formatter.Binder = new Infragistics.Win.Serialization.Binder();

			ObjectStreamer streamer = formatter.Deserialize(stream) as ObjectStreamer;	

			this.InitializeFrom(streamer);
		}

				#endregion // Load

				#region InitializeFrom

		/// <summary>
		/// Sets all components from the ObjectStreamer object.
		/// </summary>
		/// <param name="streamer">Object that supports the IDictionary interface which contains the property names and their instances.</param>
		private void InitializeFrom(Infragistics.Shared.Serialization.ObjectStreamer streamer) 
		{
			this.Reset(true);

			foreach (System.Collections.DictionaryEntry entry in streamer.Dictionary)
			{
				if ( entry.Value is SerializationEntry )
					this.DeserializeProperty( (SerializationEntry)entry.Value );
			}
		}

				#endregion // InitializeFrom
			#endregion  // Public

		#endregion // Methods

		#region Events

		#region Design Time Events

		#region PropertyChanged

		/// <summary>
		/// Occurs when a property has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PropertyChanged")]
		public event PropertyChangedEventHandler PropertyChanged
		{
			// We need to use the add and remove methods instead of just declaring an event.
			// We will be using the Events property (inherited from Component) which actually
			// manages the events. The events property lazy creates a collection of events
			// so if no one is listening to any events then we incur no additional overhead.
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PROPERTYCHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PROPERTYCHANGED, value);
			}
		}
		#endregion PropertyChanged

		#endregion Design Time Events

		#region Run Time Events

		#region PagePrinting

		/// <summary>
		/// Occurs before a page is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PagePrinting")]
		public event PagePrintingEventHandler PagePrinting
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEPRINTING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEPRINTING, value);
			}
		}
		#endregion PagePrinting

		#region PagePrinted

		/// <summary>
		/// Occurs after a page is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PagePrinted")]
		public event PagePrintedEventHandler PagePrinted
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEPRINTED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEPRINTED, value);
			}
		}
		#endregion PagePrinted

		#region PageBodyPrinting
		
		/// <summary>
		/// Occurs before a page body is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PageBodyPrinting")]
		public event PageBodyPrintingEventHandler PageBodyPrinting
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEBODYPRINTING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEBODYPRINTING, value);
			}
		}
		#endregion PageBodyPrinting

		#region PageBodyPrinted
		
		/// <summary>
		/// Occurs after a page body is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PageBodyPrinted")]
		public event PageBodyPrintedEventHandler PageBodyPrinted
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEBODYPRINTED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEBODYPRINTED, value);
			}
		}
		#endregion PageBodyPrinted

		#region PageHeaderPrinting
		
		/// <summary>
		/// Occurs before a page header is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PageHeaderPrinting")]
		public event HeaderFooterPrintingEventHandler PageHeaderPrinting
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEHEADERPRINTING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEHEADERPRINTING, value);
			}
		}
		#endregion PageHeaderPrinting

		#region PageHeaderPrinted
		
		/// <summary>
		/// Occurs after a page header is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PageHeaderPrinted")]
		public event HeaderFooterPrintedEventHandler PageHeaderPrinted
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEHEADERPRINTED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEHEADERPRINTED, value);
			}
		}
		#endregion PageHeaderPrinted

		#region PageFooterPrinting
		
		/// <summary>
		/// Occurs before a page footer is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PageFooterPrinting")]
		public event HeaderFooterPrintingEventHandler PageFooterPrinting
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEFOOTERPRINTING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEFOOTERPRINTING, value);
			}
		}
		#endregion PageFooterPrinting

		#region PageFooterPrinted
		
		/// <summary>
		/// Occurs after a page footer is printed.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_E_PageFooterPrinted")]
		public event HeaderFooterPrintedEventHandler PageFooterPrinted
		{
			add
			{
				this.Events.AddHandler(UltraPrintDocument.EVENT_PAGEFOOTERPRINTED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraPrintDocument.EVENT_PAGEFOOTERPRINTED, value);
			}
		}
		#endregion PageFooterPrinted

		#endregion Run Time Events

		#endregion // Events

		#region OnEvents

        #region Design Time Events

		#region OnPropertyChanged

		/// <summary>
		/// Invoked when a property of this instance has changed.
		/// </summary>
		/// <param name="e">A PropertyChangedEventArgs that contains the event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// Notify the environment that the document has been changed (so they can
			// do things like update the persistence code);						
			this.NotifyDesignEnvironmentOfChange();

			PropertyChangedEventHandler handler = (PropertyChangedEventHandler)this.Events[UltraPrintDocument.EVENT_PROPERTYCHANGED];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPropertyChanged
		
		#endregion Design Time Events

		#region Run Time Events

		#region OnPagePrinting

		/// <summary>
		/// Invoked just before the page is printed.
		/// </summary>
		/// <param name="e">A PagePrintingEventArgs that contains the event data.</param>
		protected virtual void OnPagePrinting(PagePrintingEventArgs e)
		{
			PagePrintingEventHandler handler = (PagePrintingEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEPRINTING];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPagePrinting

		#region OnPagePrinted

		/// <summary>
		/// Invoked after the page has been printed.
		/// </summary>
		/// <param name="e">A PagePrintedEventArgs that contains the event data.</param>
		protected virtual void OnPagePrinted(PagePrintedEventArgs e)
		{
			PagePrintedEventHandler handler = (PagePrintedEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEPRINTED];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPagePrinted

		#region OnPageBodyPrinting

		/// <summary>
		/// Invoked just before the page body is printed.
		/// </summary>
		/// <param name="e">A PageBodyPrintingEventArgs that contains the event data.</param>
		protected virtual void OnPageBodyPrinting(PageBodyPrintingEventArgs e)
		{
			PageBodyPrintingEventHandler handler = (PageBodyPrintingEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEBODYPRINTING];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPageBodyPrinting

		#region OnPageBodyPrinted

		/// <summary>
		/// Invoked after the page body has been printed.
		/// </summary>
		/// <param name="e">A PageBodyPrintedEventArgs that contains the event data.</param>
		protected virtual void OnPageBodyPrinted(PageBodyPrintedEventArgs e)
		{
			PageBodyPrintedEventHandler handler = (PageBodyPrintedEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEBODYPRINTED];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPageBodyPrinted

		#region OnPageHeaderPrinting

		/// <summary>
		/// Invoked just before the page header is printed.
		/// </summary>
		/// <param name="e">A HeaderFooterPrintingEventArgs that contains the event data.</param>
		protected virtual void OnPageHeaderPrinting(HeaderFooterPrintingEventArgs e)
		{
			HeaderFooterPrintingEventHandler handler = (HeaderFooterPrintingEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEHEADERPRINTING];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPageHeaderPrinting

		#region OnPageHeaderPrinted

		/// <summary>
		/// Invoked after the header has been printed.
		/// </summary>
		/// <param name="e">A HeaderFooterPrintedEventArgs that contains the event data.</param>
		protected virtual void OnPageHeaderPrinted(HeaderFooterPrintedEventArgs e)
		{
			HeaderFooterPrintedEventHandler handler = (HeaderFooterPrintedEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEHEADERPRINTED];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPageHeaderPrinted

		#region OnPageFooterPrinting

		/// <summary>
		/// Invoked just before the page footer is printed.
		/// </summary>
		/// <param name="e">A HeaderFooterPrintingEventArgs that contains the event data.</param>
		protected virtual void OnPageFooterPrinting(HeaderFooterPrintingEventArgs e)
		{
			HeaderFooterPrintingEventHandler handler = (HeaderFooterPrintingEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEFOOTERPRINTING];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPageFooterPrinting

		#region OnPageFooterPrinted

		/// <summary>
		/// Invoked after the page footer has been printed.
		/// </summary>
		/// <param name="e">A HeaderFooterPrintedEventArgs that contains the event data.</param>
		protected virtual void OnPageFooterPrinted(HeaderFooterPrintedEventArgs e)
		{
			HeaderFooterPrintedEventHandler handler = (HeaderFooterPrintedEventHandler)this.Events[UltraPrintDocument.EVENT_PAGEFOOTERPRINTED];
			if (handler != null)				
				handler(this, e);
		}
		#endregion OnPageFooterPrinted
		#endregion Run Time Events

		#endregion // OnEvents

		#region Private Methods

        #region CalculatePageBodyArea

        /// <summary>
        /// Calculates the display area within the page body for the specified page area.
        /// </summary>
        /// <param name="availableSize">The size that is available on a page where the page body is located.</param>
        /// <returns>
        /// The size of the portion of the page body that would be taken by the 
        /// PageBody area after the header and footer have taken up their space.
        /// </returns>
        protected Size CalculatePageBodyArea(Size availableSize)
        {
            Rectangle marginBounds = new Rectangle(Point.Empty, availableSize);
            Rectangle pageSectionArea = this.Page.GetSectionArea(marginBounds, PageSectionArea.WithinPadding);
            Rectangle remainingMarginBounds = pageSectionArea;

            using (Graphics graphics = this.PrinterSettings.CreateMeasurementGraphics())
            {
                Rectangle headerBounds = this.Header.CalculateSectionRect(remainingMarginBounds, graphics);
                remainingMarginBounds.Height -= headerBounds.Height;
                remainingMarginBounds.Y += headerBounds.Height;
                
                Rectangle footerBounds = this.Footer.CalculateSectionRect(remainingMarginBounds, graphics);
                remainingMarginBounds.Height -= footerBounds.Height;

                Rectangle pageBodyArea = this.PageBody.GetSectionArea(remainingMarginBounds, PageSectionArea.WithinPadding);
                return pageBodyArea.Size;
            }
        }

        #endregion // CalculatePageBodyArea

		#region CreateAppearanceHolder
			
		/// <summary>
		/// Creates an <see cref="AppearanceHolder"/> instance if the holder is null.
		/// Hooks up an <see cref="Infragistics.Shared.SubObjectPropChangeEventHandler"/>.
		/// </summary>
		private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
		{
			if (appearanceHolder == null)
			{
				appearanceHolder = new AppearanceHolder();
				appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		#endregion // CreateAppearanceHolder

        #region SetAppearanceHolder
                
		/// <summary>
		/// Sets an appearance into a holder.
		/// </summary>
		private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
		{
			if (appearanceHolder == null ||
				appearanceHolder.HasAppearance == false ||
				value != appearanceHolder.Appearance)
			{
				// Check if we have a valid holder object to hold the appearance and create one
				if (appearanceHolder == null)
					this.CreateAppearanceHolder(ref appearanceHolder);

				appearanceHolder.Appearance = value;
			}
		}

        #endregion  // SetAppearanceHolder

		#endregion // Private Methods

		#region Properties
		
			#region Public Properties

		internal DateTime PrintStartTime
		{
			get { return this.printStartTime; }
		}

				#region IsPrinting
        /// <summary>
        /// Returns a boolean value indicating if the control is currently printing.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsPrinting
        {
            get { return this.isPrinting; }
        }

				#endregion // IsPrinting
	
				#region PageNumber

        /// <summary>
        /// Returns the page number on the document that is currently being printed. Valid and meaningful only while printing is
        /// taking place.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PageNumber
        {
            get { return this.pageNumber; }
        }

				#endregion	// PageNumber

				#region Page
        /// <summary>
        /// Returns an object, that defines characteristics of the overall page. The Page's displayed region is the 
        /// entire page area.
        /// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_P_Page")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PageSection Page
        {
            get 
            {
                if (null == this.page)
                {
                    this.page = new PageSection(this);
                    this.page.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.page;
            }
        }

		/// <summary>
		/// Determines if the content will be serialized.
		/// </summary>
		/// <returns>True if the content needs to be serialized.</returns>
		protected bool ShouldSerializePage()
		{
			if ( this.page != null )
				return this.page.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the value(s) to their default.
		/// </summary>
		public void ResetPage()
		{
			if (this.page != null )
				this.page.Reset();
		}
				#endregion // Page

				#region PageBody
		
		/// <summary>
		/// Provides access to the page body area. This can be used to change the colors of the area among other things.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_P_PageBody")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PageSection PageBody
		{
			get 
			{
				if (null == this.pageBody)
				{
					this.pageBody = new PageSection(this);
					this.pageBody.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return pageBody;
			}
		}

		/// <summary>
		/// Determines if the content will be serialized.
		/// </summary>
		/// <returns>True if the content needs to be serialized.</returns>
		protected bool ShouldSerializePageBody()
		{
			if ( this.pageBody != null )
				return this.pageBody.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the value(s) to their default.
		/// </summary>
		public void ResetPageBody()
		{
			if (this.pageBody != null )
				this.pageBody.Reset();
		}

				#endregion // PageBody
	
				#region Header/Footer

		/// <summary>
        /// Returns an object, that defines characteristics of header displayed on page.
        /// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_P_Header")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderFooterPageSection Header
        {
            get 
            {
                if ( null == this.header)
                {
                    this.header = new HeaderFooterPageSection(this, true);
                    this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.header;
            }
        }

		/// <summary>
        /// Returns an object, that defines characteristics of footer displayed on page.
        /// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_P_Footer")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderFooterPageSection Footer
        {
            get 
            {
                if ( null == this.footer)
                {
                    this.footer = new HeaderFooterPageSection(this, false);
                    this.footer.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.footer;
            }
        }

		/// <summary>
		/// Determines if the content will be serialized.
		/// </summary>
		/// <returns>True if the content needs to be serialized.</returns>
		protected bool ShouldSerializeHeader()
		{
			if ( this.header != null )
				return this.header.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the value(s) to their default.
		/// </summary>
		public void ResetHeader()
		{
			if (this.header != null )
				this.header.Reset();
		}

		/// <summary>
		/// Determines if the content will be serialized.
		/// </summary>
		/// <returns>True if the content needs to be serialized.</returns>
		protected bool ShouldSerializeFooter()
		{
			if ( this.footer != null )
				return this.footer.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the value(s) to their default.
		/// </summary>
		public void ResetFooter()
		{
			if (this.footer != null )
				this.footer.Reset();
		}

				#endregion // Header/Footer

				#region Grayscale

		/// <summary>
        /// Returns or sets how colors are printed, using custom colors, grayscale, black-and-white, etc..
        /// </summary>
		[DefaultValue(ColorRenderMode.Color)]
		[LocalizedDescription("LD_UltraPrintDocument_P_PrintColorStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ColorRenderMode PrintColorStyle
		{
			get { return this.printColorKind; }
			set 
            { 
                if ( value != this.printColorKind ) 
                {
                    if ( false == Enum.IsDefined(typeof(ColorRenderMode), value) )
                        throw new  System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(ColorRenderMode));
                
                    this.printColorKind = value; 

                    this.NotifyPropChange( UltraPrintDocumentPropertyIds.PrintColorStyle );
                }                
            }
		}

				#endregion  // Grayscale
				
				#region SubObjectPropChangeHandler

		/// <summary>
		/// Called to get a notification when a subobject property changes.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
				{
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.subObjectPropChangeHandler;
			}
		}

				#endregion // SubObjectPropChangeHandler

                #region Appearance
        
        /// <summary>
        /// Returns or sets the print document's appearance. UltraPrintDocument's printing settings can include an AppearanceBase object.
        /// </summary>
        /// <remarks>
        /// <para class="body">UltraPrintDocument's printing settings can include an AppearanceBase object. (Note that UltraPrintDocument does not display 
        /// data on the screen, therefore it does not have an Appearance designer option.) When you print the document, these setting can be applied to 
        /// control the look of the appearance being printed.</para>
        /// <para class="body"> You can use as many AppearanceBase objects as you need to extensively customize the look of your printed control. Use the 
        /// following properties to access specific AppearanceBase objects that control the look of different regions of the control.</para>
        /// </remarks>
        /// <seealso cref="AppearanceBase"/>
        /// <seealso cref="AppearanceData"/>
        /// <seealso cref="AppearanceBase.ResetFontName"/>
        /// <seealso cref="AppearanceBase.ResetBackColor"/>
        /// <seealso cref="AppearanceBase.ResetForeColor"/>
        [LocalizedDescription("LD_UltraPrintDocument_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
        {
            get
            {                
				if ( this.appearanceHolder == null )
					this.CreateAppearanceHolder( ref this.appearanceHolder );

                return this.appearanceHolder.Appearance;
            }
            set
            {
                this.SetAppearanceHolder( ref this.appearanceHolder, value );

                // Notify any listeners that this object has changed
                this.NotifyPropChange( UltraPrintDocumentPropertyIds.Appearance );
            }
        }

		/// <summary>
		/// Returns true if the object has an appearance that needs to be serialized.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				if ( this.appearanceHolder != null )
					return this.appearanceHolder.HasAppearance;
				return false;
			}
		}

        /// <summary>
        /// Determines if the content will be serialized.
        /// </summary>
        /// <returns>True if the content needs to be serialized.</returns>
        protected bool ShouldSerializeAppearance()
        {
            if (this.appearanceHolder != null)
                return this.appearanceHolder.ShouldSerialize();
            return false;
        }

        /// <summary>
        /// Resets the value(s) to their default.
        /// </summary>
        public void ResetAppearance()
        {
            if ( this.HasAppearance )
            {
                this.appearanceHolder.Reset();
                this.NotifyPropChange( UltraPrintDocumentPropertyIds.Appearance);
            }
        }
        #endregion  // Appearance
		
		#region SaveSettingsFormat
        /// <summary>
		/// Gets/sets the format that the settings will be saved in.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_P_SaveSettingsFormat")]
		[DefaultValue(SaveSettingsFormat.Binary)]
		[LocalizedCategory("LC_Serialization")]
		public SaveSettingsFormat SaveSettingsFormat
		{
			get 
			{
				return this.saveSettingsFormat;
			}
			set 
			{
				this.saveSettingsFormat = value;
			}
		}

        #endregion  // SaveSettingsFormat

				#region About

		/// <summary>
		/// Displays the about dialog at design time.
		/// </summary>
		[LocalizedDescription("LD_UltraPrintDocument_P_About")]
		[DesignOnly(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		public object About
		{
			get { return null; }
		}

				#endregion // About
		#endregion // Public Properties

		#region Protected Properties

		internal protected virtual bool SupportsVariableSectionSize
		{
			get { return true; }
		}

		internal protected virtual int? TotalNumberOfPages
		{
			get { return null; }
		}

		#endregion // Protected Properties

		#region Private Properties

		/// <summary>
		/// Returns the object that holds the persisted settings, creating it if needed.
		/// </summary>
		private UltraPrintDocument.UltraPrintDocumentApplicationSettings Settings
		{
			get 
			{
				if (this.settings == null)
					this.settings = new UltraPrintDocumentApplicationSettings(this, this.settingsKey);

				return this.settings;
			}
		}

		#endregion // Private Properties

		#endregion // Properties

		#region EventHandlers

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a subobject notifies of a property change
		/// </summary>
		/// <param name="propChangeInfo">Contains information about the property change notification</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (propChangeInfo.Source == this.pageBody )
			{
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.PageBody, propChangeInfo);
			}
			else if (propChangeInfo.Source == this.footer )
			{
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Footer, propChangeInfo);
			}
			else if (propChangeInfo.Source == this.header )
			{
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Header, propChangeInfo);
			}
			else if (propChangeInfo.Source == this.page )
			{
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Page, propChangeInfo);
			}
			else if (this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( UltraPrintDocumentPropertyIds.Appearance, propChangeInfo);
			}
		}

		#endregion // OnSubObjectPropChanged

		#endregion // EventHandlers

		#region Property Notification


			#region NotifyDesignEnvironmentOfChange

		/// <summary>
		/// Notifies the design environment that the component has changed.
		/// </summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			if ( this.DesignMode )
			{
				try
				{
					System.ComponentModel.Design.IComponentChangeService changeService = this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
					if (changeService != null)
					{
						changeService.OnComponentChanging( this, null );
						changeService.OnComponentChanged( this, null, null, null );
					}
				}
				catch(System.Exception)
				{
				}
			}
		}
			#endregion // NotifyDesignEnvironmentOfChange

			#region NotifyPropChange


		/// <summary>
		/// Notifies any listeners of a change in a property. Simple version if there
		/// is no additional changed state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected void NotifyPropChange( System.Enum propId )
		{
			this.NotifyPropChange(propId, null);
		}

		/// <summary>
		/// Notifies any listeners of a change in a property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected void NotifyPropChange( System.Enum propId, PropChangeInfo trigger )
		{
			this.OnPropertyChanged( new PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger)) );
		}
			#endregion // NotifyPropChange

		#endregion // Property Notification

		#region IUltraLicensedComponent Members

		/// <summary>
		/// Returns the license object.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion

		#region System.Configuration.IPersistComponentSettings Members

		private const string BINARY_DATA_SETTING = "BinaryData";
		private const string XML_DATA_SETTING = "XmlData";

		/// <summary>
		/// Loads the saved data from the stream saved in the IPersistComponentSettings interface
		/// </summary>
		public void LoadComponentSettings()
		{				
			switch (this.saveSettingsFormat)
			{
				case SaveSettingsFormat.Binary:
					// try the binary data first and fall back to the xml data
					if (!this.LoadBinarySettings())
						this.LoadXmlSettings();
					break;

				case SaveSettingsFormat.Xml:
					// try the xml data first and fall back to the binary data
					if (!this.LoadXmlSettings())
						this.LoadBinarySettings();
					break;
				
				default:
					return;	// no other settings
			}
		}

		/// <summary>
		/// Loads the print settings from the saved binary data.
		/// </summary>
		/// <returns>True if the data was loaded successfully.</returns>
		private bool LoadBinarySettings()
		{
			byte[] data = this.Settings.BinaryData;

			if (data != null && data.Length > 0)
			{
				using (MemoryStream stream = new System.IO.MemoryStream())
				{
					stream.Write(data, 0, data.Length);
					stream.Position = 0;

					try
					{
						this.LoadFromBinary(stream);
						return true;
					}
					catch { }
				}
			}

			return false;
		}

		/// <summary>
		/// Loads the print settings from the saved xml data.
		/// </summary>
		/// <returns>True if the data was loaded successfully.</returns>
		private bool LoadXmlSettings()
		{
			string xml = this.Settings.XmlData;

			if (xml != null && xml.Length > 0)
			{
				using (MemoryStream stream = new System.IO.MemoryStream())
				{
					StreamWriter writer = new StreamWriter(stream);
					writer.Write(xml);
					writer.Flush();
					stream.Position = 0;

					try
					{
						this.LoadFromXml(stream);
						return true;
					}
					catch { }
				}
			}

			return false;
		}

		/// <summary>
		/// Saves the print settings in the format the document loads them from.
		/// </summary>
		public void SaveComponentSettings()
		{
			using (MemoryStream stream = new System.IO.MemoryStream())
			{
				switch (this.saveSettingsFormat)
				{
					case SaveSettingsFormat.Binary:
						this.SaveAsBinary(stream);
						this.Settings.BinaryData = stream.ToArray();
						break;

					case SaveSettingsFormat.Xml:
						this.SaveAsXml(stream);
						stream.Position = 0;
						this.Settings.XmlData = new StreamReader(stream).ReadToEnd();
						break;

					default:
						return;	// no other settings
				}
			}

			this.Settings.Save();
		}


		/// <summary>
		/// Resets the saved settings.
		/// </summary>
		public void ResetComponentSettings()
		{
			this.Settings.Reset();
		}
						
		/// <summary>
		/// Signifies whether the document should persist its settings.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraPrintDocument_P_SaveSettings")]
		[LocalizedCategory("LC_Serialization")]
		public bool SaveSettings
		{
			get
			{
				return this.saveSettings;
			}
			set
			{
				this.saveSettings = value;
			}
		}

		/// <summary>
		/// The key that will be used to store the settings.
		/// </summary>
		[LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraPrintDocument_P_SettingsKey")]
		public string SettingsKey
		{
			get
			{
				return this.settingsKey;
			}
			set
			{
				this.settingsKey = value;
			}
		}

		/// <summary>
		/// Holder object that holds the serialized information about the document
		/// </summary>
		[SettingsGroupName("Infragistics.Win.Printing.UltraPrintDocument")]
		public class UltraPrintDocumentApplicationSettings : UltraApplicationSettingsBase
		{
			public UltraPrintDocumentApplicationSettings(System.ComponentModel.IComponent owner, string settingsKey) : base (owner, settingsKey) {}

			[UserScopedSetting]
			public byte[] BinaryData
			{
				get
				{
					return (byte[])this[BINARY_DATA_SETTING];
				}
				set
				{
					this[BINARY_DATA_SETTING] = value;
				}
			}

			[UserScopedSetting]
			public string XmlData
			{
				get
				{
					return (string)this[XML_DATA_SETTING];
				}
				set
				{
					this[XML_DATA_SETTING] = value;
				}
			}

		}

		#endregion

        #region Method

        #region Serialization

        #region GetObjectData

		/// <summary>
		/// Adds all the properties to the specified streamer.
		/// </summary>
		/// <param name="streamer">ObjectStream interface that supports IDictionary interface and we can add instances and their names.</param>
		protected virtual void GetObjectData(Infragistics.Shared.Serialization.ObjectStreamer streamer)
		{
			System.Collections.IDictionary dictionary = streamer.Dictionary;

			if (this.PrintColorStyle != Infragistics.Win.ColorRenderMode.Color)
				dictionary.Add("PrintColorStyle", PrintColorStyle);


			if (this.ShouldSerializeAppearance())
				dictionary.Add("Appearance", this.appearanceHolder);

			if (this.ShouldSerializeFooter())
				dictionary.Add("Footer", this.Footer);

			if (this.ShouldSerializeHeader())
				dictionary.Add("Header", this.Header);

			if (this.ShouldSerializePage())
				dictionary.Add("Page", this.Page);

			if (this.ShouldSerializePageBody())
				dictionary.Add("PageBody", this.PageBody);

		}

		#endregion // GetObjectData

		#region DeserializeProperty

		/// <summary>
		/// Sets the deserialized data of the entry to the appropriate property.
		/// </summary>
		protected virtual void DeserializeProperty(System.Runtime.Serialization.SerializationEntry entry)
		{
			string name = entry.Name;
			switch (name)
			{
				
				case "PrintColorStyle":
				{
					#region Compatibility

					printColorKind = (Infragistics.Win.ColorRenderMode) System.Enum.ToObject(typeof(Infragistics.Win.ColorRenderMode), entry.Value);

					#endregion Compatibility
					break;
				}

				case "Appearance":
				{
					AppearanceHolder newOne = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.appearanceHolder );

					if (this.appearanceHolder != null)
					{
						this.appearanceHolder.InitializeFrom(newOne);
					}
					else
					{
						this.appearanceHolder = newOne;
						if ( this.appearanceHolder != null )
							this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					break;
				}

				case "Page":
				{
					PageSection page = (PageSection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(PageSection), null );
					this.Page.InitializeFrom(page);

					break;
				}

				case "PageBody":
				{
					PageSection pageBody = (PageSection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(PageSection), null );
					this.PageBody.InitializeFrom(pageBody);

					break;
				}

				case "Header":
				{
					HeaderFooterPageSection header = (HeaderFooterPageSection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(HeaderFooterPageSection), null );
					this.Header.InitializeFrom(header);

					break;
				}

				case "Footer":
				{
					HeaderFooterPageSection footer = (HeaderFooterPageSection)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(HeaderFooterPageSection), null );
					this.Footer.InitializeFrom(footer);

					break;
				}

			}

		}

		#endregion // DeserializeProperty
        #endregion // Serialization

		#region Reset

		/// <summary>
		/// Resets any loaded data.
		/// </summary>
		public void Reset()
		{
			this.Reset(false);
		}

		/// <summary>
		/// Resets any loaded data.
		/// </summary>
		public virtual void Reset(bool deserializing)
		{
			this.printColorKind = ColorRenderMode.Color;
			this.ResetAppearance();
			this.ResetFooter();
			this.ResetHeader();
			this.ResetPage();
			this.ResetPageBody();
		}

		#endregion // Reset
		#region VerifyPageSectionSizeChangeSupported 
				
		/// <summary>
		/// Method that checks to see if a change to the header, footer and page section sizes should be allowed
		/// </summary>
		internal void VerifyPageSectionSizeChangeSupported()
		{
			if (this.IsPrinting && !this.SupportsVariableSectionSize && !this.isInOnBeginPrint)
			{
                throw new InvalidOperationException(Infragistics.Shared.SR.GetString("LE_PageSectionSizeChangeNotAllowed"));
            }
		}

		#endregion //VerifyPageSectionSizeChangeSupported 

		#region CalculateAvailablePageSize

        /// <summary>
        /// Calculates the display area for a specified page area.
        /// </summary>
        /// <param name="pageSize">The size of a page.</param>
        /// <returns>
        /// The size of the portion of the page body that would be taken by the 
        /// PageBody area after the header and footer have taken up their space. Does
        /// not factor in grayscale stuff.
        /// </returns>
        public Size CalculateAvailablePageSize(Size pageSize)
        {
            return this.CalculatePageBodyArea(pageSize);
        }



        #endregion // CalculateAvailablePageSize
        #endregion // Method
	}
}
