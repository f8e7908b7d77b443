using System;
using System.Drawing;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Arguments associated with the <see cref="UltraPrintDocument.PagePrinting"/> event.
	/// </summary>
    /// <seealso cref="UltraPrintDocument.PagePrinting"/>
    /// <seealso cref="UltraPrintDocument.PagePrinted"/>
    /// <seealso cref="UltraPrintDocument.PageBodyPrinting"/>
    /// <seealso cref="UltraPrintDocument.PageBodyPrinted"/>
    /// <seealso cref="UltraPrintDocument.HeaderPrinting"/>
    /// <seealso cref="UltraPrintDocument.HeaderPrinted"/>
    /// <seealso cref="UltraPrintDocument.FooterPrinting"/>
    /// <seealso cref="UltraPrintDocument.FooterPrinted"/>
    public abstract class PageSectionPrintEventArgs : EventArgs
    {
		private UltraPrintDocument	document;
		private Graphics			graphics;
		private System.Drawing.Printing.PageSettings		pageSettings;
		private Rectangle			availableRect;

		private PageSection			section;

		protected PageSectionPrintEventArgs ( UltraPrintDocument document, Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, 
			Rectangle availableRect, PageSection section )
		{
			this.document		= document;
			this.graphics		= graphics;
			this.pageSettings	= pageSettings;
			this.availableRect	= availableRect;

			this.section		= section;
		}

		/// <summary>
		/// Gets the <see cref="UltraPrintDocument"/> printing the current page.
		/// </summary>
		public UltraPrintDocument Document
		{
			get
			{
				return this.document;
			}
		}

		/// <summary>
		/// Gets the drawing surface on which to print.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				return this.graphics;
			}
		}

		/// <summary>
		/// Gets the <see cref="System.Drawing.Printing.PageSettings"/> of the current document.
		/// </summary>
		public System.Drawing.Printing.PageSettings PageSettings
		{
			get
			{
				return this.pageSettings;
			}
		}

		/// <summary>
		/// Gets the section of the page (header, body, footer, etc.) including borders and margins.
		/// </summary>
		public Rectangle	RectOverall
		{
			get
			{
				return this.section.GetSectionArea(this.SectionRect, PageSectionArea.Total);
			}
		}

		/// <summary>
		/// Gets the section of the page (header, body, footer, etc.) inside the borders of the section.
		/// </summary>
		public Rectangle	RectInsideBorders
		{
			get
			{
				return this.section.GetSectionArea(this.SectionRect, PageSectionArea.WithinBorders);
			}
		}

		/// <summary>
		/// Gets the section of the page (header, body, footer, etc.) inside of the borders and margins of the section.
		/// </summary>
		public Rectangle	RectInsideMargins
		{
			get
			{
				return this.section.GetSectionArea(this.SectionRect, PageSectionArea.WithinMargins);
			}
		}

		/// <summary>
		/// Gets the section of the page (header, body, footer, etc.) inside of the borders, margins, and padding of the section.
		/// </summary>
		public Rectangle	RectInsidePadding
		{
			get
			{
				return this.section.GetSectionArea(this.SectionRect, PageSectionArea.WithinPadding);
			}
		}

		/// <summary>
		/// Gets the rect that represents the current area of the page section being printed.
		/// </summary>
		protected virtual Rectangle SectionRect
		{
			get
			{
				return this.availableRect;
			}
		}

		/// <summary>
		/// Gets the available rect passed into the _PrintArea.
		/// </summary>
		protected Rectangle AvailableRect
		{
			get
			{
				return this.availableRect;
			}
		}
	}

	/// <summary>
	/// Arguments associated with the <see cref="UltraPrintDocument.PagePrinting"/> event.
	/// </summary>
    /// <seealso cref="UltraPrintDocument.PagePrinting"/>
    public class PagePrintingEventArgs : PageSectionPrintEventArgs
    {
		private bool				cancel;
		private bool				handled;

		public PagePrintingEventArgs ( UltraPrintDocument document, Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, 
			Rectangle availableRect, PageSection section )
			: base( document, graphics, pageSettings, availableRect, section )
		{
		}

		/// <summary>
		/// Will cancel the preview
		/// </summary>
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}

		/// <summary>
		/// Turns off all the standard Rendering for printing the page
		/// </summary>
		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}
	}

	/// <summary>
	/// Arguments associated with the <see cref="UltraPrintDocument.PagePrinted"/> event.
	/// </summary>
    /// <seealso cref="UltraPrintDocument.PagePrinted"/>
    public class PagePrintedEventArgs : EventArgs
    {
		private UltraPrintDocument	document;
		private Graphics			graphics;
		private System.Drawing.Printing.PageSettings		pageSettings;

		private Rectangle			headerRect;
		private Rectangle			footerRect;
		private Rectangle			pageBodyRect;

		private bool				hasMorePages;
		private bool				reprintPage;
		private bool				cancel;

		public PagePrintedEventArgs ( UltraPrintDocument document, Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, 
			Rectangle headerRect, Rectangle footerRect, Rectangle pageBodyRect )
		{
			this.document		= document;
			this.graphics		= graphics;
			this.pageSettings	= pageSettings;

			this.headerRect		= headerRect;
			this.footerRect		= footerRect;
			this.pageBodyRect	= pageBodyRect;
		}

		/// <summary>
		/// Gets the <see cref="UltraPrintDocument"/> printing the current page.
		/// </summary>
		public UltraPrintDocument Document
		{
			get
			{
				return this.document;
			}
		}

		/// <summary>
		/// Gets the drawing surface on which to print.
		/// </summary>
		public Graphics Graphics
		{
			get
			{
				return this.graphics;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="System.Drawing.Printing.PageSettings"/> of the current document.
		/// </summary>
		public System.Drawing.Printing.PageSettings PageSettings
		{
			get
			{
				return this.pageSettings;
			}
		}

		/// <summary>
		/// Gets the area of the page the header occupies.
		/// </summary>
		public Rectangle HeaderRect
		{
			get
			{
				return this.headerRect;
			}
		}

		/// <summary>
		/// Gets the area of the page the footer occupies.
		/// </summary>
		public Rectangle FooterRect
		{
			get
			{
				return this.footerRect;
			}
		}

		/// <summary>
		/// Gets the area of the page the main body occupies.
		/// </summary>
		public Rectangle PageBodyRect
		{
			get
			{
				return this.pageBodyRect;
			}
		}

		/// <summary>
		/// Indicates that another page of the document should be printed. Default is false.
		/// </summary>
		/// <remarks>
		/// <p class="body">After the document printing completes, you can set this to true to print another page.</p>
		/// <p class="body">If a print job consists of multiple printed pages, the PagePrinted event occurs after the
		/// UltraGrid has painted the last page of the print job.  Typically, you'll use the <see cref="HasMorePages"/> property on the
		/// <see cref="PagePrintedEventArgs"/> object to specify whether there are more pages to print.  If there are, 
		/// you would do whatever printing you need to do to the <see cref="Graphics"/> object, and then set the HasMorePages 
		/// property to True.  You can specify any number of pages using this technique.  To stop printing, simply 
		/// leave HasMorePages False.</p>
		/// </remarks>
		public bool HasMorePages
		{
			get
			{
				return this.hasMorePages;
			}
			set
			{
				this.hasMorePages = value;
			}
		}

		/// <summary>
		/// Indicates that another page of the document should be printed.
		/// </summary>
		public bool ReprintPage
		{
			get
			{
				return this.reprintPage;
			}
			set
			{
				this.reprintPage = value;
			}
		}

		/// <summary>
		/// Gets or sets the cancel state of the print operation.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can stop the print job by leaving the <b>Cancel</b> property set to <b>False</b> (default) when the 
		/// PagePrinted event completes.</p>
		/// </remarks>
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}
	}


	/// <summary>
	/// Arguments associated with the <see cref="UltraPrintDocument.HeaderPrinting"/> and <see cref="UltraPrintDocument.FooterPrinting"/> events.
	/// </summary>
    /// <seealso cref="UltraPrintDocument.HeaderPrinting"/>
    /// <seealso cref="UltraPrintDocument.FooterPrinting"/>
    public class HeaderFooterPrintingEventArgs : PageSectionPrintEventArgs
    {
		private HeaderFooterPageSection	section;
		private bool					handled;

		public HeaderFooterPrintingEventArgs ( UltraPrintDocument document, Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, 
			Rectangle availableRect, HeaderFooterPageSection section )
			: base( document, graphics, pageSettings, availableRect, section )
		{
			// cache the section
			this.section = section;
		}

		/// <summary>
		/// Gets or sets a value that indicates if all of the normal rendering operations should be done on the header or footer.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this value is set to true, the <see cref="UltraPrintDocument"/> will not attempt to draw any borders, images, or content on the header or footer
		/// (based on which event is occuring). Instead, drawing operations are entirely up to the developer as the control must be responsible for drawing the entire section in all cases.</p>
		/// </remarks>
		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}

		/// <summary>
		/// Gets the <see cref="PageSection"/> object which is being printed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This object gives you direct access to the <see cref="PageSection"/> object associated with this event. From it you can determine information about the section which is being printed
		/// such as the height or what margins it has applied.</p>
		/// </remarks>
		public HeaderFooterPageSection Section
		{
			get
			{
				return this.section;
			}
		}

		/// <summary>
		/// Gets the rect that represents the current area of the page section being printed.
		/// </summary>
		protected override Rectangle SectionRect
		{
			get
			{
				return this.section.CalculateSectionRect(this.AvailableRect, this.Graphics);
			}
		}
    }


	/// <summary>
	/// Arguments associated with the <see cref="UltraPrintDocument.HeaderPrinted"/> and <see cref="UltraPrintDocument.FooterPrinted"/> events.
	/// </summary>
    /// <seealso cref="UltraPrintDocument.HeaderPrinted"/>
    /// <seealso cref="UltraPrintDocument.FooterPrinted"/>
    public class HeaderFooterPrintedEventArgs : PageSectionPrintEventArgs
    {
		private HeaderFooterPageSection	section;
		private Rectangle				sectionRect;

		public HeaderFooterPrintedEventArgs ( UltraPrintDocument document, Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, 
			Rectangle availableRect, HeaderFooterPageSection section, Rectangle sectionRect )
			: base( document, graphics, pageSettings, availableRect, section )
		{
			// cache the section
			this.section = section;
			this.sectionRect = sectionRect;
		}

		/// <summary>
		/// Gets the <see cref="PageSection"/> object which is being printed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This object gives you direct access to the <see cref="PageSection"/> object associated with this event. From it you can determine information about the section which is being printed
		/// such as the height or what margins it has applied.</p>
		/// </remarks>
		public HeaderFooterPageSection Section
		{
			get
			{
				return this.section;
			}
		}

		/// <summary>
		/// Gets the rect that represents the current area of the page section being printed.
		/// </summary>
		protected override Rectangle SectionRect
		{
			get
			{
				return this.sectionRect;
			}
		}
    }


	/// <summary>
	/// Arguments associated with the <see cref="UltraPrintDocument.PageBodyPrinting"/> event.
	/// </summary>
    /// <seealso cref="UltraPrintDocument.PageBodyPrinting"/>
    public class PageBodyPrintingEventArgs : PageSectionPrintEventArgs
    {
		private PageSection	section;
		private bool		handled;

		public PageBodyPrintingEventArgs ( UltraPrintDocument document, Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, 
			Rectangle availableRect, PageSection section )
			: base( document, graphics, pageSettings, availableRect, section )
		{
			// cache the section
			this.section = section;
		}

		/// <summary>
		/// Gets the <see cref="PageSection"/> object which is being printed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This object gives you direct access to the <see cref="PageSection"/> object associated with this event. From it you can determine information about the section which is being printed
		/// such as the height or what margins it has applied.</p>
		/// </remarks>
		public PageSection Section
		{
			get
			{
				return this.section;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if all of the normal rendering operations should be done on the page body.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this value is set to true, the <see cref="UltraPrintDocument"/> will not attempt to draw any borders, images, or content on the page body
		/// (based on which event is occuring). Instead, drawing operations are entirely up to the developer as the control must be responsible for drawing the entire section in all cases.</p>
		/// </remarks>
		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}
    }


	/// <summary>
	/// Arguments associated with the <see cref="UltraPrintDocument.PageBodyPrinted"/> event.
	/// </summary>
    /// <seealso cref="UltraPrintDocument.PageBodyPrinted"/>
    public class PageBodyPrintedEventArgs : PageSectionPrintEventArgs
    {
		private PageSection	section;

		public PageBodyPrintedEventArgs ( UltraPrintDocument document, Graphics graphics, System.Drawing.Printing.PageSettings pageSettings, 
			Rectangle availableRect, PageSection section )
			: base( document, graphics, pageSettings, availableRect, section )
		{
			// cache the section
			this.section = section;
		}

		/// <summary>
		/// Gets the <see cref="PageSection"/> object which is being printed.
		/// </summary>
		/// <remarks>
		/// <p class="body">This object gives you direct access to the <see cref="PageSection"/> object associated with this event. From it you can determine information about the section which is being printed
		/// such as the height or what margins it has applied.</p>
		/// </remarks>
		public PageSection Section
		{
			get
			{
				return this.section;
			}
		}
    }
}
