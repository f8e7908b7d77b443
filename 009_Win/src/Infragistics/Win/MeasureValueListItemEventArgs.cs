using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Used to measure a ListItem
	/// </summary>
	/// <seealso cref="ValueList.MeasureItem"/>
	/// <seealso cref="ValueListItem"/>
	public class MeasureValueListItemEventArgs : EventArgs
	{
		private AppearanceData resolvedAppearance;
		private MeasureItemEventArgs measureItemEventArgs;
		private ValueListItem valueListItem;
		private bool doDefaultMeasuring = true;
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="measureItemEventArgs">Painting infrastructure for the ListItem</param>
		/// <param name="valueListItem">ValueListItem to measure</param>
		/// <param name="resolvedAppearance">Drawing attributes for this ValueListItem</param>
		public MeasureValueListItemEventArgs( 
			MeasureItemEventArgs measureItemEventArgs,
			ValueListItem valueListItem,
			AppearanceData resolvedAppearance )
		{
			this.measureItemEventArgs = measureItemEventArgs;
			this.valueListItem = valueListItem;
			this.resolvedAppearance = resolvedAppearance;
		}

		/// <summary>
		/// Flag set by MeasureItem event to determine whether to 
		/// perform default measuring for the item. When this flag
		/// is true, the default measuring is performed. Otherwise,
		/// when this flag is false the LisItem is not measured.
		/// </summary>
		public bool DoDefaultMeasuring
		{
			get {return this.doDefaultMeasuring;}
			set {this.doDefaultMeasuring = value;}
		}

		/// <summary>
		/// Returns the object representation of the resolved appearance for this ValueListItem.
		/// Use this to measure the item yourself.
		/// </summary>
		public AppearanceData ResolvedAppearance
		{
			get { return this.resolvedAppearance; }
		}

		/// <summary>
		/// Returns the System.Windows.Forms.MeasureItemEventArgs object. Use this to draw the item
		/// yourself.
		/// </summary>
		public MeasureItemEventArgs MeasureItemEventArgs
		{
			get { return this.measureItemEventArgs; }
		}

		/// <summary>
		/// Returns the ValueListItem that is being measured for this event.
		/// </summary>
		public ValueListItem ValueListItem
		{
			get { return this.valueListItem; }
		}

	}
}
