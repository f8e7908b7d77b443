// Written for the build: the event delegates of UltraPrintDocument and the areas of a page section.
using System;

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Delegate of the <see cref="UltraPrintDocument.PagePrinting"/> event.
	/// </summary>
	public delegate void PagePrintingEventHandler(object sender, PagePrintingEventArgs e);

	/// <summary>
	/// Delegate of the <see cref="UltraPrintDocument.PagePrinted"/> event.
	/// </summary>
	public delegate void PagePrintedEventHandler(object sender, PagePrintedEventArgs e);

	/// <summary>
	/// Delegate of the <see cref="UltraPrintDocument.PageBodyPrinting"/> event.
	/// </summary>
	public delegate void PageBodyPrintingEventHandler(object sender, PageBodyPrintingEventArgs e);

	/// <summary>
	/// Delegate of the <see cref="UltraPrintDocument.PageBodyPrinted"/> event.
	/// </summary>
	public delegate void PageBodyPrintedEventHandler(object sender, PageBodyPrintedEventArgs e);

	/// <summary>
	/// Delegate of the page header and footer printing events.
	/// </summary>
	public delegate void HeaderFooterPrintingEventHandler(object sender, HeaderFooterPrintingEventArgs e);

	/// <summary>
	/// Delegate of the page header and footer printed events.
	/// </summary>
	public delegate void HeaderFooterPrintedEventHandler(object sender, HeaderFooterPrintedEventArgs e);

	/// <summary>
	/// The part of a page section's rectangle <see cref="PageSection.GetSectionArea"/> returns.
	/// </summary>
	internal enum PageSectionArea
	{
		/// <summary>The whole rectangle.</summary>
		Total,
		/// <summary>Inside the margins.</summary>
		WithinMargins,
		/// <summary>Inside the margins and borders.</summary>
		WithinBorders,
		/// <summary>Inside the margins, borders and padding.</summary>
		WithinPadding
	}

	/// <summary>
	/// The properties of UltraPrintDocument and its page sections whose changes are notified.
	/// </summary>
	public enum UltraPrintDocumentPropertyIds
	{
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>BorderSides</summary>
		BorderSides,
		/// <summary>BorderStyle</summary>
		BorderStyle,
		/// <summary>Footer</summary>
		Footer,
		/// <summary>Header</summary>
		Header,
		/// <summary>Margins</summary>
		Margins,
		/// <summary>Padding</summary>
		Padding,
		/// <summary>Page</summary>
		Page,
		/// <summary>PageBody</summary>
		PageBody,
		/// <summary>PrintColorStyle</summary>
		PrintColorStyle,
		/// <summary>ReverseTextOnEvenPages</summary>
		ReverseTextOnEvenPages,
		/// <summary>TextCenter</summary>
		TextCenter,
		/// <summary>TextLeft</summary>
		TextLeft,
		/// <summary>TextRight</summary>
		TextRight
	}
}
