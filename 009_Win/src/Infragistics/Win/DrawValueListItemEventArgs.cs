using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Used by DrawValueListItem event of an UltraValueList
	/// </summary>
	/// <seealso cref="ValueList.DrawItem"/>
	/// <seealso cref="ValueListItem"/>
	public class DrawValueListItemEventArgs : EventArgs
	{
		private AppearanceData resolvedAppearance;
		private DrawItemEventArgs drawItemEventArgs;
		private ValueListItem valueListItem;
		private bool doDefaultDrawing = true;
		private Rectangle textAndImageAreaBounds = Rectangle.Empty;
		private Rectangle checkBoxBounds = Rectangle.Empty;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="drawItemEventArgs">Painting infrastructure for the ListItem</param>
		/// <param name="valueListItem">ValueListItem to draw a representation for</param>
		/// <param name="resolvedAppearance">Drawing attributes for this ValueListItem</param>
		public DrawValueListItemEventArgs( 
			DrawItemEventArgs drawItemEventArgs,
			ValueListItem valueListItem,
			AppearanceData resolvedAppearance )
		{
			this.drawItemEventArgs = drawItemEventArgs;
			this.valueListItem = valueListItem;
			this.resolvedAppearance = resolvedAppearance;
		}

		/// <summary>
		/// Flag set by DrawItem event to determine whether to 
		/// perform default drawing for the item. When this flag
		/// is true, the default painting is performed. Otherwise,
		/// when this flag is false the LisItem is not painted.
		/// </summary>
		public bool DoDefaultDrawing
		{
			get { return doDefaultDrawing; }
			set { doDefaultDrawing = value; }
		}

		/// <summary>
		/// Returns the object representation of the resolved appearance for this ValueListItem.
		/// Use this to draw the item yourself.
		/// </summary>
		public AppearanceData ResolvedAppearance
		{
			get { return this.resolvedAppearance; }
		}

		/// <summary>
		/// Returns the System.Windows.Forms.DrawItemEventArgs object. Use this to draw the item
		/// yourself.
		/// </summary>
		public DrawItemEventArgs DrawItemEventArgs
		{
			get { return this.drawItemEventArgs; }
		}

		/// <summary>
		/// Returns the ValueListItem that is being drawn for this event.
		/// </summary>
		public ValueListItem ValueListItem
		{
			get { return this.valueListItem; }
		}

		/// <summary>
		/// Returns or sets the bounding Rectangle for the text and image of the item.
		/// </summary>

		public Rectangle TextAndImageAreaBounds 
		{
            // If this gets invoked while the rect is empty, return the 
            // Bounds from the drawItemEventArgs.
            //
			get 
            { 
                if ( this.textAndImageAreaBounds.IsEmpty == false || this.drawItemEventArgs == null )
                    return this.textAndImageAreaBounds; 

                return this.drawItemEventArgs.Bounds;
            }
			internal set { this.textAndImageAreaBounds = value; }
		}

		/// <summary>
		/// Returns or sets the bounding Rectangle for the CheckBox of the itemm.
		/// </summary>
		public Rectangle CheckBoxBounds 
		{
			get { return this.checkBoxBounds; }
			internal set { this.checkBoxBounds = value; }
		}
	}
}
