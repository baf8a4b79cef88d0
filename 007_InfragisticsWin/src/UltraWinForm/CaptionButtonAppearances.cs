using System;
using System.ComponentModel;
using Infragistics.Shared;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// Contains the set of Appearance objects that control the visual properties for the CaptionButtons 
	/// in the UIElement's hot track, pressed and tool states
	/// </summary>
	[Serializable()]
	[TypeConverterAttribute(typeof(ExpandableObjectConverter))]
	public class CaptionButtonAppearances : Infragistics.Shared.SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Private Members

		// appearanceHolder is initialized to the size of AppearancePropertyCount,
		// it will contain 3 Appearance objects per UIElement object for each button:
		//		1. a public Appearance object - this appearance object resolves
		//			when the UIElement is in "tool" state
		//		2. a public HotTrackAppearance object - this appearance object resolves
		//			when the UIElement is being is "hottracked"
		//		3. a public PressedAppearance - this appearance object resolves
		//			when the UIElement is in "pressed" state
		//			should be applied over the elements in the control
		//

		// index value for the Appearance public property
		internal const int BUTTON_APPEARANCE_INDEX = 0;
		// index value for the HotTrackAppearance public property
		internal const int BUTTON_HOTTRACK_APPEARANCE_INDEX = 1;
		// index value for the PressedAppearance public property
		internal const int BUTTON_PRESSED_APPEARANCE_INDEX = 2;
        
		// total number of Appearance object per button
		internal static readonly int APPEARANCE_PROPERTY_COUNT = 3;

        
		// ClientUIElementAppearance object array, each holds three Appearance object per UIElement object
		protected AppearanceHolder[] appearanceHolder;
		
		// this object associates the Appearances resolved by this object to a special UIElement
		// it is used as an index in the Cache where static UltraGridColumn appearances are kept
		private SystemButtonId menuId;

        private UltraFormManager owner;

		#endregion Private Members

		#region Constructor and Destructor

		/// <summary>
		/// A menuId of zero marks the shared default set; the resolve methods rely on that to drop
		/// image properties for it.
		/// </summary>
		internal CaptionButtonAppearances(UltraFormManager owner, SystemButtonId menuId)
			: this(owner)
		{
			this.menuId = menuId;
		}

		internal CaptionButtonAppearances(UltraFormManager owner)
		{
            if (owner == null)
                throw new System.ArgumentNullException("owner");

            this.owner = owner;
		}

		#endregion Constructor and Destructor

		#region Base Class Overrides

		// Dispose the appearance when the subobject is disposed because this object could
		// get disposed once a form has been closed and a new one has been opened and to
		// which this buttons appearances object has been added again. In which case this
		// object wouldn't get reset. Appearance instance is owned by this object and hence
		// in OnDispose we should dispose of it.
		//
		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			DisposeAppearances( );
		}

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// Stays Undefined for a change from any other source, and then nothing is forwarded.
			FormButtonPropertyIds propId = FormButtonPropertyIds.Undefined;

			// The array is created lazily, so a change can arrive before any holder exists.
			if (null != this.appearanceHolder)
			{
				if (null != this.appearanceHolder[BUTTON_APPEARANCE_INDEX] &&
					propChange.Source == this.appearanceHolder[BUTTON_APPEARANCE_INDEX].RootAppearance)
				{
					propId = FormButtonPropertyIds.Appearance;
				}
				else if (null != this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX] &&
					propChange.Source == this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX].RootAppearance)
				{
					propId = FormButtonPropertyIds.HotTrackAppearance;
				}
				else if (null != this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX] &&
					propChange.Source == this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX].RootAppearance)
				{
					propId = FormButtonPropertyIds.PressedAppearance;
				}
			}

			// notify
			if (propId != FormButtonPropertyIds.Undefined)
				NotifyPropChange(propId, propChange);
		}

		/// <summary>
		/// Overridden. Returns an empty string.
		/// </summary>
		public override string ToString()
		{
			return string.Empty;
		}

		#endregion Base Class Overrides

		#region Appearance, AppearanceHolder, ResetAppearance, ShouldSerializeAppearance Methods

		/// <summary>
		/// Object containing the visual attributes for the form button in the tool state.
		/// </summary>
		/// <remarks>
		/// <para class="body">The Appearance property is used to specify visual aspects
		/// such as colors and backcolors for the the various elements of the form button when in the 
		/// tool state.</para>
		/// </remarks>
		[LocalizedDescription ("CaptionButtonAppearances_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance 
		{
			get
			{
				return this.GetAppearance(BUTTON_APPEARANCE_INDEX);
			}
			set
			{
				// Setting the same instance again returns false and raises no notification.
				bool modifiedValue = SetAppearance (BUTTON_APPEARANCE_INDEX, value);
				
				// check if the value was actually modified
				if (modifiedValue == true)
					this.NotifyPropChange( FormButtonPropertyIds.Appearance );
			}
		}
		
		/// <summary>
		/// Returns true if the Appearance object has been created.
		/// </summary>
		/// <remarks>
		/// <para class="body">The HasAppearance property is
		/// used in conjunction with the <see cref="Appearance"/> property. Since the Appearance
		/// object is only created when it is actually needed, you can use the HasAppearance 
		/// property to determine if an Appearance object exists already, without incurring
		/// the overhead of always creating a new Appearance object.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get 
			{ 
				int index = BUTTON_APPEARANCE_INDEX;

				// has appearance for given index
				return  this.GetHasAppearance (index);
			}
		}

		/// <summary>
		/// Called by the designer to determine whether to persist the <see cref="Appearance"/>.
		/// </summary>
		/// <returns>Returns true if it should persist.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			int index = BUTTON_APPEARANCE_INDEX;
            
			return this.GetShouldSerializeAppearance (index);
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetAppearance()
		{
            int index = BUTTON_APPEARANCE_INDEX;
            
			this.ResetAppearance (index);
		}

		
		/// <summary>
		/// Object containing the visual attributes for the form button when it is hot tracked.
		/// </summary>
		/// <remarks>
		/// <para class="body">The HotTrackAppearance property is used to specify visual aspects
		/// such as colors and backcolors for the the various elements of the form button.</para>
		/// </remarks>
		[LocalizedDescription ("CaptionButtonAppearances_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				return this.GetAppearance(BUTTON_HOTTRACK_APPEARANCE_INDEX);
			}
			set
			{
				bool modifiedValue = SetAppearance (BUTTON_HOTTRACK_APPEARANCE_INDEX, value);
				
				// check if the value was actually modified
				if (modifiedValue == true)
					this.NotifyPropChange( FormButtonPropertyIds.HotTrackAppearance );
			}
		}

		/// <summary>
		/// Returns true if the HotTrackAppearance object has been created.
		/// </summary>
		/// <remarks>
		/// <para class="body">The HasHotTrackAppearance property is
		/// used in conjunction with the <see cref="HotTrackAppearance"/> property. Since the Appearance
		/// object is only created when it is actually needed, you can use the HasHotTrackAppearance 
		/// property to determine if an Appearance object exists already, without incurring
		/// the overhead of always creating a new Appearance object.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearance
		{
			get 
			{
				int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;

				return this.GetHasAppearance (index);
			}
		}

		/// <summary>
		/// Called by the designer to determine whether to persist the <see cref="HotTrackAppearance"/>.
		/// </summary>
		/// <returns>Returns true if it should persist.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHotTrackAppearance()
		{
			int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
            
			return this.GetShouldSerializeAppearance (index);
		}

		/// <summary>
		/// Resets the <see cref="HotTrackAppearance"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetHotTrackAppearance()
		{
			int index = BUTTON_HOTTRACK_APPEARANCE_INDEX;
            
			this.ResetAppearance (index);
		}

		/// <summary>
		/// Object containing the visual attributes for the whole Form Manager
		/// </summary>
		/// <remarks>
		/// <para class="body">The <b>PressedAppearance</b> property is used to specify visual aspects
		/// such as colors and backcolors for the the Form buttons when they have focus.</para>
		/// </remarks>
		[LocalizedDescription ("CaptionButtonAppearances_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase PressedAppearance
		{
			get
			{
				return this.GetAppearance(BUTTON_PRESSED_APPEARANCE_INDEX);
			}
			set
			{
				bool modifiedValue = SetAppearance (BUTTON_PRESSED_APPEARANCE_INDEX, value);
				
				// check if the value was actually modified
				if (modifiedValue == true)
					this.NotifyPropChange( FormButtonPropertyIds.PressedAppearance );
			}
		}

		/// <summary>
		/// Returns true if the PressedAppearance object has been created.
		/// </summary>
		/// <remarks>
		/// <para class="body">The HasPressedAppearance property is
		/// used in conjunction with the <see cref="PressedAppearance"/> property. Since the Appearance
		/// object is only created when it is actually needed, you can use the HasPressedAppearance 
		/// property to determine if an Appearance object exists already, without incurring
		/// the overhead of always creating a new Appearance object.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearance
		{
			get 
			{
				int index = BUTTON_PRESSED_APPEARANCE_INDEX;

				// has appearance for given index
				return  this.GetHasAppearance (index);
			}
		}

		/// <summary>
		/// Called by the designer to determine whether to persist the <see cref="PressedAppearance"/>.
		/// </summary>
		/// <returns>Returns true if it should persist.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePressedAppearance()
		{
			int index = BUTTON_PRESSED_APPEARANCE_INDEX;
            
			return this.GetShouldSerializeAppearance (index);
		}

		/// <summary>
		/// Resets the <see cref="PressedAppearance"/> to an unitialized state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		public void ResetPressedAppearance()
		{
			int index = BUTTON_PRESSED_APPEARANCE_INDEX;
            
			this.ResetAppearance (index);
		}

		#endregion Appearance, AppearanceHolder, ResetAppearance, ShouldSerializeAppearance Methods

		#region AppearancePropertyCount

		/// <summary>
		/// Indicates the number of appearance objects this object is expecting to manage.
		/// </summary>
		protected internal virtual int AppearancePropertyCount
		{
			get
			{
				return APPEARANCE_PROPERTY_COUNT;
			}
		}
		#endregion AppearancePropertyCount

		#region MenuId
		internal SystemButtonId MenuId
		{
			get 
			{
				return this.menuId;
			}
		}
		#endregion MenuId

        #region Owner
        internal UltraFormManager Owner
        {
            get { return this.owner; }
        }
        #endregion Owner
        
		#region Reset Method (Public)
		/// <summary>
		/// Resets all appearance properties to their uninitialized state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.ResetHelper();
		}
		#endregion Reset Method (Public)

		#region ResetHelper Method (Internal)
		internal void ResetHelper()
		{
			this.ResetTag();
			
			// Uses the class constant, not the virtual AppearancePropertyCount, so a subclass
			// reporting more appearances only has the first three reset.
			for (int i = 0; i < CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT; i++)
				this.ResetAppearance(i);
		}
		#endregion ResetHelper Method (Internal)
		#region ResolveAppearance Method (UIElementAppearance)

		/// <summary>
		/// Used to retrieve all know appearance attributes from a single appearance
		/// object based on the specified state of the user interface object. The
		/// method is no-op if the associated Appearance object has not been intialized
		/// or does not specify any information.
		/// </summary>
		/// <param name="appearanceData">Reference. Data object to hold requested appearance data</param>
		/// <param name="requestedProps">Indicates the properties the caller is requesting. Resolve method resets the flags whose values have been resolved.</param>
		internal void ResolveAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			// Checking HasAppearance first avoids the getter, which would create a holder just to
			// read it.
			if ( !this.HasAppearance )
				return;

			// Exclude the image related properties if this is a form level button because
			// the form looks weird.
			//
			AppearancePropFlags imageProps = requestedProps & AppearancePropFlags.AllImageProps;
			// Zero is the id the parent uses for the default set, so image properties are held
			// back only there, and only when the caller asked for some.
			bool noImageAppearance = 0 == (int)this.MenuId && 0 != (int)imageProps;
			if ( noImageAppearance )
				requestedProps &= ~(imageProps);

			// MergeData clears the flags it satisfies, so a caller can pass the same flags on to a
			// lower-priority appearance.
			this.Appearance.MergeData(ref appearanceData, ref requestedProps);

			// Puts the image flags back so the default appearance never consumes them and a later
			// source can still supply them.
			if ( noImageAppearance )
				requestedProps |= imageProps;
		}
		#endregion ResolveAppearance Method (UIElementAppearance)

		#region ResolveCaptionButtonAppearance

		internal void ResolveCaptionButtonAppearance(ref AppearanceData appearanceData, 
			ref AppearancePropFlags requestedProps,
			UltraFormManager.AppearanceResolutionPhase phase )
		{
			// A phase not listed here resolves nothing and leaves both arguments untouched.
			switch( phase ) 
			{
				case UltraFormManager.AppearanceResolutionPhase.Pressed:
				{
					ResolvePressedAppearance( ref appearanceData, ref requestedProps );
					break;
				}
				case UltraFormManager.AppearanceResolutionPhase.HotTrack:
				{
					ResolveHotTrackAppearance( ref appearanceData, ref requestedProps );
					break;
				}
				case UltraFormManager.AppearanceResolutionPhase.Tool:
				{
					ResolveAppearance( ref appearanceData, ref requestedProps );
					break;
				}
			}
		}

		#endregion ResolveCaptionButtonAppearance

		#region ResolveHotTrackAppearance Method (UIElementAppearance)

		/// <summary>
		/// Used to retrieve all know appearance attributes from a single appearance
		/// object based on the specified state of the user interface object. The
		/// method is no-op if the associated HotTrackAppearance object has not been intialized
		/// or does not specify any information.
		/// </summary>
		/// <param name="appearanceData">Reference. Data object to hold requested appearance data</param>
		/// <param name="requestedProps">Indicates the properties the caller is requesting. Resolve method resets the flags whose values have been resolved.</param>
		internal void ResolveHotTrackAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			if ( !this.HasHotTrackAppearance )
				return;

			// Exclude the image related properties if this is a form level button because
			// the form looks weird.
			//
			AppearancePropFlags imageProps = requestedProps & AppearancePropFlags.AllImageProps;
			// Same rule as the tool state: the default set never supplies image properties.
			bool noImageAppearance = 0 == (int)this.MenuId && 0 != (int)imageProps;
			if ( noImageAppearance )
				requestedProps &= ~(imageProps);

			// Flags left set after this call tell the caller which properties are still
			// unresolved.
			this.HotTrackAppearance.MergeData(ref appearanceData, ref requestedProps);

			// Restores the image flags removed above, whether or not the merge resolved them.
			if ( noImageAppearance )
				requestedProps |= imageProps;
		}
		#endregion ResolveHotTrackAppearance Method (UIElementAppearance)

		#region ResolvePressedAppearance Method (UIElementAppearance)

		/// <summary>
		/// Used to retrieve all know appearance attributes from a single appearance
		/// object based on the specified state of the user interface object. The
		/// method is no-op if the associated PressedAppearance object has not been intialized
		/// or does not specify any information.
		/// </summary>
		/// <param name="appearanceData">Reference. Data object to hold requested appearance data</param>
		/// <param name="requestedProps">Indicates the properties the caller is requesting. Resolve method resets the flags whose values have been resolved.</param>
		internal void ResolvePressedAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
		{
			if ( !this.HasPressedAppearance )
				return;

			// Exclude the image related properties if this is a form level button because
			// the form looks weird.
			//
			AppearancePropFlags imageProps = requestedProps & AppearancePropFlags.AllImageProps;
			// Same rule as the tool state: the default set never supplies image properties.
			bool noImageAppearance = 0 == (int)this.MenuId && 0 != (int)imageProps;
			if ( noImageAppearance )
				requestedProps &= ~(imageProps);

			this.PressedAppearance.MergeData(ref appearanceData, ref requestedProps);

			// Restores the image flags removed above, whether or not the merge resolved them.
			if ( noImageAppearance )
				requestedProps |= imageProps;
		}
		#endregion ResolvePressedAppearance Method (UIElementAppearance)

		#region ShouldSerialize Method

		/// <summary>
		/// Used by designers to determine whether the object has any 
		/// non-default settings to persist.
		/// </summary>
		/// <returns>Returns true if serialization is needed.</returns>
		/// <remarks>
		/// <para class="body">The ShouldSerialize method can be used by developers to determine
		/// whether the object has any Of its properties set to non-default values. <b>ShouldSerialize</b> 
		/// will return false if all of the properties are set to their default values.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]        
		internal bool ShouldSerialize()
		{
			return this.ShouldSerializeHelper();
		}

		/// <summary>	
		/// Internal version of <see cref="ShouldSerialize()"/> method.
		/// </summary>
		/// <returns>True if has serializable data</returns>
		/// <seealso cref="ShouldSerialize()"/>		
		internal bool ShouldSerializeHelper()
		{
			// Returns on the first appearance that needs persisting; the tag is not checked here.
			int propCount =	CaptionButtonAppearances.APPEARANCE_PROPERTY_COUNT;
            
			// loop three times, for each appearance object
			for (int i = 0; i < propCount; i++)
			{
				// check for serialization for property with given index
				bool shouldSerialize = this.GetShouldSerializeAppearance (i);

				// found one that needs it, break off.
				if (shouldSerialize == true)
					return true;
			}
			
			return false;
		}

		#endregion ShouldSerialize Method

		
        #region GetAppearance, SetAppearance, CreateAppearanceHolderArray Methods

		internal AppearanceBase GetAppearance(int index)	
		{
			// Indexes outside 0..AppearancePropertyCount-1 yield null rather than throwing.
			int appearancePropCount = this.AppearancePropertyCount;
			// bounds array bounds checking
			if ( index < 0 || index >= appearancePropCount )
				return null;

			// We need to create the array of AppearanceHolders 
			//
			this.CreateAppearanceHolderArray( appearancePropCount );
            
			// Needed so that the handlers will be registered to listen for changes
			// to the appearance.
			//
			if (this.appearanceHolder[index] == null)
			{
				// Holders are created on demand, so even a plain read allocates a holder and hooks
				// its change handler.
				this.appearanceHolder[index] = new AppearanceHolder();
				this.appearanceHolder[index].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
			}
			
			// Needs to be called here to make sure the collection has been set.
			//
			this.SetCollection (this.appearanceHolder[index]);

			return this.appearanceHolder[index].Appearance;
		}

		internal bool SetAppearance(int index, AppearanceBase value)
		{
			// bounds array bounds checking
			int appearancePropCount = this.AppearancePropertyCount;
			// bounds array bounds checking
			if ( index < 0 || index >= appearancePropCount)
				return false;

			// We need to create the array of AppearanceHolders 
			//
			this.CreateAppearanceHolderArray( appearancePropCount );
            
			// A new holder gets the handler added; an existing one has it removed, so after the
			// assignment it is no longer subscribed.
			if (this.appearanceHolder[index] == null)
			{
				this.appearanceHolder[index] = new AppearanceHolder();
				this.appearanceHolder[index].SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
			}
			else
				this.appearanceHolder[index].SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);

			this.SetCollection (this.appearanceHolder[index]);

			
            // Only a different reference counts as a change; this result decides whether the
            // property setter notifies.
            if ( value != this.appearanceHolder[index].Appearance )
			{
				// Assign value to Appearance
				//
				this.appearanceHolder[index].Appearance = value;
				return true;
			}
			
			return false;
        
		}

        internal void CreateAppearanceHolderArray(int propertyCount)
        {
			// The first caller fixes the array size; a later call with another count leaves the
			// array as it is.
			if (this.appearanceHolder == null)
			{
				this.appearanceHolder = new AppearanceHolder[propertyCount];
			}
        }
        #endregion GetAppearance, SetAppearance, CreateAppearanceHolderArray Methods
        
		#region GetHasAppearance Method
        internal bool GetHasAppearance(int index)
        {
			// bounds array bounds checking
			int appearancePropCount = this.AppearancePropertyCount;
            
			// bounds array bounds checking
			if ( index < 0 || index >= appearancePropCount )
				return false;

			// Each step guards the next, so this stays false until the array, the holder and its
			// appearance all exist.
			return this.appearanceHolder != null && 
				this.appearanceHolder[index] != null && 
				this.appearanceHolder[index].HasAppearance;
        }
		#endregion GetHasAppearance Method

		#region GetShouldSerializeAppearance Method
		internal bool GetShouldSerializeAppearance(int index)
        {
			// bounds array bounds checking
			int appearancePropCount = this.AppearancePropertyCount;
			// bounds array bounds checking
			if ( index < 0 || index >= appearancePropCount )
				return false;

			// GetHasAppearance being true guarantees the array slot is non-null before
			// ShouldSerialize is called on it.
			return this.GetHasAppearance(index) && this.appearanceHolder[index].ShouldSerialize();
        }
		#endregion GetShouldSerializeAppearance Method

        #region ResetAppearance Method

		internal void ResetAppearance(int index)
        {
			// bounds array bounds checking
			int appearancePropCount = this.AppearancePropertyCount;
			// bounds array bounds checking
			if ( index < 0 || index >= appearancePropCount )
				return;

			// Only an appearance that would be persisted gets reset, so resetting an untouched one
			// raises no notification.
			if (this.GetShouldSerializeAppearance(index))
			{
				this.appearanceHolder[index].Reset();
				// An index with no case leaves Undefined, which is still passed to
				// NotifyPropChange.
				FormButtonPropertyIds propId = FormButtonPropertyIds.Undefined;
				switch (index)
				{
					case CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX:
						propId = FormButtonPropertyIds.Appearance;
						break;
					case CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX:
						propId = FormButtonPropertyIds.HotTrackAppearance;
						break;
					case CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX:
						propId = FormButtonPropertyIds.PressedAppearance;
						break;
				}
				this.NotifyPropChange( propId );
			}
        }
		#endregion ResetAppearance Method
		#region SetCollection Method

		private void SetCollection(AppearanceHolder appearanceHolder)
		{
			// The collection can only be null if someone deserializes the buttons
			// functions outside of the UltraForm. Since we don't know the developers 
			// intentions, we're just going to protect ourselves from crashing.
			//
			if (appearanceHolder != null &&
				appearanceHolder.Collection == null &&
				this.Owner != null)
			{
				appearanceHolder.Collection = this.Owner.Appearances;
			}
		}

		internal void DisposeAppearances()
		{
			if ( null != this.appearanceHolder )
			{
				int appearancePropCount = this.AppearancePropertyCount;

				for ( int i = 0; i < appearancePropCount; i++ )
				{
					// Each holder is unhooked before disposal so a disposed appearance cannot
					// raise changes back into this object.
					AppearanceHolder holder = this.appearanceHolder[i];
					if ( null != holder )
					{
						holder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

						if ( holder.HasAppearance )
							holder.Appearance.Dispose( );

						// Clearing the slot makes later calls treat this index as never created.
						this.appearanceHolder[i] = null;
					}
				}
			}

		}
		#endregion SetCollection Method
		#region ISerializable Members

		/// <summary>
		/// Serialization support
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Serialization Context</param>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectDataHelper(info, context);
		}

		/// <summary>
		/// Serialization support
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Serialization Context</param>
		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected void GetObjectDataHelper(SerializationInfo info, StreamingContext context)
		{
			// Only non-default appearances are written, so readers must treat every name as
			// optional.
			if (this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX))
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Appearance", this.appearanceHolder[CaptionButtonAppearances.BUTTON_APPEARANCE_INDEX]);

			if (this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX))
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "HotTrackAppearance", this.appearanceHolder[CaptionButtonAppearances.BUTTON_HOTTRACK_APPEARANCE_INDEX]);

			if (this.GetShouldSerializeAppearance(CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX))
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "PressedAppearance", this.appearanceHolder[CaptionButtonAppearances.BUTTON_PRESSED_APPEARANCE_INDEX]);

			base.SerializeTag(info);
		}
		/// <summary>
		/// Serialization support
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Serialization Context</param>
		protected CaptionButtonAppearances(SerializationInfo info, StreamingContext context)
		{
			// Reads the virtual count, so the array size follows a subclass override; owner and
			// menuId remain unset on this path.
			int appearancePropCount = this.AppearancePropertyCount;

			// Using this construct allows us to read in any of the properties 
			// regardless of the order in which they may have been written to the
			// XML stream.
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator();            

			// Entries are matched by name in any order and unknown names are skipped.
			while (enumerator.MoveNext())
			{
				// get the next serialization entry - which is a property that needs
				// to be set
				SerializationEntry entry = enumerator.Current;

				switch (entry.Name) 
				{
					case "Appearance":
						// Needed to create the array before assigning the values
						//
						this.CreateAppearanceHolderArray(appearancePropCount);

						// A deserialized holder is stored without the change handler GetAppearance
						// or SetAppearance would attach.
						this.appearanceHolder[BUTTON_APPEARANCE_INDEX] = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "HotTrackAppearance":
						// Needed to create the array before assigning the values
						//
						this.CreateAppearanceHolderArray(appearancePropCount);
					
						this.appearanceHolder[BUTTON_HOTTRACK_APPEARANCE_INDEX] = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "PressedAppearance":
						// Needed to create the array before assigning the values
						//
						this.CreateAppearanceHolderArray(appearancePropCount);
					
						this.appearanceHolder[BUTTON_PRESSED_APPEARANCE_INDEX] = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Tag":
						base.DeserializeTag(entry);
						break;
				}
			}
		}
		#endregion ISerializable Members
    }
}
