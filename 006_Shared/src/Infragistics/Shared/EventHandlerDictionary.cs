using System;
using System.Collections;
using System.Collections.Specialized;

namespace Infragistics.Shared
{
	#region Subclass EventHandlerDictionary

	/// <summary>
	/// Used by qualifying Infragistics component classes as a storage mechanism for their event delegate
	/// references.
	/// </summary>
	public sealed class EventHandlerDictionary : DisposableObject
	{
		#region Member Variables

		/// <summary>
		/// Actual event handler Dictionary.
		/// </summary>
		private HybridDictionary list;

		/// <summary>
		/// Initial events to track when event delegates are added.
		/// </summary>
		private int initialSize = 5;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public EventHandlerDictionary()
		{
		}

		/// <summary>
		/// Constructor that specifies an initial size.
		/// </summary>
		/// <param name="initialSize">Initial size of the internal HybridDictionary.</param>
		public EventHandlerDictionary(int initialSize)
		{
			this.initialSize = initialSize;
		}

		#endregion Constructor
	
		#region Methods
		
		#region AddHandler

		/// <summary>
		/// Registers an event handler for a specified key.
		/// </summary>
		/// <param name="key">Object that specifies the event to register.</param>
		/// <param name="value">An event handler method encapsulated by a Delegate object. When called, the event handler will
		/// have been registered to a specific event, that is specified by 'key'.</param>
		public void AddHandler(object key, Delegate value)
		{
			Delegate currentDelegate = this.List[key] as Delegate;

			if (currentDelegate == null)
				this.List[key] = value;
			else
				this.List[key] = Delegate.Combine(currentDelegate, value);
		}

		#endregion // AddHandler

		#region AddHandlers

		/// <summary>
		/// Registers one or more event handlers to one or more events from the specifed source.
		/// </summary>
		/// <param name="source">EventHandlerDictionary containing event Delegates to add. The keys contained in these Delegates
		/// specify the events that the registered event handlers correspond to.</param>
		public void AddHandlers(EventHandlerDictionary source)
		{
			if (source.list != null)
			{
				IDictionaryEnumerator enumerator = source.list.GetEnumerator();

				while (enumerator.MoveNext())
					this.AddHandler(enumerator.Key, enumerator.Value as Delegate);
			}
		}

		#endregion // AddHandlers

		#region RemoveHandler

		/// <summary>
		/// Removes an event handler for a specified key.
		/// </summary>
		/// <param name="key">Object that specifies the event to remove.</param>
		/// <param name="value">Event handler method encapsulated by a Delegate object. When called, this event handler will
		/// have been registered to the event specified by 'key'.</param>
		public void RemoveHandler(object key, Delegate value)
		{
			Delegate currentDelegate = this.List[key] as Delegate;

			if (currentDelegate != null)
				this.List[key] = Delegate.Remove(currentDelegate, value);
		}
						
		#endregion // RemoveHandler
		
		#region this [key]

		/// <summary>
		/// Gets or sets the event handler associated with the specified key.
		/// </summary>
		/// <param name="key">Object that specifies the event.</param>
		/// <returns>Event handler delegate that specifies the event handler associated with the specified key.</returns>
		public Delegate this[object key] 
		{
			get 
			{
				return this.List[key] as Delegate;
			}
			set 
			{
				this.List[key] = value;
			}
		}

		#endregion // this [key]	
	
		#endregion // Methods

		#region Private Properties and Methods

		#region List
		private HybridDictionary List
		{
			get
			{
				if ( list == null )
				{
					list = new HybridDictionary(this.initialSize);
				}

				return list;
			}
		}
		#endregion // List

		#region OnDispose
		
		/// <summary>
		/// Clears the stored event handlers.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != list )
			{
				list.Clear();
				list = null;
			}
		}
		#endregion // OnDispose
		
		#endregion //Private Properties and Methods
	}
	#endregion Subclass EventHandlerDictionary
}
