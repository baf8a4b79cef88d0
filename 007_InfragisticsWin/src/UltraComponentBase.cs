namespace Infragistics.Win
{
	/// <summary>
	/// UltraComponentBase is a base for all Infragistics Component implementations.
	/// This class provides a base for Infragistics Component implementations.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// This base class supports the generation of a a <see cref="PropertyChangedEventArgs"/> along with a 
	/// <see cref="UltraComponentBase.PropertyChanged">PropertyChanged</see> event wheneer a public property is 
	/// updated. To take advantage of this support, Update public properties in the derived class by calling 
	/// <see cref="NotifyPropChange(System.Enum)"/> after first verifying that the new value differs from the old value.
	/// </p>
	/// The <see cref="UltraComponentBase.PropertyChanged">PropertyChanged</see> event provides a mechanism for generic, object inspection code 
	/// to be notified of updates to public properties.
	/// </remarks>
	public abstract class UltraComponentBase : System.ComponentModel.Component, Shared.IUltraComponent
	{
		// private variables
		// 
		// --------------------------------------------------------------------------------
		private Shared.EventHandlerDictionary events = null;
		/// <summary>
		/// Returns the dictionary that holds the event handlers of this component.
		/// </summary>
		protected Shared.EventHandlerDictionary Events
		{
			get 
			{ 
				// Created on first access, so a component that never has handlers never allocates
				// the dictionary.
				if (this.events == null)
					this.events = new Shared.EventHandlerDictionary( 8 );

				return this.events;
			} 
		}

		/// <summary>
		/// This is a shared static key, so every instance uses the same slot for PropertyChanged
		/// handlers in its own dictionary.
		/// </summary>
		private static readonly object EVENT_PROPERTYCHANGED = new object( );
		// --------------------------------------------------------------------------------

		// Added a way to disable the PropertyChanged notifications to the designer. 
		//
		private bool designerChangeNotificationsEnabled = true;
		private bool designerChangeNotificationSuppressed = false;

		// events
		// 
		/// <summary>
		/// Occurs when one of the component's public properties is set.
		/// </summary>
		/// <remarks>
		/// Handle this event to keep track of the specific property of any given 
		/// component was changed. The event arguments include a string value  
		/// representing the software path to the property and the new value of 
		/// the property.
		/// </remarks>
		[Shared.LocalizedDescription("LD_UltraComponentBase_E_PropertyChanged")]
		[Shared.LocalizedCategory("LC_Property Changed")]
		public event PropertyChangedEventHandler PropertyChanged
		{
			add    { this.Events.AddHandler( UltraComponentBase.EVENT_PROPERTYCHANGED, value ); }
			remove { this.Events.RemoveHandler( UltraComponentBase.EVENT_PROPERTYCHANGED, value ); }
		}

		/// <summary>
		/// Called when a derived class should notify the designer 
		/// (if present) that its value has changed.
		/// </summary>
		/// <remarks>
		/// Call this method if your derived class has application logic that
		/// used properties.
		/// </remarks>
		protected void NotifyDesignEnvironmentOfChange()
		{
			// When notifications are disabled, remember that one was suppressed
			// so it can be sent once they are enabled again.
			//
			if ( ! ((Shared.IUltraComponent)this).DesignerChangeNotificationsEnabled )
			{
				// Only a flag is kept, not the number of changes, so one notification is sent no
				// matter how many changes were suppressed.
				this.designerChangeNotificationSuppressed = true;
				return;
			}

			// check for design mode before doing this
			//
			if (this.DesignMode)
			{
				try
				{
					System.ComponentModel.Design.IComponentChangeService changeService = 
						this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) 
						as System.ComponentModel.Design.IComponentChangeService;
             

					if (changeService != null)
					{
						// OnComponentChanging and OnComponentChanged are called with a null
						// member, which marks the whole component changed; this is what makes the
						// designer mark the document dirty.
						changeService.OnComponentChanging(this, null);
						changeService.OnComponentChanged(this, null, null, null);
					}
				}
				catch(System.Exception)
				{
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this component should notify the 
		/// designer of changes to its properties.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// In the normal operation of a component, property change notifications 
		/// are sent to the designer by calls to IComponentChangeService.OnComponentChanging 
		/// and IComponentChangeService.OnComponentChanged. This mechanism notifies 
		/// the designer that a property changed, so that it can update the designer UI, mark
		/// the current state of the file dirty, etc.
		/// </p>
		/// <p class="body">
		/// If <b>DesignerChangeNotificationsEnabled</b> is set to false, the mechanism for 
		/// design-time notifications will temporarily be disabled. If the component was changed 
		/// while notification was disabled, the notification will automatically be generated 
		/// once it is re-enabled.
		/// </p>
		/// </remarks>
		bool Shared.IUltraComponent.DesignerChangeNotificationsEnabled
		{
			get { return this.designerChangeNotificationsEnabled; }

			set 
			{
				// Only real transitions count; setting the value it already has never sends the
				// delayed notification.
				if ( this.designerChangeNotificationsEnabled != value )
				{
					this.designerChangeNotificationsEnabled = value;

					if ( this.designerChangeNotificationSuppressed && this.designerChangeNotificationsEnabled )
					{
						// The flag is cleared before notifying, so the notification is sent at
						// most once.
						this.designerChangeNotificationSuppressed = false;

						this.NotifyDesignEnvironmentOfChange();
					}
				}
			}
		}

		/// <summary>
		/// Constructor for the base UltraComponentBase class. This construct functions as though
		/// no Global Settings Manager is present.
		/// </summary>
		protected UltraComponentBase()
		{
		}

		/// <summary>
		/// Called when a property is changed to generate <see cref="UltraComponentBase.PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">PropertyChangedEventArgs with information about the property changed.</param>
		/// <remarks>
		/// <p class="body">
		/// This method notifies the designer of the change and then raises the 
		/// <see cref="UltraComponentBase.PropertyChanged"/> event passing the specified arguments.
		/// </p>
		/// </remarks>
		protected virtual void OnPropertyChanged( PropertyChangedEventArgs e)
		{
			// The designer is told first, and then the PropertyChanged handlers run.
			this.NotifyDesignEnvironmentOfChange();

			// fire PropertyChanged event
			// 
			PropertyChangedEventHandler handler = (PropertyChangedEventHandler)this.Events[UltraComponentBase.EVENT_PROPERTYCHANGED];

			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Notifies any listeners when the value of one of its public properties changes (internal use only).
		/// </summary>
		/// <param name="propId">An Enum that identifies placeholder data (typically an enumerated value indicating the ID of the property that has changed).</param>
        /// <remarks>
        /// <p class="body">
		/// This method is designed for use by the control. Call <see cref="UltraComponentBase.NotifyPropChange(System.Enum)"/> to raise the <see cref="PropertyChanged"/> event.
        /// This event will notifiy the any listeners of the event of the property change.
        /// </p>
        /// </remarks>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		protected void NotifyPropChange( System.Enum propId)
		{
			this.NotifyPropChange( propId, null);
		}
		
		/// <summary>
		/// Notifies any listeners when the value of one of its public properties changes (internal use only).
		/// </summary>
		/// <param name="propId">An Enum that identifies placeholder data (typically an enumerated value indicating the ID of the property that has changed).</param>
		/// <param name="trigger">a <see cref="Shared.PropChangeInfo"/> object reference which may be used for externally determining what property was the 
		/// root cause of changing other properties on the object. For example imagine an object where setting property 'X' might also change a bunch of other
		/// properties. In some cases it may be desirable, if all properties changed because of setting of 'X', to clear the notification flag on all of those 
		/// other properties in order to avoid clearing the flag on those other properties manually. This way one can just check the 'Trigger' when clearing
		/// last change flags.</param>
        /// <remarks>
        /// <p class="body">
        /// This method is designed for use by the control. Call <see cref="UltraComponentBase.NotifyPropChange(System.Enum, Infragistics.Shared.PropChangeInfo)"/> to raise the <see cref="PropertyChanged"/> event.
        /// This event will notifiy the any listeners of the event of the property change.  Any class usinig a property setter that requires an event to be 
        /// fired when the value is changed should use this method to fire the event.  This method should not be used to change a property without firing
        /// the event.  <see cref="UltraComponentBase.NotifyPropChange(System.Enum)"/> is an overload of the method with the same results that does not
        /// take a trigger.
        /// </p>
        /// </remarks>
		// We fire change notification with a trigger so objects can
		// track if they are dirty.
		//
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		protected void NotifyPropChange( System.Enum propId, Shared.PropChangeInfo trigger)
		{
			// The trigger links this change to the change that caused it, so listeners can follow
			// a chain of changes back to its root.
			this.OnPropertyChanged( new PropertyChangedEventArgs( 
				new Shared.PropChangeInfo( this, propId, trigger ) ) );
		}
	}
}
