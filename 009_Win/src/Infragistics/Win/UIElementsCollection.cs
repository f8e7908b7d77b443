using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win
{

	/// <summary>
	/// Represents a collection of UI elements. 
	/// </summary>
	public class UIElementsCollection : System.Collections.ArrayList, IEnumerable<UIElement>
	{
		/// <summary>
		/// See ArrayList Constructor for more information.
		/// </summary>
        /// <param name="initialCapacity">The initial capacity of the collection.</param>
		/// <seealso cref="System.Collections.ArrayList()"/>
		/// <seealso cref="System.Collections.ArrayList(int)"/>
		/// <seealso cref="System.Collections.ArrayList(ICollection)"/>
		public UIElementsCollection(Int32 initialCapacity) : base( initialCapacity )
		{
		}

		#region Add

		/// <summary>
		/// Adds an UI element to the collection.
		/// </summary>
		/// <param name="element">The UI element to add.</param>
		/// <returns>The position into which the new element was inserted.</returns>
		public int Add( UIElement element )
		{
			return base.Add( element );
		}

		/// <summary>
		/// Adds an object to the collection.
		/// </summary>
		/// <param name="value">Value to be added to the collection.</param>
		/// <returns>The position into which the new element was inserted.</returns>
		public override int Add( object value )
		{
			UIElement uiElement = value as UIElement;

			if ( null == uiElement )
				throw new ArgumentException( SR.GetString("LER_ArgumentException_133", value.GetType().Name ) );

			if ( uiElement.HasChildElementsCollection && this == uiElement.ChildElements )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_19") );

			return base.Add( value );
		}
		#endregion // Add

		#region Insert

		/// <summary>
		/// Inserts an element into the collection at the specified index
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="element">The UIElement to insert.</param>
		public void Insert( int index, UIElement element )
		{
			base.Insert( index, element );
		}

		/// <summary>
		/// Inserts an element into the collection at the specified index
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="value">Object to be inserted into collection; must be UIElement</param>
		/// <exception cref="System.ArgumentException">UIElementsCollection may only contain UIElement instances.</exception>
		public override void Insert( int index, object value )
		{
			if ( !( value is UIElement ) )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_20", value.GetType().Name ) );

			base.Insert( index, value );
		}
		#endregion // Insert

		#region CopyTo

		/// <summary>
		/// Copies the elements of the collection to a one-dimensional Array instance at the specified index.
		/// </summary>
		/// <param name="elementArray">The target array</param>
		/// <param name="arrayIndex">The zero-based index in array at which copying begins.</param>
		public void CopyTo( UIElement[] elementArray, int arrayIndex )
		{
			base.CopyTo( elementArray, arrayIndex );
		}
		#endregion // CopyTo

		#region Remove

		/// <summary>
		/// Removes the first occurence of the UI element from the collection.
		/// </summary>
		/// <param name="element">The UI element to remove.</param>
		public void Remove( UIElement element )
			{
			base.Remove( element );

			}
		#endregion // Remove
	
		#region IndexOf

		/// <summary>
		/// Returns the index of a given UI element.
		/// </summary>
		/// <param name="element">The UI element to return position for.</param>
		/// <returns>The index of the element.</returns>
		public int IndexOf( UIElement element ) 
		{
			return base.IndexOf( element );
		}
		#endregion // IndexOf

		#region Contains

		/// <summary>
		/// Determines whether the collection contains an UI element.
		/// </summary>
		/// <param name="element">The UI element to search for.</param>
		/// <returns>True if the collection contains the UI element, otherwise false.</returns>
		public bool Contains( UIElement element )
		{
			return base.Contains( element );
		}
		#endregion // Contains

		#region Indexer

		/// <summary>
		/// UI element by index.
		/// </summary>
		public UIElement this[ int index ]
		{
			get
			{
				return (UIElement)base[ index ];
			}

			set
			{
				base[ index ] = value;
			}
		}
		#endregion // Indexer

		#region DisposeElements

		/// <summary>
		/// Dispose all elements in collection and clear the collection.
		/// </summary>
		public void DisposeElements()
		{
			int lastElementIndex = this.Count;

			// dispose of all children
			//
			for( int i = 0; i < lastElementIndex; i++ )
			{
				UIElement element = this[i];

				if ( null != element )
					element.Dispose();
			}

			this.Clear();
		}
		#endregion // DisposeElements

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate through the elements of the UIElementsCollection.
		/// </summary>
		/// <returns>The UIElementEnumerator.</returns>
		public UIElementEnumerator GetEnumerator()
		{
			return new UIElementEnumerator( this );
		}

		/// <summary>
		/// Exposes an enumerator, which supports a simple iteration over a generic collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate through the collection</returns>
		IEnumerator<UIElement> IEnumerable<UIElement>.GetEnumerator ()
		{
			foreach( UIElement element in this )
			{
				yield return element;
			}
		}
		#endregion // GetEnumerator

		#region UIElementEnumerator Class

		/// <summary>
		/// <br/>This is a strongly-typed <see cref="IEnumerator"/>
		/// </summary>
		public class UIElementEnumerator : System.Collections.IEnumerator
		{
			private UIElementsCollection elements;
			private int position = -1;

			internal UIElementEnumerator( UIElementsCollection elements )
			{
				this.elements = elements;
			}
		
			/// <summary>
			/// Moves to the next item in the collection.
			/// </summary>
			public bool MoveNext()
			{
				if ( position < elements.Count - 1 )
				{
					position++;
					return true;
				}
				
				return false;
			}

			public void Reset()
			{
				position = -1;
			}

			/// <summary>
			/// Returns the current item in the enumeration.
			/// </summary>
			public UIElement Current
			{
				get
				{
					return elements[position];
				}
			}

			object System.Collections.IEnumerator.Current
			{
				get
				{
					return elements[position];
				}
			}
		}
		#endregion // UIElementEnumerator Class
	
	}
}
