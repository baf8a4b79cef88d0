using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Runtime = System.Runtime;
using Design = System.ComponentModel.Design;
using Descriptor = System.ComponentModel;
using System.Runtime.Serialization;
using Sr = Infragistics.Shared.SR;
using Res = Infragistics.Win.UltraWinToolbars.Resources;
using Resid = Infragistics.Win.UltraWinToolbars.Resources;
using Cache = System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Class representing an option set.
	/// </summary>
	[ TypeConverter( typeof( OptionSet.OptionSetConverter ) ) ]
	[Serializable()]
	public class OptionSet : KeyedSubObjectBase, ISerializable, IToolsCollectionOwner
	{		
		#region Private Members

		// tools collection
		private ToolsCollection tools;

		/// <summary>
		/// Set for option sets supplied by the inheritance provider; in design mode it makes
		/// VerifyCanBeModified reject changes.
		/// </summary>
		private bool inherited;

		private bool allowAllUp = true;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Public key-only constructor used by OptionSetConverter to emit designer code; AllowAllUp
		/// keeps its default of true.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public OptionSet( string key )
		{
			this.Key = key;
		}

		internal OptionSet( bool allowAllUp, string key )
		{
			this.allowAllUp = allowAllUp;
			this.Key = key;
		}

		/// <summary>
		/// Initializes a new instance of the option set during deserialization.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Serialization context</param>
		protected OptionSet( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name, so unknown names are ignored and a missing AllowAllUp
			// or Key keeps its field default.
			SerializationInfoEnumerator iEnum = info.GetEnumerator( );
			while ( iEnum.MoveNext( ) )
			{
				SerializationEntry entry = iEnum.Current;
				switch ( entry.Name )
				{
					case "AllowAllUp":
						this.allowAllUp = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( bool ), this.allowAllUp );
					break;
					case "Key":
						base.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), base.Key );
					break;
					case "Tag":
						base.DeserializeTag( entry );
					break;
				}
			}
		}

		#endregion //Constructor

		#region COM Interop (Hide Methods)

		#region ISerializable Interface

		/// <summary>
		/// Adds value(s) to System.Runtime.Serialization.SerializationInfo object.
		/// </summary>
		/// <param name="info">object to be populated with data</param>
		/// <param name="context">destination</param>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
		{	
			//just needed for backward serialization compatability
			if ( this.ShouldSerializeAllowAllUp() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowAllUp", this.allowAllUp );

			// Key and Tag are always written; AllowAllUp is written only when false, which matches
			// the default restored on deserialization.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );
			base.SerializeTag( info );
			
			// Lets derived classes append their own entries after the base ones.
			this.GetObjectData( info, context );
		}
		#endregion //ISerializable Interface

		#endregion //COM Interop (Hide Methods)

        #region Properties


		#region Public Properties

			#region AllowAllUp

		/// <summary>
		/// Returns or sets a value determining whether allow all up behavior.
		/// </summary>
		///<remarks>
		///<p class="body">When <b>AllowAllUp</b> is set to <b>true</b>, the user will be able to unselect the current option set by selecting it again.  When you set <b>AllowAllUp</b> to false, the user won't be able to unselect the current option in the option set.You can, however, unselect the option set by being able to specify a state button's SelectedTool property.</p>
		///</remarks>
		/// <seealso cref="OptionSet.SelectedTool"/>
		[LocalizedDescription( "LD_OptionSet_P_AllowAllUp" )]
		[LocalizedCategory ("LC_Behavior")]
		public bool AllowAllUp
		{
			get 
			{
				return this.allowAllUp;
			}

			// Setting the same value does nothing, so no change notification and no inherited-set
			// check occur.
			set
			{
				if ( value != this.allowAllUp )
				{
					// maybe in the future we'll use a ReadOnlyProperty attribute, but for now it's not available
					this.VerifyCanBeModified();

					this.allowAllUp = value;

					this.NotifyPropChange( PropertyIds.AllowAllUp );	
				}
			}
		}

		/// <summary>
		/// Only the non-default value false is persisted.
		/// </summary>
		protected bool ShouldSerializeAllowAllUp( )
		{
			return ( !this.allowAllUp );
		}

		/// <summary>
		/// Resets the value of the <see cref="OptionSet.AllowAllUp"/> property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllowAllUp( )
		{
			this.AllowAllUp = true;
		}

			#endregion //AllowAllUp

			#region Key

		/// <summary>
		/// Returns or sets the key value for the OptionSet instance. The key value must be unique within the collection to which the OptionSet belongs.
		/// </summary>
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "LD_OptionSet_P_Key" )]
		[LocalizedCategory ("LC_Data")]
		[MergableProperty( false )]
		public override string Key
		{
			// The key setter also goes through VerifyCanBeModified, so inherited sets cannot be
			// renamed at design time.
			get
			{
				return base.Key;
			}

			set
			{
				// maybe in the future we'll use a ReadOnlyProperty attribute, but for now it's not available
				this.VerifyCanBeModified();

				base.Key = value;
			}
		}

		/// <summary>
		/// In a derived class, indicates whether the Key property should be serialized by a designer host.
		/// </summary>
		public override bool ShouldSerializeKey( )
		{
			// We don't want to reserialize the key.
			//
			return false;
		}

        /// <summary>
        /// Resets the Key to its default value
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public override void ResetKey()
        {               
        }

			#endregion //Key

			#region ParentCollection

		/// <summary>
		/// Returns the OptionSetsCollection to which the tool belongs.
		/// </summary>
		/// <value>OptionSetsCollection to which the tool belongs.</value>
		/// <remarks>
		///<p class="body">You use the parent collection to determine the scope in which the tool is defined.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public OptionSetsCollection ParentCollection
		{
			get { return (OptionSetsCollection)this.PrimaryCollection; }
		}

			#endregion //ParentCollection

			#region SelectedTool

		/// <summary>
		/// Returns or sets the checked StateButtonTool of the option set. Null is returned if no tool is checked.
		/// </summary>
		/// <seealso cref="OptionSet.AllowAllUp"/>
		[Browsable(false)]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public StateButtonTool SelectedTool
		{
			// Returns the first checked tool in collection order; the Checked handling below keeps
			// at most one checked.
			get
			{
				foreach( StateButtonTool tool in this.Tools )
				{
					if ( tool.Checked )
						return tool;
				}

				return null;
			}

			// A null value unchecks every tool; a set that does not allow all up keeps its checked
			// tool, as StateButtonTool.Checked does.
			set
			{
				if ( null == value )
				{
					foreach( StateButtonTool button in this.Tools )
						button.Checked = false;
					return;
				}

				if ( ! this.Tools.Exists( value.Key ) )
					throw new ArgumentException( SR.GetString( "LE_V2_Exception_32" ) );

				foreach( StateButtonTool tool in this.Tools )
				{
					// Tools are compared by their lowercased interned key, so the match ignores
					// case.
					if ( ((IKeyedSubObjectEx)tool).KeyLowercaseInterned == ((IKeyedSubObjectEx)value).KeyLowercaseInterned )
						tool.Checked = true;
					else
						tool.Checked = false;
				}
			}
		}

			#endregion //SelectedTool

			#region ToolbarsManager

		/// <summary>
		/// Returns the instance of <see cref="UltraToolbarsManager"/> to which the OptionSet belongs.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.ParentCollection != null )
					return this.ParentCollection.ToolbarsManager;

				return null;
			}
		}

			#endregion //ToolbarsManager

			#region Tools

		/// <summary>
		/// Returns a collection of the StateButtonTool objects contained in the OptionSet.
		/// </summary>
		/// <value>Collection of tools that belong to this OptionSet</value>
        [Browsable(false)]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public ToolsCollection Tools
		{
			get
			{
				// The tools collection is created on first access and its change events are routed
				// to this set's sub-object handler.
				if ( null == this.tools )
				{
					this.tools = new ToolsCollection( this );
					this.tools.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);
				}

				return this.tools;
			}
		}

			#endregion //Tools

		#endregion //Public Properties

		#region Internal Properties

			#region Inherited
		
		/// <summary>
		/// Returns or sets a flag indicating whether the tool is being inherited from the inheritance provider.
		/// </summary>
		internal bool Inherited
		{
			get
			{
				return this.inherited;
			}
			set
			{
				this.inherited = value;
			}
		}

			#endregion //Inherited

		#endregion //Internal Properties

        #endregion //Properties

        #region Methods	

			#region Public Methods

				#region Reset

		/// <summary>
		/// Resets all properties of the object to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetAllowAllUp();

			base.ResetTag();
		}

				#endregion //Reset

			#endregion //Public Methods

			#region Private Methods

				#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object's property has been changed.
		/// </summary>
		/// <param name="propChange">Indicates which property on the subobject changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{		
			// Both checks below can apply to the same notification; the change is always passed on
			// as a Tool change afterwards.
			PropChangeInfo change = null;

			#region SelectedTool

			change = propChange.FindPropId( PropertyIds.Checked );
			if ( change != null )
			{
				StateButtonTool stateButtonTool = change.Source as StateButtonTool;

				// if the tool changing was checked, ensure no other tool is checked
				if ( stateButtonTool != null && stateButtonTool.Checked )
				{
					// CheckedInternal is used so clearing the other buttons does not raise Checked
					// changes that would re-enter this handler.
					foreach ( ToolBase tool in this.Tools )
					{
						StateButtonTool button = tool as StateButtonTool;
						if ( button != null && 
							false == button.Equals( stateButtonTool ) )
							button.CheckedInternal = false;
					}
				}
			}

			#endregion //SelectedTool

			#region Tools
			// After the tool list changes, only the first checked button in collection order stays
			// checked; later ones are cleared.
			change = propChange.FindPropId( PropertyIds.Tools );

			if ( change != null )
			{
				bool checkonce = false;

				foreach ( ToolBase tool in this.Tools )
				{
					StateButtonTool button = tool as StateButtonTool;
					if ( button != null && button.Checked )
					{
						if ( checkonce )
						{
							button.CheckedInternal = false;
							continue;
						}
						checkonce = true;
					}
				}
			}
			#endregion //Tools

			// Always forwarded, including for changes that are neither Checked nor Tools.
			this.NotifyPropChange( PropertyIds.Tool, propChange );
		}

				#endregion //OnSubObjectPropChanged

				#region GetObjectData

		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context ) 
		{			
		}

				#endregion //GetObjectData

			#endregion //Private Methods

		#endregion //Methods	

		#region Internal Methods

			#region Initialize

		/// <summary>
		/// Sets the owning collection, which ParentCollection and ToolbarsManager read.
		/// </summary>
		protected internal virtual void Initialize( OptionSetsCollection parentCollection )
		{
			this.PrimaryCollection = parentCollection;
		}

			#endregion //Initialize

			#region VerifyCanBeModified

		/// <summary>
		/// Rejects changes only when the set is inherited and its manager is in design mode;
		/// without a manager nothing is rejected.
		/// </summary>
		internal void VerifyCanBeModified( )
		{
			// check to see if currently in design mode, and we're inherited
			if ( this.inherited && this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode )
				// ok, throw an exception
				throw new System.NotSupportedException( SR.GetString( "LE_V2_Exception_113" ) );
		}

			#endregion //VerifyCanBeModified

		#endregion //Internal Methods

		#region Overrides

			#region OnDispose
		
		/// <summary>
		/// Unhooks and empties the tools collection only if it was ever created, so disposal does
		/// not create one.
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose ();

			// maybe unhook from to the tools collection if it was loaded
			if ( null != this.tools )
			{
				this.tools.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler);

				// clear the tools ( without notifying listeners )
				this.tools.ClearInternal( );

				this.tools = null;
			}
		}

			#endregion //OnDispose

			#region ToString

		/// <summary>
		/// Returns a string which represents the OptionSet.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Produces for example 'Set1', [AllowAllUp = True].
			System.Text.StringBuilder builder = new System.Text.StringBuilder( );
			
			builder.Append( "'" + this.Key + "', " );
			
			builder.Append( "[AllowAllUp = " );
			builder.Append( this.AllowAllUp.ToString( ) );
			builder.Append( "]" );
			
			return builder.ToString( );
		}

			#endregion //ToString

		#endregion //Overrides

		#region IToolsCollectionOwner Implementation

		/// <summary>
		/// Tools in an option set must have unique, non-empty keys and are added as given rather
		/// than cloned.
		/// </summary>
		AllowDuplicates Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.AllowDuplicateKeysInCollection( Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
			return AllowDuplicates.Never;
		}

		bool Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.AllowEmptyKeysInCollection( Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.CloneToolsWhenAddedToCollection( Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.CollectionIsReadOnly( Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		UltraToolbarsManager Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.ToolbarsManager
		{
			get { return this.ToolbarsManager; }
		}

		object Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		/// <summary>
		/// Keeps the tool's OptionSetKey matching this set's key; removal resets it to empty.
		/// </summary>
		void Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.OnToolAddedToCollection( Infragistics.Win.UltraWinToolbars.ToolBase tool, Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
			StateButtonTool sbt = tool as StateButtonTool;

			// If the tool is a state button, then set its OptionSetKey to our key.
			// 
			if ( null != sbt )
				sbt.OptionSetKey = this.Key;
		}

		void Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( Infragistics.Win.UltraWinToolbars.ToolBase tool, Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
		}

		void Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.OnToolRemovedFromCollection( Infragistics.Win.UltraWinToolbars.ToolBase tool, Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
			StateButtonTool sbt = tool as StateButtonTool;

			if ( null != sbt )
				sbt.OptionSetKey = string.Empty;
		}

		/// <summary>
		/// Only StateButtonTool instances may join an option set.
		/// </summary>
		bool Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner.CanAddTool( Infragistics.Win.UltraWinToolbars.ToolBase tool, Infragistics.Win.UltraWinToolbars.ToolsCollectionBase toolsCollection )
		{
			return tool is StateButtonTool;
		}

		#endregion // IToolsCollectionOwner Implementation

		#region OptionSetConverter class

		/// <summary>
		/// Lets the designer serialize an option set to code as a call to the public string-key
		/// constructor.
		/// </summary>
		public class OptionSetConverter : Descriptor.ExpandableObjectConverter
		{
			public override bool CanConvertTo( Descriptor.ITypeDescriptorContext context, System.Type destinationType )
			{
				// needed so the option set can be serialized through its constructor
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			public override object ConvertTo( Descriptor.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType )
			{
				// the option set is serialized to code via the constructor that takes the key
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					// Reflection finds the string constructor on the runtime type, so a derived
					// type needs its own public string constructor.
					System.Reflection.ConstructorInfo ctor = value.GetType( ).GetConstructor( new System.Type[] { typeof( string ) } );
					OptionSet tool = (OptionSet)value;
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ctor, 
						new object[] { tool.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion //OptionSetConverter class
	}
}
