using System;

namespace Infragistics.Win
{
	/// <summary>
	/// Event args for the ValueListChanged event of the UltraValueList
	/// </summary>
	/// <seealso cref="ValueList.ValueListChanged"/>
	public class ValueListChangedEventArgs : EventArgs
	{
		private ValueListChangeType changeType;
		private ValueListItem valueListItem;

		public ValueListChangedEventArgs() { }

		public ValueListChangedEventArgs(ValueListChangeType changeType, ValueListItem valueListItem)
		{
			this.changeType = changeType;
			this.valueListItem = valueListItem;
		}

		/// <summary>
		/// Type of change take place.
		/// </summary>
		public ValueListChangeType ChangeType { get { return this.changeType; } }

		/// <summary>
		/// NewItem or ListItem which changed.
		/// </summary>
		public ValueListItem ValueListItem  { get { return this.valueListItem; } }
	}
}
