using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Supports a simple enumeration over an instance of <see cref="DisposableObjectCollectionBase" />, 
	/// which implements <see cref="IEnumerable" />.
	/// </summary>
	public class DisposableObjectEnumeratorBase : IEnumerator, System.IDisposable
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
			if (null != objects && position < objects.Count - 1)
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

		#region IDisposable Members

		/// <summary>
		/// Ends the enumeration: the enumerator lets go of the collection, after which MoveNext returns false.
		/// </summary>
		public void Dispose()
		{
			objects = null;
			position = -1;
		}

		#endregion

	}
}
