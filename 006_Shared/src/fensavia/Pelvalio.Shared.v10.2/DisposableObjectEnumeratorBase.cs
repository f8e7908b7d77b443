using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Supports a simple enumeration over an instance of <see cref="DisposableObjectCollectionBase" />, 
	/// which implements <see cref="IEnumerable" />.
	/// </summary>
	public class DisposableObjectEnumeratorBase : IEnumerator
	{
		private DisposableObjectCollectionBase objects;

		private int position = -1;

		/// <summary>
		/// Initializes a new instance of DisposableObjectEnumeratorBase, which implements IEnumerator
		/// </summary>
		/// <param name="objects"></param>
		public DisposableObjectEnumeratorBase( DisposableObjectCollectionBase objects )
		{
			this.objects = objects;
		}

		#region IEnumerator Members

		/// <summary>
		/// Advances the enumerator to the next item of the collection.
		/// </summary>
		/// <returns><see langword="true"/> if the enumerator was successfully advanced to the next element; 
		/// <see langword="false"/> if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext()
		{
			if (position < objects.Count - 1)
			{
				position++;
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first item in the collection.
		/// </summary>
		public void Reset()
		{
			position = -1;
		}

		/// <summary>
		/// Gets the current item in the collection.
		/// </summary>
		object IEnumerator.Current
		{
			get
			{
				return objects.GetItem(position);
			}
		}

		/// <summary>
		/// Gets the current item in the collection (for the typed Current of the derived enumerators).
		/// </summary>
		public object Current
		{
			get { return ((IEnumerator)this).Current; }
		}

		#endregion

	}
}
