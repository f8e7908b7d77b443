using System.Drawing;
using Infragistics.Win.Layout;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The object that draws a single row.
	/// </summary>
	/// <remarks>
	/// <p class="body">The RowUIElement object is a child element or descendant of a <see cref="RowScrollRegionUIElement">RowScrollRegionUIElement</see> object that draws a single <see cref="UltraGridRow">UltraGridRow</see> object and its child elements.</p>
	/// <p class="note"><b>Note</b> You typically do not need to access this object directly. In most cases you should use the methods and properties of the <see cref="UltraGridRow">UltraGridRow</see>. The documentation is provided for informational purposes and could also prove helpful when dealing with certain complex programming issues.</p>
	/// </remarks>
	/// <seealso cref="RowUIElementBase"/>
	/// <seealso cref="RowCellAreaUIElement"/>
	public class RowUIElement : RowUIElementBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RowUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element of the new RowUIElement</param>
		public RowUIElement(UIElement parent) : base( parent )
		{
		}

		/// <summary>
		/// Returns a reference to the <see cref="UltraGridRow"/> represented by this row.
		/// </summary>
		public new UltraGridRow Row
		{
			get
			{
				return base.Row;
			}
		}

		/// <summary>
		/// Overrides UIElement method to return the object we want to host the RowUIElement.
		/// </summary>
		/// <param name="oldElems"></param>
		/// <returns></returns>
		protected override RowCellAreaUIElementBase CreateRowCellAreaUIElement(UIElementsCollection oldElems)
		{
			// First see if we can reuse an existing one.
			//
			RowCellAreaUIElement cellArea = (RowCellAreaUIElement)ExtractExistingElement(oldElems,typeof(RowCellAreaUIElement), true);
	
			// If we didn't find an existing one then add a new one.
			//
			if (cellArea == null) 
				cellArea = new RowCellAreaUIElement(this);

			return cellArea;
		}


		/// <summary>
		/// Overrides UIElement method to return the object we want to host the RowUIElement.
		/// </summary>
		/// <param name="oldElems"></param>
		/// <returns></returns>
		protected override RowSelectorUIElementBase CreateRowSelectorUIElement(UIElementsCollection oldElems)
		{
			// First see if we can reuse an existing one.
			//
			RowSelectorUIElement rowSelector = (RowSelectorUIElement)ExtractExistingElement(oldElems,typeof(RowSelectorUIElement), true);
	
			// If we didn't find an existing one then add a new one.
			//
			if (rowSelector == null) 
				rowSelector = new RowSelectorUIElement(this);

			return rowSelector;
		}

		/// <summary>
		/// Overrides UIElement method to return the object we want to host the RowUIElement.
		/// </summary>
		/// <param name="oldElems"></param>
		/// <returns></returns>
		protected override PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			// See if we can reuse an existing one.
			//
			PreRowAreaUIElement preRowArea  = (PreRowAreaUIElement)ExtractExistingElement( oldElems, typeof(PreRowAreaUIElement), true );
	
			// If we didn't find an existing one then add a new one.
			//
			if ( null == preRowArea ) 
				preRowArea = new PreRowAreaUIElement( this );

			return preRowArea;
		}

		/// <summary>
		/// Intercepts MouseDown notifications from child elements
		/// </summary>
		/// <param name="e">The event arguments</param>
		/// <param name="adjustableArea"><b>True</b> if the mouse is over a sizable border</param>
		/// <param name="captureMouseForElement">Mouse messages should be forwarded to this element</param>
		/// <returns><b>True</b> to stop further processing of the <b>MouseDown</b> notification</returns>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			ControlUIElementBase ctrlElement = this.ControlElement;

			Point pt = e.Location;
			UIElement elementFromPoint = ctrlElement.ElementFromPoint(pt);
			
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Intercepts MouseUp notifications from child elements
		/// </summary>
		/// <param name="e">Event parameters</param>
		/// <returns>True to stop further processing</returns>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			ControlUIElementBase ctrlElement = this.ControlElement;

			Point pt = e.Location;
			UIElement elementFromPoint = ctrlElement.ElementFromPoint(pt);

			return base.OnMouseUp( e );
		}
	}
}
