using System;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// This class is useful for editor sub objects that need to cache some of their properties
	/// based on a style that is used.
	/// Design goals:
	/// -	This class can only be used if the adopter class contains a EmbeddableEditorBase member
	/// -	Simplify cache invalidation code. We have to cache each property separately because 
	///		when a single style property is set then the non-cached properties will resolve quicker, 
	///		since they don't have to be pulled from the style.
	/// -	Cached properties should be able to be in any type (not just Apperances)
	///		but should also be fast for UIElementBorderStyles.
	/// -	Common code needed to get cached prop and cache new prop.
	/// -	Greatly simplify caching common properties code in editors.
	/// -	Code should be flexible enough to allow caching of any property.
	/// </summary>
	public class EditorStylePropertyCache : StylePropertyCache
	{
		#region Constructor

		/// <summary>
		/// Constructor that takes in the owning editor and the names of the properties being cached.
		/// </summary>
		/// <param name="editor">Owning editor</param>
		/// <param name="cachedPropertyNames">Names of properties being cached</param>
		/// <exception cref="System.ArgumentNullException">if the editor is null</exception>
		public EditorStylePropertyCache( EmbeddableEditorBase editor, string[] cachedPropertyNames )
			: base( cachedPropertyNames.Length )
		{
			// cachedPropertyNames must be non-null. The base constructor reads its Length before
			// this check runs.
			if ( null == editor )
				throw new ArgumentNullException();

			this.editor = editor;
			this.cachedPropertyNames = cachedPropertyNames;

			// Re-use same arrays rather than creating new ones every time that cache is cleared
			// This saves us from garbage collections which can occassionally cause editors
			// to appear blank due to a default appearance being resolved for a frame or two
			int propertiesCacheCount = this.PropertiesCacheCount;
			// There is one manager slot and one version slot per cached property, indexed the same
			// way as cachedPropertyNames.
			this.cachedStyleManagers = new StyleManager[ propertiesCacheCount ];
			this.cachedStyleManagersVersion = new int[ propertiesCacheCount ];
		}

		#endregion Constructor

		#region Member Vars

		private EmbeddableEditorBase    editor;
		private StyleManager[]              cachedStyleManagers;  

		// We need to check the version of the style manager
		// because that is the only way to check to see if the
		// StyleInfos associated with the control have changed,
		// this will happen when you call StyleInfo.SharedObjectProperties.ClearRole
		private int[]                       cachedStyleManagersVersion;
		private string[]                    cachedPropertyNames;

		#endregion Member Vars

		#region Methods

		#region ClearCachedPropertyValues

		/// <summary>
		/// Clears the cache
		/// </summary>
		public override void ClearCachedPropertyValues()
		{
			// Re-use same arrays rather than creating new ones every time that cache is cleared
			// This saves us from garbage collections which can occassionally cause editors
			// to appear blank due to a default appearance being resolved for a frame or two
			System.Array.Clear( this.cachedStyleManagers, 0, cachedStyleManagers.Length );
			this.cachedStyleManagersVersion.Initialize();

			base.ClearCachedPropertyValues();
		}

		#endregion ClearCachedPropertyValues

		#region GetCachedProperty

		/// <summary>
		/// Gets a cached property value
		/// </summary>
		/// <param name="owner">Editor's owner</param>
		/// <param name="ownerContext">Owner context</param>
		/// <param name="propIndex">Property to check</param>
		/// <param name="val">Output parameter for the cached property value. Note: This will be null
		/// if the property is not valid.</param>
		/// <returns>True if the property is cached and valid</returns>
		public bool GetCachedProperty(
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			int propIndex,
			out object val
			)
		{
			// owner must be non-null. A null component role leaves sm null, which forces a miss
			// below.
			ComponentRole cr = owner.GetComponentRole( ownerContext );
			StyleManager sm = cr != null ? cr.StyleManager : null;

			// We need to check the version of the style manager
			// because that is the only way to check to see if the
			// StyleInfos associated with the control have changed,
			// this will happen when you call StyleInfo.SharedObjectProperties.ClearRole
			bool cachedPropertyValuesFlag = this.GetCachedProperty( propIndex, out val );  
			// A hit needs all of these: the value flag is set, a style manager exists, it is the
			// same manager instance that was stored, and its Version is unchanged. Without a
			// component role this is never a hit, so such values are resolved again on every call.
			return cachedPropertyValuesFlag &&
				sm != null &&
				this.cachedStyleManagers != null &&
				this.cachedStyleManagers[ propIndex ] == sm 
				&& this.cachedStyleManagersVersion[ propIndex ] == sm.Version;
		}
		#endregion GetCachedProperty

		#region CachePropertyValue

		/// <summary>
		/// Caches a property value
		/// </summary>
		/// <param name="owner">Editor's owner</param>
		/// <param name="ownerContext">Owner context</param>
		/// <param name="propIndex">Property to set</param>
		/// <param name="editorValue">Value specified on the editor, can be null</param>
		/// <param name="defaultValue">Must be the core default value of the apperance property</param>
		/// <param name="resolveValue">Apperance can be null and APropIds.PropertyFlags must be valid if not null</param>
		/// <returns>The resolved property value</returns>
		public object CachePropertyValue( EmbeddableEditorOwnerBase owner, object ownerContext, int propIndex,
			object editorValue, object defaultValue, object resolveValue )
		{
			ComponentRole cr = owner.GetComponentRole( ownerContext );

			// The value is resolved from the editor's shared object name and the property name at
			// propIndex. propIndex must be below PropertiesCacheCount.
			object val = StyleUtilities.CalculateResolvedValue(
				owner,
				ownerContext,
				editor.EditorSharedObjectName,
				this.cachedPropertyNames[ propIndex ], 
				editorValue,
				defaultValue,
				resolveValue );
			

			// We need to check the version of the style manager
			// because that is the only way to check to see if the
			// StyleInfos associated with the control have changed,
			// this will happen when you call StyleInfo.SharedObjectProperties.ClearRole
			if ( cr != null )
			{
				StyleManager sm = cr.StyleManager;
				// The manager and its Version are stored together so that GetCachedProperty can
				// detect a swapped manager or a changed style.
				this.cachedStyleManagers[ propIndex ] = sm;
				this.cachedStyleManagersVersion[ propIndex ] = sm.Version;
			}
			else
			{
				// A null manager makes every later GetCachedProperty for this index miss.
				this.cachedStyleManagers[ propIndex ] = null;
			}
			
			// The value is stored even when it is null. The per-index flag, not the value, marks
			// it as cached.
			this.CachePropertyValue( propIndex, val );

			return val;
		}

		#endregion CachePropertyValue

		#endregion Methods
	}

	/// <summary>
	/// This class is useful for caching style properties.
	/// </summary>
	public class StylePropertyCache
	{

		#region Constructor

		/// <summary>
		/// Constructor that takes in the number of properties to cache.
		/// </summary>
		/// <param name="propertiesCacheCount">The number of properties that this class will cache.</param>
		public StylePropertyCache( int propertiesCacheCount )
		{
			// The count is fixed for the life of the cache. Any index at or beyond it throws
			// IndexOutOfRangeException.
			this.propertiesCacheCount = propertiesCacheCount;
			this.cachedPropertyValuesFlags = new bool[this.propertiesCacheCount];
			this.cachedPropertyValues = new Object[this.propertiesCacheCount];
		}

		#endregion Constructor

		#region Member Vars
		
		// the number of properties we can potentially cache
		private int propertiesCacheCount;

		private Object[] cachedPropertyValues;
		private bool[] cachedPropertyValuesFlags;

		#endregion Member Vars

		#region Properties

		/// <summary>
		/// Gets the number of properties this class stores.
		/// </summary>
		public int PropertiesCacheCount
		{
			get { return this.propertiesCacheCount; }
		}

		#endregion Properties

		#region Methods

		#region GetCachedProperty

		/// <summary>
		/// Gets a cached property value
		/// </summary>
		/// <param name="propertyIndex">Property to check</param>
		/// <param name="value">Output parameter for the cached property value. Note: This will be null
		/// if the property is not valid.</param>
		/// <returns>True if the property is cached and valid</returns>
		public bool GetCachedProperty( int propertyIndex, out object value )
		{
			// The flag separates a cached null from a value that is not cached. Both give a null
			// out value, but only the first returns true.
			if ( this.cachedPropertyValuesFlags != null && this.cachedPropertyValuesFlags[propertyIndex] )
			{
				value = this.cachedPropertyValues[propertyIndex];
				return true;
			}

			value = null;
			return false;
		}
		/// <summary>
		/// A null value always counts as default. Otherwise the value matches if any entry is equal
		/// through object.Equals. For example, with defaults {0, -1}, a value of -1 returns true
		/// and a value of 5 returns false.
		/// </summary>
		internal static bool IsValueDefault( object[] defaultValues, object value )
		{
			if( value == null )
			{
				return true;
			}
			else if ( defaultValues != null )
			{
				for ( int i = 0; i < defaultValues.Length; i++ )
				{
					if ( object.Equals( defaultValues[i], value ) )
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion GetCachedProperty
		
		#region ClearCachedPropertyValues

		/// <summary>
		/// Clears the cache
		/// </summary>
		public virtual void ClearCachedPropertyValues()
		{
			// Clearing manually to avoid object reallocation and resulting GC
			for ( int i = 0; i < this.cachedPropertyValuesFlags.Length; i++ )
				this.cachedPropertyValuesFlags[i] = false;

			// Values are cleared as well as flags, so the cache stops holding references to
			// resolved objects.
			for ( int i = 0; i < this.cachedPropertyValues.Length; i++ )
				this.cachedPropertyValues[i] = null;
		}

		#endregion ClearCachedPropertyValues

		#region CachePropertyValue

		/// <summary>
		/// Caches a property value
		/// </summary>
		/// <param name="propertyIndex">Property to set</param>
		/// <param name="propertyValue">Value specified on the editor, can be null</param>
		public void CachePropertyValue( int propertyIndex, object propertyValue )
		{
			this.cachedPropertyValuesFlags[propertyIndex] = true;
			this.cachedPropertyValues[propertyIndex] =  propertyValue;
		}

		#endregion CachePropertyValue

		#endregion Methods
	}
}
