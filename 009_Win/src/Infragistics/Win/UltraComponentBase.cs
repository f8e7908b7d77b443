using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	#region UltraComponentBase
	/// <summary>
	/// Base class for UltraComponents that are not designed with UIElements
	/// </summary>
	public abstract class UltraComponentBase : System.ComponentModel.Component, Shared.IUltraComponent
	{
		#region Variables

		private EventHandlerDictionary events;
		private bool designerChangeNotificationSuppressed;

		#endregion
	
		#region CONSTRUCTORS

		/// <summary>
        /// Constructor
		/// </summary>
		protected UltraComponentBase() : base() {}

		#endregion

		#region Events

		private static readonly object EVENT_PROPERTYCHANGED = new object();

		/// <summary>
		/// Event raised to indicate that a property has changed
		/// </summary>
		[LocalizedDescription( "LD_UltraComponentBase_E_PropertyChanged" )]
		[LocalizedCategory( "LC_Property Changed" )]
		public event PropertyChangedEventHandler PropertyChanged
		{
			add { this.Events.AddHandler( EVENT_PROPERTYCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_PROPERTYCHANGED, value ); }
		}
		#endregion 

	
		#region Notify Methods

		/// <summary>
		/// Called when the component has been updated and wants to notify the Forms designer.
		/// </summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			// never send messages if the the undo storm is raging
			if (!((Shared.IUltraComponent)this).DesignerChangeNotificationsEnabled)
			{
				this.designerChangeNotificationSuppressed = true;
				return;
			}

			// Notify the forms designer that the control changed
			if (this.DesignMode)
			{
				try
				{
					IComponentChangeService service = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
		
					if (service != null)
					{
						service.OnComponentChanging(this, null);
						service.OnComponentChanged(this, null, null, null);
					}					
				}
				catch (Exception )
				{
				}
			}
		}

		/// <summary>
		/// Raises the PropertyChanged event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnPropertyChanged(Win.PropertyChangedEventArgs e)
		{
			this.NotifyDesignEnvironmentOfChange();
			PropertyChangedEventHandler eh = Events[EVENT_PROPERTYCHANGED] as PropertyChangedEventHandler;

			if (eh != null)
				eh(this, e);
		}

		/// <summary>
		/// Notifies the UI element manager that a property has changed.
		/// </summary>
		/// <param name="propId">Enumeration representing the property that has changed.</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, (Infragistics.Shared.PropChangeInfo)null);
		}

		/// <summary>
		/// Notifies the UI element manager that a property has changed.
		/// </summary>
		/// <param name="propId">Enumeration representing the property that has changed.</param>
		/// <param name="trigger">The propagated information about the original change</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			this.OnPropertyChanged( new Win.PropertyChangedEventArgs( new PropChangeInfo( this, propId, trigger ) ) );
		}

		#endregion // Notify Methods	
    
		#region IUltraComponent Members

		private bool designerChangeNotificationsEnabled = true;
		
		
		bool IUltraComponent.DesignerChangeNotificationsEnabled
		{
			get
			{
				return designerChangeNotificationsEnabled;
			}
			set
			{
				if (designerChangeNotificationsEnabled != value)
				{
					designerChangeNotificationsEnabled = value;
					if (designerChangeNotificationSuppressed && designerChangeNotificationsEnabled)
					{
						designerChangeNotificationSuppressed = false;
						NotifyDesignEnvironmentOfChange();
					}
				}
			}
		}

		#endregion	// IUltraComponent Members	

		#region Events List

		/// <summary>
		/// Event dispatcher
		/// </summary>
		protected EventHandlerDictionary Events
		{
			get
			{
				if (this.events == null)
				{
					this.events = new EventHandlerDictionary(8);
				}

				return this.events;
			}
		}

		#endregion // Events List
	}
    #endregion
}
