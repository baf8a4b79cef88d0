using Infragistics.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
namespace Infragistics.Win.AppStyling
{
	// Infragistics.Win.AppStyling.StyleManager
	/// <summary>
	/// StyleManager is central to the Application Styling system. It derives role information, including colors, borders, and fonts, from a StyleSetInfo and component UIRoles based on those roles. StyleManager exposes the StyleSetInfo through a StyleLibraryInfo that must be loaded in the application (typically through the Load(string) method).
	/// </summary>
	public class StyleManager
	{
		// Secondary classes

		/// <summary>
		/// A cache for property values of a component.
		/// </summary>
		private abstract class PropertyInfoCache
		{
			#region Constructor, Fields

			internal PropertyInfoCache(String name, CustomPropertyInfo mergedInfo)
			{
				this.name = name;
				this.mergedInfo = mergedInfo;
			}


			#endregion Constructor, Fields

			#region Abstract, virtual methods

			internal abstract Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetProperties();

			#endregion Abstract, virtual methods

			#region Sub-class-accessed methods

			internal String Name
			{
				get
				{
					return this.name;
				}
			}


			#endregion Sub-class-accessed methods

			#region Private methods, Fields

			private StyleUtilities.StyleHashtable<String, Object> ParsedProperties
			{
				get
				{
					if (this.parsedProperties == null) this.parsedProperties = StyleUtilities.CreateHashtable<String, Object>();
					return this.parsedProperties;
				}
			}

			// Fields
			private String name;
			private CustomPropertyInfo mergedInfo;
			private StyleUtilities.StyleHashtable<String, Object> parsedProperties;

			#endregion Private methods, Fields

			internal Object GetProperty(String propertyName)
			{
				Object value = null;
				if (this.parsedProperties == null || !this.parsedProperties.TryGetValue(propertyName, out value))
				{
					value = this.ParseProperty(propertyName);
				}
				return value;
			}

			private Object ParseProperty(String propertyName)
			{
				Object value;
				Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] properties = this.GetProperties();
				if (properties != null)
				{
					String stringValue;
					Infragistics.Win.AppStyling.Definitions.AppStyleProperty prop = StyleUtilities.FindProperty(propertyName, properties);

					if (prop != null && this.mergedInfo.TryGetProperty(propertyName, out stringValue))
					{
						Infragistics.Win.AppStyling.Definitions.AppStylePropertyConverter converter = prop.ConverterResolved;
                        
						try
						{
							value = converter.ConvertFromString(prop, stringValue);
						}
						catch (Exception)
						{
							value = null;
						}
					}
					else
					{
						value = null;
					}

					this.ParsedProperties[propertyName] = value;
				}
				else
				{
					value = null;
				}

				return value;
			}
		}

		/// <summary>
		/// A property info cache for ComponentRole objects.
		/// </summary>
		private class ComponentStyleCache : PropertyInfoCache
		{
			internal ComponentStyleCache(String name, ComponentStyleInfo mergedInfo) :
				base(name, mergedInfo)
			{
				this.mergedInfo = mergedInfo;
			}

			internal ComponentStyleInfo MergedInfo
			{
				get
				{
					return this.mergedInfo;
				}
			}

			internal override Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetProperties()
			{
				return StyleManager.GetComponentProperties(this.Name);
			}

			private ComponentStyleInfo mergedInfo;
		}

		/// <summary>
		/// A property info cache for shared objects
		/// </summary>
		private class SharedObjectCache : PropertyInfoCache
		{
			internal SharedObjectCache(String name, SharedObjectStyleInfo mergedInfo) :
				base(name, mergedInfo)
			{
			}

			internal override Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetProperties()
			{
				return StyleManager.GetSharedObjectProperties(this.Name);
			}
		}

		/// <summary>
		/// A pair of StyleSetLibrary instances are maintained for each GlobalStyleLibrary and ThreadStyleLibrary
		/// pair. One StyleSetLibrary holds the global state and another one holds the thread-specific state. The
		/// thread-specific instance is what StyleManager instances look to as the actual state.
		/// </summary>
		internal class StyleSetLibrary
		{
			internal StyleSetLibrary(String name)
			{
				this.name = name;
				this.styleManagers = StyleUtilities.CreateHashtable<String, StyleManager>(3);
			}

			internal String Name
			{
				get
				{
					return this.name;
				}
			}

			internal StyleLibraryInfo LibraryInfo
			{
				get
				{
					return this.styleLibrary;
				}
				set
				{
					Debug.Assert(value == null || !(Object.ReferenceEquals(this.styleLibrary, value)));
					this.styleLibrary = value;
				}
			}

			internal int Version
			{
				get
				{
					return this.version;
				}
				set
				{
					Debug.Assert(value > 0);
					this.version = value;
				}
			}

			internal String DefaultStyleSetName
			{
				get
				{
					return this.defaultStyleName;
				}
				set
				{
					this.defaultStyleName = value;
				}
			}

			internal String DesignerDefaultStyleSetName
			{
				get
				{
					return this.designerDefaultStyleSetName;
				}
				set
				{
					this.designerDefaultStyleSetName = value;
				}
			}

			internal int UseDesignerDefaultStyleCount
			{
				get
				{
					return this.useDesignerDefaultStyleCount;
				}
				set
				{
					Debug.Assert(value >= 0);
					this.useDesignerDefaultStyleCount = value;
				}
			}

			internal bool UseDesignerDefaultStyleSetName
			{
				get
				{
					return this.useDesignerDefaultStyleCount > 0;
				}
			}

			/// <summary>
			/// Gets the computed version number of the StyleManager.
			/// </summary>
			internal int StyleVersion
			{
				get
				{
					return StyleManager.globalStyleVersion + this.version;
				}
			}

			internal StyleManager GetStyleManager(string name)
			{
				StyleManager manager;

				if (!styleManagers.TryGetValue(name, out manager))
				{
					manager = new StyleManager(name, this);
					styleManagers.Add(name, manager);
				}

				return manager;
			}

			private String name;
			private StyleLibraryInfo styleLibrary;
			private StyleUtilities.StyleHashtable<string, StyleManager> styleManagers;
			private int version;
			private String defaultStyleName;
			private String designerDefaultStyleSetName;
			private int useDesignerDefaultStyleCount;
		}

		// Static initializer
		static StyleManager()
		{
			// Thread libraries sync only while threadStyleVersion differs from globalStyleVersion.
			// Starting the global at 1 and the thread-static at 0 forces each thread to sync once
			// on first use, even before any library is loaded.
			StyleManager.globalStyleSetLibraries = null;

			StyleManager.globalStyleVersion = 1;

			// The default-style and disabled-style keys are fresh GUID strings, so no style set
			// name from a loaded library can collide with them in FromName or in the per-library
			// manager table.
			Guid globalGuid = Guid.NewGuid();
			StyleManager.DefaultStyleNameId = globalGuid.ToString();

			globalGuid = Guid.NewGuid();
			StyleManager.DisabledStyleNameId = globalGuid.ToString();

			Guid libraryGuid = Guid.NewGuid();
			StyleManager.DefaultLibraryId = libraryGuid.ToString();

			StyleManager.EventLock = new Object();
			StyleManager.styleChangedDelegate = new WeakReferenceMulticastDelegate<StyleChangedEventArgs>(typeof(StyleChangedEventHandler));
			assemblyStyleInfoLoadedDelegate = null;

			assemblyList = new List<Assembly>();
			StyleManager.AssemblyLoadSyncObject = new Object();

            StyleManager.office2007ColorScheme = Infragistics.Win.Office2007ColorScheme.Default;
            StyleManager.office2007CustomBlendColor = Color.Empty;
			StyleManager.office2010ColorScheme = Infragistics.Win.Office2010ColorScheme.Default;
            StyleManager.office2010CustomBlendColor = Color.Empty;
			StyleManager.office2013ColorScheme = Infragistics.Win.Office2013ColorScheme.Default;
			StyleManager.office2013Theme = Infragistics.Win.Office2013Theme.Default;
            StyleManager.office2013CustomBlendColor = Color.Empty;

            // NOTE! Creating the ProcessLoadedLock object MUST come before
            // ProcessLoadedAssemblies is called the first time because,
            // within that method, an attempt is made to monitor this
            // instance. Calling Monitor.Enter on a null reference will raise
            // an exception.
            StyleManager.ProcessLoadedLock = new Object();

			// This assignment only affects the thread running the static constructor. Other
			// threads get the default value 0 for this [ThreadStatic] field, which still differs
			// from the global version of at least 1.
			StyleManager.threadStyleVersion = 0;

			// Initialize the dictionaries using all the as-yet-loaded infos
			Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo[] infos = new Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo[0];

			StyleManager.roleHierarchy = StyleUtilities.CreateRoleHierarchy(infos);

			StyleManager.supportedComponentProps = StyleUtilities.CreateSupportedComponentProps(infos);

			StyleManager.supportedRoleProps = StyleUtilities.CreateSupportedRoleProps(infos);

			StyleManager.registeredComponentProps = StyleUtilities.CreateCustomPropertyTable(infos);

			StyleManager.registeredSharedObjProps = StyleUtilities.CreateSharedCustomPropertyTable(infos);

			// Get / maintain a list of all the assemblies we need to keep our 
			// view of the custom style-related properties up to date
			Assembly[] alreadyLoaded = AppDomain.CurrentDomain.GetAssemblies();

			// Assemblies loaded before the AssemblyLoad hook is attached never raise the event, so
			// they are queued here by hand.
			for (int i = 0; i < alreadyLoaded.Length; i++)
			{
				assemblyList.Add(alreadyLoaded[i]);
			}

			// Make sure we update our info at least once, maybe now, maybe later
			StyleManager.loadedAssemblyVersion++;

			try
			{
				// Attaching to AppDomain.AssemblyLoad needs ControlAppDomain. Without it, a
				// SecurityException switches to the polling fallback, where controls report their
				// own assemblies through VerifyStyleInformationRegistered.
				SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.ControlAppDomain);
				permission.Assert();
				StyleManager.HookAssemblyLoad();
				StyleManager.hookedAssemblyLoad = true;
			}
			catch (System.Security.SecurityException)
			{
				StyleManager.hookedAssemblyLoad = false;
				// The assemblies already queued are marked as reviewed so that
				// VerifyStyleInformationRegistered does not queue them a second time.
				StyleManager.reviewedAssemblies = new Dictionary<Assembly, object>();

				for (int i = 0; i < alreadyLoaded.Length; i++)
					StyleManager.reviewedAssemblies.Add(alreadyLoaded[i], null);
			}
		}

		// Constructors
		private StyleManager(String styleName, StyleSetLibrary owningLibrary)
		{
			this.styleName = styleName;

			this.componentStyleTable = StyleUtilities.CreateHashtable<string, ComponentStyleCache>();
			this.sharedObjectTable = StyleUtilities.CreateHashtable<string, SharedObjectCache>();
			// disable styling if this manager was created for the disabled style name.
			this.isStylingDisabled = (styleName == StyleManager.DisabledStyleNameId);
			this.owningLibrary = owningLibrary;
		}

		// Global properties

		/// <summary>
		/// Gets the StyleManager instance that applies the default style set of the default style library.
		/// </summary>
		public static StyleManager Default
		{
			get
			{
				Debug.Assert(StyleManager.DefaultStyleNameId == null || !StyleManager.DefaultStyleNameId.Equals(string.Empty));

				return StyleManager.FromName(null);
			}
		}

		/// <summary>
		/// Gets or sets the name of the default style set of the default style library.
		/// </summary>
		public static string DefaultStyleSetName
		{
			get
			{				
				// A null library name is normalized to DefaultLibraryId. The result is null until
				// some library has been created under the global lock.
				return StyleManager.GetDefaultStyleSetName( null );
			}
			set
			{
                StyleManager.SetDefaultStyleSetName(null, value);
			}
		}

		/// <summary>
		/// Returns the name of the default style set of the specified style library.
		/// </summary>
		/// <param name="styleLibraryName">The name of the style library, or null for the default style library.</param>
		public static string GetDefaultStyleSetName(string styleLibraryName)
		{
			string defaultStyleSetName = null;

			// The getter reads the global library, not the current thread's copy, so it sees a new
			// value before this thread has synchronized.
			lock (StyleManager.GlobalStyleLock)
			{
				styleLibraryName = StyleManager.NormalizeLibrary(styleLibraryName);

				StyleSetLibrary library;
				if (StyleManager.globalStyleSetLibraries != null && StyleManager.globalStyleSetLibraries.TryGetValue(styleLibraryName, out library))
				{
					defaultStyleSetName = library.DefaultStyleSetName;
				}
			}

			return defaultStyleSetName;
		}

		/// <summary>
		/// Sets the name of the default style set of the specified style library.
		/// </summary>
		/// <param name="styleLibraryName">The name of the style library, or null for the default style library.</param>
		/// <param name="newDefaultStyleSetName">The name of the new default style set.</param>
		public static void SetDefaultStyleSetName(string styleLibraryName, string newDefaultStyleSetName)
		{
			bool changed = false;

			lock (StyleManager.GlobalStyleLock)
			{
				styleLibraryName = StyleManager.NormalizeLibrary(styleLibraryName);

				// GetGlobalLibrary creates the library entry if it is missing, so the name can be
				// set before any style library is loaded.
				StyleSetLibrary library = StyleManager.GetGlobalLibrary(styleLibraryName);

				// Bumping globalStyleVersion makes every thread resync. Bumping library.Version
				// makes SyncThreadStyleInfoImpl copy this library's fields into each thread copy.
				// If either is dropped, threads keep the old name.
				if (!StyleUtilities.AreEqual(newDefaultStyleSetName, library.DefaultStyleSetName))
				{
					library.DefaultStyleSetName = newDefaultStyleSetName;
					++StyleManager.globalStyleVersion;
					++library.Version;
					changed = true;
				}
			}

			// The event is raised outside the lock so that handlers which call back into
			// StyleManager cannot deadlock on GlobalStyleLock.
			if (changed)
			{
				StyleManager.OnStyleChanged(styleLibraryName);
			}
		}

		/// <summary>
		/// Indicates whether the global style information has changed since the current thread last synchronized with it.
		/// </summary>
		internal static bool HasApplicationStyleChanged
		{
			get
			{
				// Both values are read without a lock. A stale read only delays the sync, because
				// SyncThreadStyleInfoImpl checks again under the lock.
				return StyleManager.globalStyleVersion != StyleManager.threadStyleVersion;
			}
		}

		/// <summary>
		/// Indicates whether the style set applied by this StyleManager is empty.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				return this.StyleSetInfo.IsEmpty;
			}
		}

		/// <summary>
		/// Gets the version number of the list of loaded assemblies.
		/// </summary>
		internal static int LoadedAssemblyVersion
		{
			get
			{
				return StyleManager.loadedAssemblyVersion;
			}
		}

		/// <summary>
		/// Gets the Office2007 ColorScheme
		/// </summary>
		/// <remarks>
		/// <p class="body">The color scheme used on the <see cref="Office2007ColorTable">Office2007ColorTable</see>. This property 
		/// is set from the <see cref="StyleLibraryInfo"/> loaded through the <see cref="StyleLibraryInfo.DefaultStyleLibrary">DefaultStyleLibrary </see>  
		/// property.</p>
		/// </remarks>
		public static Office2007ColorScheme Office2007ColorScheme
		{
			get
			{
				return StyleManager.office2007ColorScheme;
			}
			set
			{
				if ( value != StyleManager.office2007ColorScheme )
				{
					StyleManager.office2007ColorScheme = value;
					// Setting a value that is already current does nothing. LoadHelper writes the
					// backing field directly instead of using this setter, so a library load does
					// not trigger this refresh.
					Office2007ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		/// <summary>
		/// Gets or sets a custom blend color for use w/ an Office2007 ColorScheme
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// A <see cref="Color">Color</see> used to apply a custom blend color to the entire color scheme. This property is set from the 
		/// <see cref="StyleLibraryInfo"/> loaded through the <see cref="StyleLibraryInfo.DefaultStyleLibrary">DefaultStyleLibrary </see> property.
		/// </p>
		/// </remarks>
		public static System.Drawing.Color Office2007CustomBlendColor
		{
			get
			{
				return StyleManager.office2007CustomBlendColor;
			}
			set
			{
				if ( value != StyleManager.office2007CustomBlendColor )
				{
					StyleManager.office2007CustomBlendColor = value;

					Office2007ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		/// <summary>
		/// Gets the Office2010 ColorScheme
		/// </summary>
		/// <remarks>
		/// <p class="body">The color scheme used on the <see cref="Office2010ColorTable">Office2010ColorTable</see>. This property 
		/// is set from the <see cref="StyleLibraryInfo"/> loaded through the <see cref="StyleLibraryInfo.DefaultStyleLibrary">DefaultStyleLibrary </see>  
		/// property.</p>
		/// </remarks>
		public static Office2010ColorScheme Office2010ColorScheme
		{
			get
			{
				return StyleManager.office2010ColorScheme;
			}
			set
			{
				if ( value != StyleManager.office2010ColorScheme )
				{
					StyleManager.office2010ColorScheme = value;
					Office2010ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		/// <summary>
		/// Gets or sets a custom blend color to be blended with the office2010 color scheme
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// A <see cref="Color">Color</see> used to apply a custom blend color to the entire color scheme. This property is set from the 
		/// <see cref="StyleLibraryInfo"/> loaded through the <see cref="StyleLibraryInfo.DefaultStyleLibrary">DefaultStyleLibrary</see> property.
		/// </p>
		/// </remarks>
		public static System.Drawing.Color Office2010CustomBlendColor
		{
			get
			{
				return StyleManager.office2010CustomBlendColor;
			}
			set
			{
				if ( value != StyleManager.office2010CustomBlendColor )
				{
					StyleManager.office2010CustomBlendColor = value;

					Office2010ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		/// <summary>
		/// Gets the Office2013 ColorScheme
		/// </summary>
		/// <remarks>
		/// <p class="body">The color scheme used on the <see cref="Office2013ColorTable">Office2013ColorTable</see>. This property 
		/// is set from the <see cref="StyleLibraryInfo"/> loaded through the <see cref="StyleLibraryInfo.DefaultStyleLibrary">DefaultStyleLibrary </see>  
		/// property.</p>
		/// </remarks>
		public static Office2013ColorScheme Office2013ColorScheme
		{
			get
			{
				return StyleManager.office2013ColorScheme;
			}
			set
			{
				if ( value != StyleManager.office2013ColorScheme )
				{
					StyleManager.office2013ColorScheme = value;
					Office2013ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		/// <summary>
		/// Gets or sets a custom blend color to be blended with the Office2013 color scheme
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// A <see cref="Color">Color</see> used to apply a custom blend color to the entire color scheme. This property is set from the 
		/// <see cref="StyleLibraryInfo"/> loaded through the <see cref="StyleLibraryInfo.DefaultStyleLibrary">DefaultStyleLibrary</see> property.
		/// </p>
		/// </remarks>
		public static System.Drawing.Color Office2013CustomBlendColor
		{
			get
			{
				return StyleManager.office2013CustomBlendColor;
			}
			set
			{
				if ( value != StyleManager.office2013CustomBlendColor )
				{
					StyleManager.office2013CustomBlendColor = value;

					Office2013ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		/// <summary>
		/// Gets the Office2013 theme
		/// </summary>
		/// <remarks>
		/// <p class="body">The theme used on the <see cref="Office2013ColorTable">Office2013ColorTable</see>. This property 
		/// is set from the <see cref="StyleLibraryInfo"/> loaded through the <see cref="StyleLibraryInfo.DefaultStyleLibrary">DefaultStyleLibrary </see>  
		/// property.</p>
		/// </remarks>
		public static Office2013Theme Office2013Theme
		{
			get
			{
				return StyleManager.office2013Theme;
			}
			set
			{
				if ( value != StyleManager.office2013Theme )
				{
					StyleManager.office2013Theme = value;
					Office2013ColorTable.UpdateResolvedValues(true, true);
				}
			}
		}

		// Member properties
		private StyleUtilities.StyleHashtable<string, UIRole> RoleTable
		{
			get
			{
				// Double-checked creation under the instance lock. The table is published only
				// after it is fully built, so readers either see null and take the lock, or see a
				// usable table.
				if (this.roleTable == null)
				{
					lock (this.InstanceStyleLock)
					{
						if (this.roleTable == null)
						{
							this.roleTable = StyleUtilities.CreateHashtable<string, UIRole>(20);
						}
					}
				}
				return this.roleTable;
			}
		}

		// Global per-thread properties
		private static StyleUtilities.StyleHashtable<String, StyleSetLibrary> ThreadStyleSetLibraries
		{
			get
			{
				// No lock is needed here because the field is [ThreadStatic], so each thread
				// creates and owns its own table.
				if (StyleManager.threadStyleSetLibraries == null)
				{
					StyleManager.threadStyleSetLibraries = StyleUtilities.CreateHashtable<String, StyleSetLibrary>(3);
				}

				return StyleManager.threadStyleSetLibraries;
			}
		}

		private StyleSetInfo StyleSetInfo
		{
			get
			{
				// Every read first brings this manager up to date with its thread's library
				// version, so callers never see a style set from an older load.
				this.VerifyStyleSetInfo();
				Debug.Assert(this.styleSet != null);
				return this.styleSet;
			}
		}

		/// <summary>
		/// Gets the computed version number of the StyleManager.
		/// </summary>
		internal int StyleVersion
		{
			get
			{
				// Adding the global version means any global change alters this number. For
				// example, a local version of 5 with a global version of 12 gives 17, and a load
				// that raises the global version to 13 gives 18.
				return this.styleVersion + StyleManager.globalStyleVersion;
			}
		}

		/// <summary>
		/// Gets the version number of the <see cref="StyleManager"/> which is used to ensure that the resolved style information is up to date
		/// </summary>
		public int Version
		{
			get
			{
				return this.StyleVersion;
			}
		}
		
		// Public methods

		/// <summary>
		/// Returns a deep copy of the style library info specified by <paramref name="styleLibraryName"/>.
		/// </summary>
		internal static StyleLibraryInfo CloneGlobalStyleLibraryInfo(String styleLibraryName)
		{
			lock (StyleManager.GlobalStyleLock)
			{
				// Null and empty names both mean the default library, the same rule that
				// NormalizeLibrary applies.
				if (String.IsNullOrEmpty(styleLibraryName))
				{
					styleLibraryName = StyleManager.DefaultLibraryId;
				}

				StyleLibraryInfo clone = null;

				StyleSetLibrary set;
				if (StyleManager.globalStyleSetLibraries != null && StyleManager.globalStyleSetLibraries.TryGetValue(styleLibraryName, out set) && set.LibraryInfo != null)
				{
					clone = set.LibraryInfo.Clone();
					// The clone keeps the library's current DefaultStyleSetName only if that set
					// exists in it. A non-empty name that names no set is cleared rather than
					// copied. A null or empty name leaves the clone's own default unchanged.
					if (clone.HasStyleSet(set.DefaultStyleSetName))
					{
						clone.DefaultStyleSet = set.DefaultStyleSetName;
					}
					else if (set.DefaultStyleSetName != null && set.DefaultStyleSetName.Length > 0)
					{
						clone.DefaultStyleSet = null;
					}
				}

				// An unknown library, or one with no loaded info, still returns a usable empty
				// StyleLibraryInfo rather than null.
				if (clone == null)
					clone = new StyleLibraryInfo();

				return clone;
			}
		}
		
		internal ComponentStyleInfo CreateComponentStyleInfo(ComponentRole componentRole)
		{
			ComponentStyleCache cache = this.GetComponentStyleCache(componentRole.Name);

			return cache.MergedInfo;
		}

		private ComponentStyleCache CreateComponentStyleCache(String componentName)
		{
			StyleSetInfo styleSetInfo = this.StyleSetInfo;
			ComponentStyleInfo componentSet;

			if (styleSetInfo != null)
			{
				componentSet = new ComponentStyleInfo();

				// Walks the based-on chain from the most specific set outward. At each level the
				// component-specific entries are merged before the set-wide ones.
				if (!Object.ReferenceEquals(StyleSetInfo.Empty, styleSetInfo))
				{
					do
					{
						ComponentStyleInfo currentSet = styleSetInfo.GetComponentStyle(componentName);

						componentSet.Merge(currentSet);
						componentSet.Merge(styleSetInfo);

						styleSetInfo = styleSetInfo.GetBasedOnStyleSet();
					} while (styleSetInfo != null);
				}
				else
				{
					// With no style set in effect the component falls back to control-only
					// resolution, so only the control's own settings apply.
					componentSet.ResolutionOrder = ResolutionOrder.ControlOnly;
				}
			}
			else
			{
				componentSet = ComponentStyleInfo.Empty;
			}


			ComponentStyleCache cache = new ComponentStyleCache(componentName, componentSet);

			// Callers hold InstanceStyleLock when they call this. VerifyStyleSetInfo clears the
			// table when the version changes, which forces a rebuild.
			this.componentStyleTable[componentName] = cache;

			return cache;
		}

		private SharedObjectCache CreateSharedObjectCache(String sharedObjectName)
		{
			StyleSetInfo styleSetInfo = this.StyleSetInfo;
			SharedObjectStyleInfo objectSet;

			// This is a different rule from components: an empty style set yields
			// SharedObjectStyleInfo.Empty instead of a fresh object.
			if (styleSetInfo != null && !this.StyleSetInfo.IsEmpty)
			{
				objectSet = new SharedObjectStyleInfo();

				do
				{
					SharedObjectStyleInfo currentSet = styleSetInfo.GetSharedObject(sharedObjectName);

					objectSet.Merge(currentSet);

					styleSetInfo = styleSetInfo.GetBasedOnStyleSet();
				} while (styleSetInfo != null);
			}
			else
			{
				objectSet = SharedObjectStyleInfo.Empty;
			}


			SharedObjectCache cache = new SharedObjectCache(sharedObjectName, objectSet);

			this.sharedObjectTable[sharedObjectName] = cache;

			return cache;
		}

		private static Dictionary<string, Type> CreateEnumReplacementTable()
		{
			// Keys are simpleType names in the embedded StyleSchema.xml. The keys must match those
			// names exactly, including the existing spelling of defaultablBoolEnum, or that type's
			// restriction is never expanded.
			Dictionary<string, Type> typeTable = new Dictionary<string, Type>();

			typeTable["gradientAlignmentEnum"] = typeof(GradientAlignment);
			typeTable["gradientStyleEnum"] = typeof(GradientStyle);
			typeTable["backHatchStyleEnum"] = typeof(BackHatchStyle);
			typeTable["imageBackgroundOriginEnum"] = typeof(ImageBackgroundOrigin);
			typeTable["imageBackgroundStyleEnum"] = typeof(ImageBackgroundStyle);
			typeTable["textTrimmingEnum"] = typeof(TextTrimming);
			typeTable["alphaEnum"] = typeof(Alpha);
			typeTable["defaultablBoolEnum"] = typeof(DefaultableBoolean);
			typeTable["vAlignEnum"] = typeof(VAlign);
			typeTable["hAlignEnum"] = typeof(HAlign);
			typeTable["roleStateEnum"] = typeof(RoleState);
			typeTable["viewStyleEnum"] = typeof(ViewStyle);
			typeTable["resolutionOrderEnum"] = typeof(ResolutionOrder);
			typeTable["borderStyleEnum"] = typeof(UIElementBorderStyle);
			typeTable["buttonStyleEnum"] = typeof(UIElementButtonStyle);
			// Cursors is a class, not an enum. GetSchema lists its static Cursor properties
			// instead of calling Enum.GetNames.
			typeTable["cursorEnum"] = typeof(System.Windows.Forms.Cursors);
			typeTable["headerStyleEnum"] = typeof(HeaderStyle);
			typeTable["office2007ColorSchemeEnum"] = typeof(Office2007ColorScheme);
			typeTable["office2010ColorSchemeEnum"] = typeof(Office2010ColorScheme);
			typeTable["office2013ColorSchemeEnum"] = typeof(Office2013ColorScheme);

			return typeTable;
		}

		internal StyleInfo CreateStyleInfo(UIRole role)
		{
			// A null or empty role always gets StyleInfo.Empty, and its HasRoleSpecificAppearance
			// flag is left unchanged.
			if (role != null && !role.IsEmpty)
			{
				StyleSetInfo styleSetInfo = this.StyleSetInfo;
				if (styleSetInfo != null)
				{
					StyleSetInfo mergedStyleSetInfo = styleSetInfo;
					RoleState mergedStates = (RoleState)0;
					StyleProperty mergedProperties = (StyleProperty)0;
					// First pass: collect the union of states and properties that are set for this
					// role, its parent roles, and every based-on style set. CreateMergedStyleInfo
					// then sizes its arrays from that union.
					bool hasAppStylingDescendantOverride = false;

					// For each StyleSet...
					do
					{
						bool firstLevel = true;

						// For the current level and all its parents...
						String scanRoleName = role.Name;
						do
						{
							StyleInfo currentInfo = styleSetInfo.GetStyle(scanRoleName);

							// If there's an info for this StyleSet and role...
							if (currentInfo != null && !currentInfo.IsEmpty)
							{
								// NOTE: We need to check for this condition before we 
								// or the provided info's State flags into mergedStates
								if (firstLevel && (RoleState)0 != currentInfo.StateFlags)
								{
									// Indicate that we should keep / accomodate
									// role-specific styling as this role is part
									// of the styleset. In effect, this flag's
									// value is a hint to the role model that we
									// should save off a role-specific style-
									// based appearance in that model, essentially
									// providing an overriding instance-specific
									// version of the appearance, rather than 
									// relying on a shared-instance singleton. 
									// This is done when a style set contains
									// one or more states for a given role.
									hasAppStylingDescendantOverride = true;
								}

								// The override hint only looks at the role itself (firstLevel),
								// not its parents. States that come only from parent roles still
								// count toward mergedStates.
								mergedStates |= currentInfo.StateFlags;
								mergedProperties |= currentInfo.PropertyFlags;
							}

							// Focus on the current resolved role's parent
							firstLevel = false;

						} while ((scanRoleName = GetParentRole(scanRoleName)) != null);

						// Focus on the next style set
						styleSetInfo = styleSetInfo.GetBasedOnStyleSet();
					} while (styleSetInfo != null);

					// Update the UIRole, where possible, to indicate if the role has any 
					// Role-specific styling. This is used by the controls so they don't 
					// have to rely on UIRole Clone / Dispose operations but can respond 
					// more directly to the resolved appearances and UIRole role-specific 
					// rules.
					role.HasRoleSpecificAppearance = hasAppStylingDescendantOverride;

					// mergedStyleSetInfo is the most specific set. styleSetInfo has already been
					// walked to null by this point, so it cannot be passed here.
					return CreateMergedStyleInfo(role.Name, mergedStyleSetInfo, mergedStates, mergedProperties, StyleMergeCategories.All);
				}
			}

			return StyleInfo.Empty;
		}

		internal static StyleInfo CreateStyleInfo(String roleName, StyleSetInfo styleSet, RoleState state, StyleMergeCategories categories)
		{
			// With no property flags the merged style carries appearance states only. Style
			// property values are skipped because mergedProperties is zero.
			return CreateMergedStyleInfo(roleName, styleSet, state, (StyleProperty)0, categories);
		}

		private static StyleInfo CreateMergedStyleInfo(String initialRoleName, StyleSetInfo styleSet, RoleState mergedStates, StyleProperty mergedProperties, StyleMergeCategories categories)
		{
			// The arrays are packed by set bits. For example, if mergedStates has 3 bits set,
			// there are 3 appearance slots, and the slot for a state is its rank among those set
			// bits.
			int mergedStateCount = StyleUtilities.GetBitCount(mergedStates);
			int mergedPropertyCount = StyleUtilities.GetBitCount(mergedProperties);
			AppearancePropFlags[] mergedAppearanceFlags = new AppearancePropFlags[mergedStateCount];
			object[][] mergedAppearanceProperties = new object[mergedStateCount][];
			object[] mergedStyleProperties = new object[mergedPropertyCount];
			String roleName = initialRoleName;
			StyleLibraryInfo styleLibrary = styleSet.Owner;
			
			// The category flags control how far the merge goes. Resources adds appearances from
			// the library resources named by each state. Descendants climbs the parent roles.
			// BasedOnStyleSets follows the based-on chain. If a flag is missing, that loop stops
			// after its first step.
			bool styleSetInfo = (categories & StyleMergeCategories.Resources) != 0;
			bool descandants = (categories & StyleMergeCategories.Descendants) != 0;
			bool baseOnStyles = (categories & StyleMergeCategories.BasedOnStyleSets) != 0;
			
			StyleSetInfo originalStyleSet = styleSet;

			// Pass one computes only the union of appearance flags for each merged state. This
			// lets each value array be sized once, before any values are copied in pass two.
			do
			{
				do
				{
					StyleInfo currentInfo = styleSet.GetStyle(roleName);

					if (currentInfo != null && !currentInfo.IsEmpty)
					{
						#region Compute Appearance Flags

						// NOTE: This is pretty ugly and could use some performance help, but at least we are
						// only doing this work when we are willing to recompute. Also, it is much less work than
						// merging an object array in its entirety since we defer that merging until after we
						// have computed all of the merged appearance flags.

						Int64 nextBit = 1;
						// currentInfo.States is packed by the info's own StateFlags, so each
						// state's slot is its rank within those flags, which may include states
						// that are not in mergedStates.
						Int64 bitsToCheck = (Int64)currentInfo.StateFlags & (Int64)mergedStates;

						while (bitsToCheck != 0)
						{
							if ((bitsToCheck & nextBit) != 0)
							{
								// Clearing each handled bit lets the loop end as soon as the last
								// matching state has been seen, rather than scanning all 64 bit
								// positions.
								bitsToCheck ^= nextBit;

								int mergedIndex = StyleUtilities.IndexOfBit(nextBit, (Int64)mergedStates);
								StateInfo state = currentInfo.States[StyleUtilities.IndexOfBit(nextBit, (Int64)currentInfo.StateFlags)];

								mergedAppearanceFlags[mergedIndex] |= state.AppearanceFlags;

								if (state.HasResources && styleSetInfo)
								{
									for (int resCount = 0, resTotal = state.Resources.Count; resCount < resTotal; resCount++)
									{
										ResourceInfo info = styleLibrary.GetResource(state.Resources[resCount]);

										if (info != null)
										{
											mergedAppearanceFlags[mergedIndex] |= info.AppearanceFlags;
										}
									}
								}
							}

							nextBit <<= 1;
						}

						#endregion Compute Appearance Flags					
					}

					if (!descandants)
						break;

					roleName = StyleManager.GetParentRole(roleName);
					
				} while (roleName != null);

				if (!baseOnStyles)
					break;

				// Each based-on set is scanned again starting from the original role, not from
				// where the parent walk ended.
				roleName = initialRoleName;
				styleSet = styleSet.GetBasedOnStyleSet();

			} while (styleSet != null);

			for (int i = 0; i < mergedAppearanceFlags.Length; i++)
			{
				mergedAppearanceProperties[i] = new object[StyleUtilities.GetBitCount(mergedAppearanceFlags[i])];
			}

			// Pass two walks the same order as pass one. That order (role before parents, derived
			// set before based-on sets) decides which value wins in MergeArrays, so both passes
			// must stay in step.
			styleSet = originalStyleSet;
			roleName = initialRoleName;

			do
			{
				do
				{
					StyleInfo currentInfo = styleSet.GetStyle(roleName);

					if (currentInfo != null && !currentInfo.IsEmpty)
					{
						if ((StyleProperty)0 != mergedProperties)
						{
							StyleUtilities.MergeArrays(currentInfo.PropertyValues, (Int32)currentInfo.PropertyFlags, mergedStyleProperties, (Int32)mergedProperties);
						}

						Int64 nextBit = 1;
						Int64 bitsToCheck = (Int64)currentInfo.StateFlags & (Int64)mergedStates;

						while (bitsToCheck != 0)
						{
							if ((bitsToCheck & nextBit) != 0)
							{
								bitsToCheck ^= nextBit;

								int mergedIndex = StyleUtilities.IndexOfBit(nextBit, (Int64)mergedStates);
								StateInfo state = currentInfo.States[StyleUtilities.IndexOfBit(nextBit, (Int64)currentInfo.StateFlags)];

								StyleUtilities.MergeArrays(state.AppearanceValues, (Int64)state.AppearanceFlags, mergedAppearanceProperties[mergedIndex], (Int64)mergedAppearanceFlags[mergedIndex]);

								if (state.HasResources && styleSetInfo)
								{
									for (int resCount = 0, resTotal = state.Resources.Count; resCount < resTotal; resCount++)
									{
										ResourceInfo info = styleLibrary.GetResource(state.Resources[resCount]);

										if (info != null)
										{
											StyleUtilities.MergeArrays(info.AppearanceValues, (Int64)info.AppearanceFlags, mergedAppearanceProperties[mergedIndex], (Int64)mergedAppearanceFlags[mergedIndex]);
										}
									}
								}
							}

							nextBit <<= 1;
						}
					}

					if (!descandants)
						break;

					roleName = StyleManager.GetParentRole(roleName);

				} while (roleName != null);

				if (!baseOnStyles)
					break;

				roleName = initialRoleName;
				styleSet = styleSet.GetBasedOnStyleSet();

			} while (styleSet != null);

			StateInfo[] mergedStates2 = new StateInfo[mergedStateCount];

			for (int i = 0; i < mergedStateCount; i++)
			{
				mergedStates2[i] = new StateInfo(mergedAppearanceFlags[i], mergedAppearanceProperties[i]);
			}

			return new StyleInfo(mergedStates, mergedStates2, mergedProperties, mergedStyleProperties);
		}

		/// <overloads>
		/// DisableDesignerDefaultStyleSetName()
		/// </overloads>
		/// <summary>
		/// Called by controls when they are given a handle and have loaded.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void DisableDesignerDefaultStyleSetName()
		{
			StyleManager.DisableDesignerDefaultStyleSetName(null);
		}

		/// <summary>
		/// Called by controls when they are given a handle and have loaded.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void DisableDesignerDefaultStyleSetName(String styleLibraryName)
		{
			bool changed = false;

			lock (StyleManager.GlobalStyleLock)
			{
				StyleSetLibrary library = StyleManager.GetGlobalLibrary(styleLibraryName);

				// This must pair with an earlier EnableDesignerDefaultStyleSetName call. The
				// setter only asserts that the count is not negative, so an unpaired call would
				// leave the count negative.
				--library.UseDesignerDefaultStyleCount;

				// The library version is bumped on every call so threads copy the new count. Only
				// the drop to zero changes the effective default set, so only that drop raises
				// StyleChanged.
				++library.Version;
				changed = (library.UseDesignerDefaultStyleCount == 0);

				if (changed)
				{
					++StyleManager.globalStyleVersion;
				}
			}

			if (changed)
			{
				StyleManager.OnStyleChanged(styleLibraryName);
			}
		}

		/// <overloads>
		/// EnableDesignerDefaultStyleSetName()
		/// </overloads>
		/// <summary>
		/// Called by controls when they are set or unset (to null they lose they handle) a handle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void EnableDesignerDefaultStyleSetName()
		{
			StyleManager.EnableDesignerDefaultStyleSetName(null);
		}

		/// <summary>
		/// Called by controls when they are set or unset (to null they lose they handle) a handle.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void EnableDesignerDefaultStyleSetName(String styleLibraryName)
		{
			bool changed = false;

			lock (StyleManager.GlobalStyleLock)
			{
				StyleSetLibrary library = StyleManager.GetGlobalLibrary(styleLibraryName);

				// Only the change from 0 to 1 switches the designer default on, so only that
				// transition bumps the global version and raises the event.
				changed = (library.UseDesignerDefaultStyleCount == 0);

				if (changed)
				{
					++StyleManager.globalStyleVersion;
				}

				++library.UseDesignerDefaultStyleCount;
				++library.Version;
			}

			if (changed)
			{
				StyleManager.OnStyleChanged(styleLibraryName);
			}
		}

		///<overloads>
		/// FromName(String)
		///</overloads>
		/// <summary>
		/// Gets an instance of StyleManager that applies the specified style set, or the current default style set if styleName is set to null or empty. 
		/// </summary>
		/// <param name="styleName">The name of the style set to apply.</param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="note">
		/// As results are cached and StyleManager instances are stateless (except for storing their own particular style set and thread), the instance returned for the same values can be shared across controls.
		/// </p>
		/// </remarks>
		public static StyleManager FromName(String styleName)
		{
			return StyleManager.FromName(styleName, null);
		}

		/// <summary>
		/// Gets an instance of StyleManager that applies the specified style set, or the current default style set, from the specified style library. 
		/// </summary>
		/// <param name="styleName">The name of the style set to apply.</param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="note">
		/// As results are cached and StyleManager instances are stateless (except for storing their own particular style set and thread), the instance returned for the same values can be shared across controls.
		/// </p>
		/// </remarks>
		public static StyleManager FromName(String styleName, String styleLibraryName)
		{
			// Null and empty names both map to the private default key. This is how the manager
			// for "the current default set" is shared per thread and library.
			if (styleName == null || styleName.Length == 0)
			{
				styleName = StyleManager.DefaultStyleNameId;
			}

			// GetLibrary returns this thread's library copy, so a manager returned here is tied to
			// the calling thread's state.
			StyleSetLibrary library = StyleManager.GetLibrary(styleLibraryName);

			return library.GetStyleManager(styleName);
		}

		/// <summary>
		/// Gets an instane of Style Manager that reflects what the control is using.
		/// </summary>
		/// <param name="component">The component whose applied StyleManager is needed.</param>
		/// <returns></returns>
		public static StyleManager FromComponentRole(ComponentRole component)
		{
			string resolvedName = null;
			if (component != null)
			{
				// A disabled component always gets the disabled-style manager, whatever style set
				// it names.
				if (component.Enabled)
				{
					// Make sure our thread copy of style information is up to date
					SyncThreadStyleInfo();

					// Passing false means an unresolved name stays null. FromName then maps it to
					// the default key, so the choice of default is made later, when
					// VerifyStyleSetInfo runs.
					resolvedName = StyleManager.GetResolvedStyleSetName(component, false);
				}
				else
				{
					resolvedName = StyleManager.DisabledStyleNameId;
				}
			}

			return StyleManager.FromName(resolvedName, component != null ? component.StyleLibraryName : null);
		}

		/// <summary>
		/// Gets the registered value of a custom property for a given component
		/// </summary>
		/// <param name="componentRoleName">The name of the ComponentRole</param>
		/// <param name="propertyName">The name of the custom property to retrieve in <b>componentName</b></param>
		/// <returns></returns>
		public object GetComponentPropertyValue(String componentRoleName, String propertyName)
		{
			ComponentStyleCache cache = this.GetComponentStyleCache(componentRoleName);

			return cache.GetProperty(propertyName);
		}

		private static StyleSetLibrary GetGlobalLibrary(String styleLibraryName)
		{
			styleLibraryName = StyleManager.NormalizeLibrary(styleLibraryName);

			// Callers must hold GlobalStyleLock. The table is created lazily and changed here
			// without its own lock.
			if (StyleManager.globalStyleSetLibraries == null)
			{
				StyleManager.globalStyleSetLibraries = StyleUtilities.CreateHashtable<String, StyleSetLibrary>(2);
			}

			StyleSetLibrary library;
			if (!StyleManager.globalStyleSetLibraries.TryGetValue(styleLibraryName, out library))
			{
				library = new StyleSetLibrary(styleLibraryName);

				StyleManager.globalStyleSetLibraries.Add(styleLibraryName, library);
			}

			return library;
		}

		/// <summary>
		/// Gets the StyleSetLibrary that has the specified name from the current thread namespace (creating a thread copy if necessary).
		/// </summary>
		/// <param name="styleLibraryName"></param>
		/// <returns></returns>
		internal static StyleSetLibrary GetLibrary(String styleLibraryName)
		{
			// The thread copies are synchronized first, so a library that was just loaded globally
			// already exists in this thread's table.
			StyleManager.SyncThreadStyleInfo();

			styleLibraryName = StyleManager.NormalizeLibrary(styleLibraryName);

			StyleSetLibrary threadLibrary;
			// A thread library created here has version 0 and no LibraryInfo, so its managers
			// resolve to StyleSetInfo.Empty until a sync copies global state into it.
			if (!StyleManager.ThreadStyleSetLibraries.TryGetValue(styleLibraryName, out threadLibrary))
			{
				threadLibrary = new StyleSetLibrary(styleLibraryName);

				StyleManager.ThreadStyleSetLibraries.Add(styleLibraryName, threadLibrary);
			}

			return threadLibrary;
		}

		/// <summary>
		/// Gets the registered value of a custom property for a given shared object
		/// </summary>
		/// <param name="componentRole">The ComponentRole that the shared object is being used within</param>
		/// <param name="sharedObjectName">The name of the SharedObject that the property belongs to</param>
		/// <param name="propertyName">The name of the custom property to retrieve that belongs to the given shared object</param>
		/// <returns></returns>
		public object GetSharedObjectPropertyValue(ComponentRole componentRole, String sharedObjectName, String propertyName)
		{
			// componentRole is checked for null but takes no other part in the lookup.
			if (componentRole == null)
			{
				throw new ArgumentNullException("componentRole");
			}

			SharedObjectCache cache = this.GetSharedObjectCache(sharedObjectName);

			return cache.GetProperty(propertyName);
		}

		private ComponentStyleCache GetComponentStyleCache(String componentName)
		{
			this.VerifyStyleSetInfo();

			// Uses the same double-checked pattern as RoleTable. The final read is outside the
			// lock, so it relies on VerifyStyleSetInfo not clearing the table in between.
			if (!this.componentStyleTable.ContainsKey(componentName))
			{
				lock (this.InstanceStyleLock)
				{
					if (!this.componentStyleTable.ContainsKey(componentName))
					{
						this.CreateComponentStyleCache(componentName);
					}
				}
			}

			return this.componentStyleTable[componentName];
		}

		private static StyleSetInfo GetDefaultStyleSetInfo(String styleLibraryName)
		{
			StyleSetInfo styleSet = null;

			styleLibraryName = StyleManager.NormalizeLibrary(styleLibraryName);

			StyleSetLibrary library;
			if (StyleManager.threadStyleSetLibraries != null && StyleManager.threadStyleSetLibraries.TryGetValue(styleLibraryName, out library))
			{
				styleSet = GetDefaultStyleSetInfo(library);
			}

			return styleSet;
		}

		private static StyleSetInfo GetDefaultStyleSetInfo(StyleSetLibrary styleLibraryName)
		{
			StyleSetInfo styleSet = null;

			if (styleLibraryName != null && styleLibraryName.LibraryInfo != null)
			{
				// Precedence: the designer default while the enable count is above 0 and the set
				// exists, then the library's default set, then the first style set, then null.
				if (styleSet == null && styleLibraryName.UseDesignerDefaultStyleSetName && styleLibraryName.DesignerDefaultStyleSetName != null && styleLibraryName.LibraryInfo.HasStyleSet(styleLibraryName.DesignerDefaultStyleSetName))
				{
					styleSet = styleLibraryName.LibraryInfo.GetStyleSet(styleLibraryName.DesignerDefaultStyleSetName);
				}

				if (styleSet == null && styleLibraryName.LibraryInfo.HasStyleSet(styleLibraryName.DefaultStyleSetName))
				{
					styleSet = styleLibraryName.LibraryInfo.GetStyleSet(styleLibraryName.DefaultStyleSetName);
				}

				if (styleSet == null && styleLibraryName.LibraryInfo.StyleSetCount > 0)
				{
					styleSet = styleLibraryName.LibraryInfo.GetStyleSet(0);
				}
			}

			return styleSet;
		}

		private SharedObjectCache GetSharedObjectCache(String sharedObjectName)
		{
			this.VerifyStyleSetInfo();

			// A null name skips creation, so the indexer read that follows receives a null key.
			if (sharedObjectName != null && !this.sharedObjectTable.ContainsKey(sharedObjectName))
			{
				lock (this.InstanceStyleLock)
				{
					if (!this.sharedObjectTable.ContainsKey(sharedObjectName))
					{
						this.CreateSharedObjectCache(sharedObjectName);
					}
				}
			}

			return this.sharedObjectTable[sharedObjectName];
		}

		internal static Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetComponentProperties(String componentRoleName)
		{
			// The registration tables only hold types from assemblies processed so far, so pending
			// assemblies are processed before the lookup.
			ProcessLoadedAssemblies();

			// The static fields are typed Object so Interlocked.Exchange can swap them by
			// reference, which is why each read casts the value back.
			StyleUtilities.StyleHashtable<String, Infragistics.Win.AppStyling.Definitions.AppStyleProperty[]> props = (StyleUtilities.StyleHashtable<String, Infragistics.Win.AppStyling.Definitions.AppStyleProperty[]>)StyleManager.registeredComponentProps;
			Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] array;

			props.TryGetValue(componentRoleName, out array);

			return array;
		}

		private static String GetParentRole(String role)
		{
			// A root role, or a name that is not registered, has no entry, and the null result
			// ends the parent walks in the callers.
			ProcessLoadedAssemblies();

            // Return the parent name if the role hierarchy contains this role.
            String parent;

            ((StyleUtilities.StyleHashtable<String, String>)StyleManager.roleHierarchy).TryGetValue( role, out parent );

            return parent;
        
		}

		public UIRole GetRole(ComponentRole componentRole, String roleName)
		{
			if (componentRole == null)
			{
				throw new ArgumentNullException("componentRole");
			}

			if (roleName == null)
			{
				throw new ArgumentNullException("roleName");
			}

			UIRole role;

			// Before any style library has been loaded or used, an empty style set sends every
			// role to the shared empty role. Once styling is in use, only a disabled manager does
			// that.
			if (!StyleManager.styleInfoUsed)
			{
				StyleSetInfo styleSetInfo = this.StyleSetInfo;
				if (styleSetInfo != null && styleSetInfo.IsEmpty)
				{
					roleName = String.Empty;
				}
			}
			else if (this.isStylingDisabled)
			{
				roleName = String.Empty;
			}

			if (!this.RoleTable.TryGetValue(roleName, out role))
			{
				lock (this.InstanceStyleLock)
				{
					// The key and role are written together under the lock, so two threads asking
					// for the same name share one UIRole.
					if (!this.RoleTable.TryGetValue(roleName, out role))
					{
						this.RoleTable[roleName] = role = new UIRole(roleName, this);
					}
				}
			}

			return role;
		}

		/// <summary>
		/// Returns a schema that can be used to validate an XML of StyleSetInfo objects.
		/// </summary>
		public static XmlSchema GetSchema(bool includeEnumValues)
		{
			Type type = typeof(StyleManager);

			// Returns null if the embedded schema resource is missing.
			Stream stream = type.Module.Assembly.GetManifestResourceStream(type, "StyleSchema.xml");
			Stream newStream = null;

			if (stream == null)
			{
				return null;
			}

			try
			{
				Stream toUse;

				if (includeEnumValues)
				{
					Dictionary<string, Type> typeTable = StyleManager.CreateEnumReplacementTable();
					XmlDocument doc = new XmlDocument();
					doc.PreserveWhitespace = true;

					doc.Load(stream);

					// The list comes from the document before any changes. Only the old
					// restriction node is replaced, so later entries in the list stay valid.
					XmlNodeList list = doc.GetElementsByTagName("xsd:restriction");

					for (int i = 0; i < list.Count; i++)
					{
						XmlNode restrictionNode = list[i].ParentNode;
						XmlNode oldRestriction = list[i];
						XmlAttribute nameAttribute = restrictionNode.Attributes != null ? restrictionNode.Attributes["name"] : null;

						// Only named xsd:simpleType restrictions whose name is in the replacement
						// table are rewritten. All other restrictions are kept as they are.
						if (restrictionNode.LocalName == "simpleType" && nameAttribute != null && typeTable.ContainsKey(nameAttribute.Value))
						{
							// Get the enum type
							Type typeToShow = typeTable[nameAttribute.Value];

							// Get the array of enum names
							String[] theEnumNames;

							if (typeof(Enum).IsAssignableFrom(typeToShow))
							{
								theEnumNames = Enum.GetNames(typeToShow);
							}
							else if (typeToShow == typeof(System.Windows.Forms.Cursors))
							{
								List<String> cursorNames = new List<string>();
								// Look at the static properties of the Cursors class without
								// creating instances of Cursor objects.
								PropertyInfo[] cursorProps = typeof(System.Windows.Forms.Cursors).GetProperties(
									BindingFlags.Static |
									BindingFlags.Public);

                                foreach (PropertyInfo prop in cursorProps)
								{
									if (prop.PropertyType == typeof(System.Windows.Forms.Cursor))
                                        cursorNames.Add(prop.Name);
								}

								theEnumNames = cursorNames.ToArray();
							}
							else
							{
								theEnumNames = null;
							}

							if (theEnumNames != null)
							{
								XmlElement restriction = doc.CreateElement("xsd", "restriction", XmlSchema.Namespace);
								XmlAttribute restrictionBase = doc.CreateAttribute("base");
								restrictionBase.Value = "xsd:string";
								restriction.Attributes.Append(restrictionBase);
								XmlWhitespace whitespace = null;
								if (oldRestriction.PreviousSibling is XmlWhitespace)
								{
									// The new restriction's whitespace is copied from the old one
									// and indented by one extra tab, so the saved schema stays
									// readable. If the old node has no whitespace next to it, a
									// plain newline is used.
									whitespace = oldRestriction.PreviousSibling.CloneNode(false) as XmlWhitespace;
									whitespace.Value += "\t";
								}
								else
								{
									whitespace = doc.CreateWhitespace(Environment.NewLine);
								}

								foreach (String enumName in theEnumNames)
								{
									XmlElement enumerator = doc.CreateElement("xsd", "enumeration", XmlSchema.Namespace);
									XmlAttribute enumValue = doc.CreateAttribute("value");
									enumValue.Value = enumName;

									enumerator.Attributes.Append(enumValue);
									restriction.AppendChild(whitespace.Clone());
									restriction.AppendChild(enumerator);
								}

								if (oldRestriction.NextSibling is XmlWhitespace)
								{
									whitespace = oldRestriction.NextSibling.CloneNode(false) as XmlWhitespace;
									whitespace.Value += "\t";
								}
								else
								{
									whitespace = doc.CreateWhitespace(Environment.NewLine);
								}

								restriction.AppendChild(whitespace);

								restrictionNode.ReplaceChild(restriction, oldRestriction);
							}
						}
					}

					// The edited document is written to memory and read back, because
					// XmlSchema.Read takes a stream and not an XmlDocument.
					newStream = new MemoryStream();
					doc.Save(newStream);
					newStream.Position = 0;
					toUse = newStream;
				}
				else
				{
					toUse = stream;
				}

				return XmlSchema.Read(toUse, null);
			}
			finally
			{
				// Both streams are closed even if parsing throws. The resource stream is closed
				// even when it was never read.
				if (newStream != null)
					newStream.Close();

				stream.Close();
			}
		}


		internal static Infragistics.Win.AppStyling.Definitions.AppStyleProperty[] GetSharedObjectProperties(String sharedObjectName)
		{
			ProcessLoadedAssemblies();

			StyleUtilities.StyleHashtable<Object, Object> props = (StyleUtilities.StyleHashtable<Object, Object>)StyleManager.registeredSharedObjProps;
			Object value;

			props.TryGetValue(sharedObjectName, out value);

			return (Infragistics.Win.AppStyling.Definitions.AppStyleProperty[])value;
		}

		internal static String GetResolvedStyleSetName(ComponentRole component, bool includeDefaultStyleSetName)
		{
			String styleSetName = null;

			// Make sure our thread copy of style information is up to date
			StyleManager.SyncThreadStyleInfo();

			if (StyleManager.threadStyleSetLibraries != null)
			{
				String libraryName = component.StyleLibraryName;

				libraryName = StyleManager.NormalizeLibrary(libraryName);

				StyleSetLibrary library;
				if (StyleManager.threadStyleSetLibraries.TryGetValue(libraryName, out library))
				{
					if (library.LibraryInfo != null)
					{
						if (library.LibraryInfo.HasStyleSet(component.StyleSetName))
						{
							styleSetName = component.StyleSetName;
						}
						else
						{
							styleSetName = library.LibraryInfo.GetTargetStyleSet(component.Name);
						}
					}

					// Non-short-circuit &: both sides are always evaluated. The default set is
					// filled in only when the caller asks for it.
					if (styleSetName == null & includeDefaultStyleSetName)
					{
						StyleSetInfo styleSetInfo = StyleManager.GetDefaultStyleSetInfo(library);

						styleSetName = styleSetInfo != null ? styleSetInfo.Name : null;
					}
				}
			}

			return styleSetName;
		}


		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Whoever calls this method would have had to previously link demand to have gotten past the static constructor.")]
		private static void HookAssemblyLoad()
		{
			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(StyleManager.OnAssemblyLoaded);
		}

		internal static bool IsPropertySupported(String roleName, Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties property)
		{
			ProcessLoadedAssemblies();
			StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties> table = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties>)
				StyleManager.supportedRoleProps;

			Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties styleProps;

			if (!table.TryGetValue(roleName, out styleProps))
			{
				styleProps = Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties.None;
			}

			// A missing role means None, so only a zero flag counts as supported. Every requested
			// bit must be present.
			return (property == (property & styleProps));
		}

		internal static bool IsPropertySupported(String componentName, Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties property)
		{
			ProcessLoadedAssemblies();
			StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties> table = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties>)
				StyleManager.supportedComponentProps;

			Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties styleProps;

			if (!table.TryGetValue(componentName, out styleProps))
			{
				styleProps = Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties.None;
			}

			return (property == (property & styleProps));
		}

		/// <summary>
		/// Loads a style set library from a file.
		/// </summary>
		/// <param name="fileName">The file from which the style information is loaded</param>
		/// <remarks>
		/// <p class="body">This method loads an entire StyleLibraryInfo from file and replaces the existing StyleLibraryInfo. This will create a new thread-safe copy of the library and will signal all controls to update themselves during their next paint sequence using the new style information.</p>
		/// <p class="body">This method doesn't check to mark controls as dirty. Controls will have to repaint themselves.</p> 
		/// </remarks>
		public static void Load(String fileName)
		{
			StyleManager.Load(fileName, false);
		}

		/// <overloads>
		/// Load(String) loads styles from a file.
		/// </overloads>
		/// <summary>
		/// Loads style information from an XML file and optionally validates the styles using the schema
		/// </summary>
		/// <param name="fileName">The file from which the style information is loaded</param>
		/// <param name="validate">Whether or not to validate the XML file with the schema returned from StyleManager.GetSchema</param>
		/// <remarks>
		/// <p class="body">This method loads an entire StyleLibraryInfo from file and replaces the existing StyleLibraryInfo. This will create a new thread-safe copy of the library and will signal all controls to update themselves during their next paint sequence using the new style information.</p>
		/// <p class="body">If validate is set to true, the styles in the file will be validated using the schema returned by StyleManager.GetSchema().</p>
		/// <p class="body">This method doesn't check to mark controls as dirty. Controls will have to repaint themselves.</p> 
		/// </remarks>
		public static void Load(String fileName, bool validate)
		{
			StyleManager.Load(fileName, validate, null);
		}
		/// <summary>
		/// Loads style information from an XML file and optionally validates the styles using the schema
		/// </summary>
		/// <param name="fileName">The file from which the style information is loaded</param>
		/// <param name="validate">Whether or not to validate the XML file with the schema returned from StyleManager.GetSchema</param>
		/// <param name="styleLibraryName">Specifies the namespace of the style library to be loaded.</param>
		/// <remarks>
		/// <p class="body">This method loads an entire StyleLibraryInfo from file and replaces the existing StyleLibraryInfo. This will create a new thread-safe copy of the library and will signal all controls to update themselves during their next paint sequence using the new style information.</p>
		/// <p class="body">If validate is set to true, the styles in the file will be validated using the schema returned by StyleManager.GetSchema().</p>
		/// <p class="body">This method doesn't check to mark controls as dirty. Controls will have to repaint themselves.</p> 
		/// </remarks>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "stream is disposed.")]
		public static void Load(String fileName, bool validate, String styleLibraryName)
		{
			// The file stream is closed after parsing. The loaded library keeps no reference to
			// the file.
			using (Stream stream = File.OpenRead(fileName))
			{
				StyleManager.Load(stream, validate, styleLibraryName);
			}
		}

		/// <summary>
		/// Loads style information from the next XmlElement on the provided stream.
		/// </summary>
		/// <param name="stream">An input stream that is positioned at the start of the XmlElement that contains the XML for the StyleLibraryInfo class.</param>
		/// <remarks>
		/// <p class="body">This method loads an entire StyleLibraryInfo from file and replaces the existing StyleLibraryInfo. This will create a new thread-safe copy of the library and will signal all controls to update themselves during their next paint sequence using the new style information.</p>
		/// <p class="body">This method doesn't validate the styles and doesn't check to mark controls as dirty. Controls will have to repaint themselves.</p> 
		/// </remarks>
		public static void Load(Stream stream)
		{
			StyleManager.Load(stream, false);
		}

		/// <summary>
		/// Loads style information from the next XmlElement on the provided stream and optionally validates the styles using the schema
		/// </summary>
		/// <param name="stream">An input stream that is positioned at the start of the XmlElement that contains the XML for the StyleLibraryInfo class.</param>
		/// <param name="validate">Whether or not to validate the XML file with the schema returned from StyleManager.GetSchema</param>
		/// <remarks>
		/// <p class="body">This method loads an entire StyleLibraryInfo from file and replaces the existing StyleLibraryInfo. This will create a new thread-safe copy of the library and will signal all controls to update themselves during their next paint sequence using the new style information.</p>
		/// <p class="body">If validate is set to true, the styles in the file will be validated using the schema returned by StyleManager.GetSchema().</p>
		/// <p class="body">This method doesn't check to mark controls as dirty. Controls will have to repaint themselves.</p> 
		/// </remarks>
		public static void Load(Stream stream, bool validate)
		{
			Load(stream, validate, null);
		}
		/// <summary>
		/// Loads style information from the next XmlElement on the provided stream and optionally validates the styles using the schema
		/// </summary>
		/// <param name="validate">Whether or not to validate the XML file with the schema returned from StyleManager.GetSchema</param>
		/// <param name="stream">An input stream that is positioned at the start of the XmlElement that contains the XML for the StyleLibraryInfo class.</param>
		/// <param name="styleLibraryName">Specifies the namespace of the style library to be loaded.</param>
		/// <remarks>
		/// <p class="body">This method loads an entire StyleLibraryInfo from file and replaces the existing StyleLibraryInfo. This will create a new thread-safe copy of the library and will signal all controls to update themselves during their next paint sequence using the new style information.</p>
		/// <p class="body">If validate is set to true, the styles in the file will be validated using the schema returned by StyleManager.GetSchema().</p>
		/// <p class="body">This method doesn't check to mark controls as dirty. Controls will have to repaint themselves.</p> 
		/// </remarks>
		public static void Load(Stream stream, bool validate, String styleLibraryName)
		{
			// Validation happens while the library is being built. Whatever StyleLibraryInfo does
			// with schema failures happens before the global state is touched.
			StyleLoadOption loadOption = validate
				? StyleLoadOption.ValidateAndDiscard
				: StyleLoadOption.None;

			StyleLibraryInfo newStyleLibrary = new StyleLibraryInfo(stream, loadOption);

			// Cached objects are cleared before the new library is published.
			newStyleLibrary.ClearCachedObjects();

			StyleManager.LoadHelper(newStyleLibrary, styleLibraryName);
		}

		internal static void LoadHelper(StyleLibraryInfo newStyleLibrary, String styleLibraryName)
		{
			bool raiseLibraryChanged = false;
			bool officeColorsChanged = false;
			bool loadedOffice2010Colors = false;
			bool loadedOffice2013Colors = false;

			styleLibraryName = StyleManager.NormalizeLibrary(styleLibraryName);

			// Lock everybody else down while we make what we hope is a fast copy
			lock (StyleManager.GlobalStyleLock)
			{
				StyleLibraryInfo oldLibrary = null;

				StyleSetLibrary setLibrary = null;
				if (StyleManager.globalStyleSetLibraries != null && StyleManager.globalStyleSetLibraries.TryGetValue(styleLibraryName, out setLibrary))
				{
					oldLibrary = setLibrary.LibraryInfo;
				}

				// Only continue if we are really loading a *new* StyleLibraryInfo object
				if (!Object.ReferenceEquals(newStyleLibrary, oldLibrary))
				{
					raiseLibraryChanged = true;

					if (newStyleLibrary != null)
					{
						// A null library (Reset) leaves styleInfoUsed unchanged, so GetRole keeps
						// its after-first-load behavior.
						StyleManager.styleInfoUsed = true;
					}					
					// Mark the new StyleManager as greater than the existing environment
					StyleManager.globalStyleVersion++;
					
					if (setLibrary == null)
					{
						setLibrary = StyleManager.GetGlobalLibrary(styleLibraryName);

						Debug.Assert(setLibrary.LibraryInfo == null);
					}					

					StyleLibraryInfo disposableLibraryInfo = oldLibrary;
					// The old info is replaced before it is disposed. No global library still
					// refers to it, and each thread keeps its own clone.
					setLibrary.LibraryInfo = newStyleLibrary;
					setLibrary.Version++;

					setLibrary.DefaultStyleSetName = newStyleLibrary != null ? newStyleLibrary.DefaultStyleSet : null;

					// Only the default library sets the Office colour schemes. A null library
					// resets each scheme to enum value 0 and each blend colour to Color.Empty.
					if (styleLibraryName == StyleManager.DefaultLibraryId)
					{
						StyleManager.office2007ColorScheme = (Office2007ColorScheme)(newStyleLibrary != null ? (int)newStyleLibrary.Office2007ColorScheme : 0);
						StyleManager.office2007CustomBlendColor = (newStyleLibrary != null ? newStyleLibrary.Office2007CustomBlendColor : Color.Empty);
						// The static fields are written directly, not through the property
						// setters, so the refresh runs without raising events while the lock is
						// held. The color-scheme events are raised below, after the lock is
						// released.
						officeColorsChanged = Office2007ColorTable.UpdateResolvedValues(false, false);

						StyleManager.office2010ColorScheme = (Office2010ColorScheme)(newStyleLibrary != null ? (int)newStyleLibrary.Office2010ColorScheme : 0);
                        StyleManager.office2010CustomBlendColor = (newStyleLibrary != null ? newStyleLibrary.Office2010CustomBlendColor : Color.Empty);
						loadedOffice2010Colors = Office2010ColorTable.UpdateResolvedValues(false, false);
						
						StyleManager.office2013ColorScheme = (Office2013ColorScheme)(newStyleLibrary != null ? (int)newStyleLibrary.Office2013ColorScheme : 0);
						StyleManager.office2013CustomBlendColor = (newStyleLibrary != null ? newStyleLibrary.Office2013CustomBlendColor : Color.Empty);
						StyleManager.office2013Theme = (Office2013Theme)(newStyleLibrary != null ? (int)newStyleLibrary.Office2013Theme : 0);
						loadedOffice2013Colors = Office2013ColorTable.UpdateResolvedValues(false, false);
					}

					if (disposableLibraryInfo != null)
					{
						disposableLibraryInfo.Dispose();
					}
				}
			}

			if (raiseLibraryChanged)
			{
				StyleManager.OnStyleChanged(styleLibraryName);
			}

			// Each Office colour table event is raised only when its resolved values actually
			// changed.
			if (officeColorsChanged)
			{
				Office2007ColorTable.RaiseColorSchemeChanged();
			}

			if (loadedOffice2010Colors)
			{
				Office2010ColorTable.RaiseColorSchemeChanged();
			}

			if (loadedOffice2013Colors)
			{
				Office2013ColorTable.RaiseColorSchemeChanged();
			}
		}

		private static String NormalizeLibrary(String styleLibraryName)
		{
			if (styleLibraryName == null || styleLibraryName.Length == 0)
			{
				styleLibraryName = StyleManager.DefaultLibraryId;
			}
			return styleLibraryName;
		}

		internal static void NotifyThemeChanged()
		{
			lock (StyleManager.GlobalStyleLock)
			{
				++StyleManager.globalStyleVersion;
			}

			// A theme change bumps only the global version, not any library version. Threads
			// resync their version number but copy no library data, and existing managers rebuild
			// their caches.
			StyleManager.OnStyleChanged(new StyleChangedEventArgs(null));
		}

		internal static void NotifyStyleInfoUsed()
		{
			// Uses double-checked locking, so the version bump and the event happen at most once
			// per process.
			if (!StyleManager.styleInfoUsed)
			{
				bool updatedStyle = false;

				lock (StyleManager.GlobalStyleLock)
				{
					// Test again, inside the lock, 
					if (!StyleManager.styleInfoUsed)
					{
						// Set it to true
						StyleManager.styleInfoUsed = true;

						// Increase the version
						Infragistics.Win.AppStyling.StyleManager.globalStyleVersion++;
						updatedStyle = true;
					}
				}

				if (updatedStyle)
				{
					StyleManager.OnStyleChanged(new StyleChangedEventArgs(null));
				}
			}
		}

		private static void OnAssemblyLoaded(System.Object sender, System.AssemblyLoadEventArgs e)
		{
			OnAssemblyLoaded(e.LoadedAssembly);
		}

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands", Justification = "Whoever calls this method would have had to previously link demand to have gotten past the static constructor.")]
		private static void OnAssemblyLoaded(System.Reflection.Assembly loadedAssembly)
		{
			// Only queues the assembly. The work is deferred to ProcessLoadedAssemblies, so the
			// AssemblyLoad callback stays short and takes no other locks.
			Monitor.Enter(StyleManager.AssemblyLoadSyncObject);

			try
			{
				StyleManager.assemblyList.Add(loadedAssembly);
				StyleManager.loadedAssemblyVersion++;
			}
			finally
			{
				Monitor.Exit(StyleManager.AssemblyLoadSyncObject);
			}
		}

		private static void ProcessLoadedAssemblies()
		{
			// If we haven't processed the latest list of assemblies,
			// lock and do so...
			if (StyleManager.lastProcessedAssemblyVersion != StyleManager.loadedAssemblyVersion)
			{
				Monitor.Enter(StyleManager.ProcessLoadedLock);

				try
				{
					// only do the work if it is still needed once we
					// have the lock
					if (StyleManager.lastProcessedAssemblyVersion != StyleManager.loadedAssemblyVersion)
					{
						StyleManager.ProcessLoadedAssembliesImpl();
					}
				}
				finally
				{
					Monitor.Exit(StyleManager.ProcessLoadedLock);
				}
			}
		}

		private static void ProcessLoadedAssembliesImpl()
		{
			Assembly[] localAssemblies;
			int localVersion = 0;

			// Prime the local vars
			try
			{
				Monitor.Enter(StyleManager.AssemblyLoadSyncObject);

				localAssemblies = new Assembly[StyleManager.assemblyList.Count];

				StyleManager.assemblyList.CopyTo(localAssemblies);
				// The queue is drained under its own lock, and the version is captured at the same
				// moment. An assembly that arrives afterwards raises loadedAssemblyVersion above
				// localVersion, so it is processed later.
				StyleManager.assemblyList.Clear();

				localVersion = StyleManager.loadedAssemblyVersion;
			}
			finally
			{
				Monitor.Exit(StyleManager.AssemblyLoadSyncObject);
			}

			List<Type> readOnlyStyleInfoTypes = new List<Type>();

			for (int i=0;i<localAssemblies.Length;i++)
			{
				Debug.Assert(localAssemblies[i] != null, "Oops.  We tried to get a handle to a null assembly - BAD!");

				StyleUtilities.GetAssemblyInfoTypes(readOnlyStyleInfoTypes, localAssemblies[i]);
			}

			if (readOnlyStyleInfoTypes.Count > 0)
			{
				Type[] infoTypes = readOnlyStyleInfoTypes.ToArray();
				Infragistics.Win.AppStyling.Definitions.AssemblyStyleInfo[] styleInfos = StyleUtilities.CreateAssemblyStyleInfos(infoTypes);

				// Note here that we always clone so that there are no direct-threading / modal-transition type errors.
				// Role hierarchy.
				StyleUtilities.StyleHashtable<string, string> reqHierarchy = (StyleUtilities.StyleHashtable<string, string>)StyleManager.roleHierarchy;

				// Clone the Props table (emulating a copy-on-write scheme) and update.
				StyleUtilities.StyleHashtable<string, string> newReqHierarchy = (StyleUtilities.StyleHashtable<string, string>)reqHierarchy.Clone();
				StyleUtilities.UpdateRoleHierarchy(newReqHierarchy, styleInfos);

				// And then switch it with the existing table - we're done.
				System.Threading.Interlocked.Exchange(ref StyleManager.roleHierarchy, newReqHierarchy);


				// Supported components
				StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties> requiredSupportedProps = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties>)StyleManager.supportedComponentProps;

				// Clone the Props table (emulating a copy-on-write scheme) and update.
				StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties> newSupportedProps = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties>)requiredSupportedProps.Clone();
				StyleUtilities.UpdateSupportedCompProps(newSupportedProps, styleInfos);

				// And then switch it with the existing table - we're done.
				System.Threading.Interlocked.Exchange(ref StyleManager.supportedComponentProps, newSupportedProps);


				// Supported roles
				StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties> requiredSupportedRoleProps = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties>)StyleManager.supportedRoleProps;

				// Clone the Props table (emulating a copy-on-write scheme) and update.
				StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties> newSupportedRoleProps = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.SupportedRoleProperties>)requiredSupportedRoleProps.Clone();
				StyleUtilities.UpdateSupportedRoleProps(newSupportedRoleProps, styleInfos);

				// And then switch it with the existing table - we're done.
				System.Threading.Interlocked.Exchange(ref StyleManager.supportedRoleProps, newSupportedRoleProps);


				// Custom style properties.
				StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.AppStyleProperty[]> requiredProps = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.AppStyleProperty[]>)StyleManager.registeredComponentProps;

				// Clone the Props table (emulating a copy-on-write scheme) and update.
				StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.AppStyleProperty[]> newProps = (StyleUtilities.StyleHashtable<string, Infragistics.Win.AppStyling.Definitions.AppStyleProperty[]>)requiredProps.Clone();
				StyleUtilities.UpdateCustomPropertyTable(newProps, styleInfos);

				// And then switch it with the existing table - we're done.
				System.Threading.Interlocked.Exchange(ref StyleManager.registeredComponentProps, newProps);


				// Shared object custom style properties.
				StyleUtilities.StyleHashtable<object, object> requiredSharedObjProps = (StyleUtilities.StyleHashtable<object, object>)StyleManager.registeredSharedObjProps;

				// Clone the Props table (emulating a copy-on-write scheme) and update.
				StyleUtilities.StyleHashtable<object, object> newSharedObjProps = (StyleUtilities.StyleHashtable<object, object>)requiredSharedObjProps.Clone();
				StyleUtilities.UpdateSharedCustomPropertyTable(newSharedObjProps, styleInfos);

				// And then switch it with the existing table - we're done.
				System.Threading.Interlocked.Exchange(ref StyleManager.registeredSharedObjProps, newSharedObjProps);


				// Only mark as processed if we *really* did the work.
				StyleManager.lastProcessedAssemblyVersion = localVersion;

				// Raise the event, finally.
				AssemblyStyleInfoLoadedEventArgs eventArgs = new AssemblyStyleInfoLoadedEventArgs(styleInfos);
				StyleManager.OnAssemblyStyleInfoLoaded(eventArgs);

				// There may be new assemblies that will have been "reported" by
				// callbacks subscribed to the style info event, so try to recurse.
				StyleManager.ProcessLoadedAssemblies();
			}
			else
			{
				StyleManager.lastProcessedAssemblyVersion = localVersion;
			}
		}

		/// <summary>
		/// Resets the current Style Libraryt to an empty state, making all the controls reflect the default style library.
		/// </summary>
		public static void Reset()
		{
			StyleManager.LoadHelper(null, null);
		}

		/// <summary>
		/// Resets the current Style Library to an empty state, making all the controls reflect the default style library.
		/// </summary>
		public static void Reset(String styleSetName)
		{
			// The argument is used as a library name, not a style set name. Passing null clears
			// the default library.
			StyleManager.LoadHelper(null, styleSetName);
		}

		/// <summary>
		/// Sets the name of the designer default style set to apply.
		/// </summary>
		/// <param name="defaultStyleSet">The style set name to apply for call to FromName(string) where the styleSetName is set to String.Empty.</param>
		/// <param name="invokeStyleChange"></param>
		/// <remarks>
		/// <p class="note">This is used by control designers to set a value from the StyleLibraryDesigner.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void SetDesignerDefaultStyleSetName(string defaultStyleSet, bool invokeStyleChange)
		{
			StyleManager.SetDesignerDefaultStyleSetName(defaultStyleSet, invokeStyleChange, null);
		}

        /// <summary>
        /// Sets the name of the designer default style set to apply.
        /// </summary>
        /// <param name="defaultStyleSet">The style set name to apply for call to FromName(string) where the styleSetName is set to String.Empty.</param>
        /// <param name="invokeStyleChange"></param>
        /// <remarks>
        /// <p class="note">This is used by control designers to set a value from the StyleLibraryDesigner.</p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public static void SetDesignerDefaultStyleSetName(string defaultStyleSet, bool invokeStyleChange, String styleLibraryName)
		{
			bool changed = false;

			lock (StyleManager.GlobalStyleLock)
			{
				styleLibraryName = StyleManager.NormalizeLibrary(styleLibraryName);

				StyleSetLibrary library = StyleManager.GetGlobalLibrary(styleLibraryName);
				
				if (!StyleUtilities.AreEqual(defaultStyleSet, library.DesignerDefaultStyleSetName))
				{
					StyleSetInfo oldStyleSet = StyleManager.GetDefaultStyleSetInfo(library);
					library.DesignerDefaultStyleSetName = defaultStyleSet;

					StyleSetInfo newStyleSet = StyleManager.GetDefaultStyleSetInfo(library);
					// The version is bumped only when the effective default set actually changes.
					// With invokeStyleChange false, the new name is stored but threads do not copy
					// it until another change bumps the library version.
					if (invokeStyleChange && !Object.ReferenceEquals(oldStyleSet, newStyleSet))
					{
						++StyleManager.globalStyleVersion;
						++library.Version;
						changed = true;
					}
				}
			}

			if (changed)
			{
				StyleManager.OnStyleChanged(styleLibraryName);
			}
		}

		private static void SyncThreadStyleInfo()
		{
			if (StyleManager.HasApplicationStyleChanged)
			{
				StyleManager.SyncThreadStyleInfoImpl();
			}
		}

		private static void SyncThreadStyleInfoImpl()
		{
			lock (StyleManager.GlobalStyleLock)
			{
				// Checked again under the lock because another thread may have synchronized since
				// the check outside the lock.
				if (StyleManager.HasApplicationStyleChanged)
				{
					StyleUtilities.StyleHashtable<String, StyleSetLibrary> libraries = StyleManager.globalStyleSetLibraries;

					if (libraries != null)
					{
						StyleUtilities.StyleHashtable<String, StyleSetLibrary> localLibraries = StyleManager.ThreadStyleSetLibraries;
						foreach (KeyValuePair<String, StyleSetLibrary> item in libraries)
						{
							StyleSetLibrary globalLibrary = item.Value;
							StyleSetLibrary threadLibrary;
							if (!localLibraries.TryGetValue(item.Key, out threadLibrary))
							{
								threadLibrary = new StyleSetLibrary(globalLibrary.Name);
								localLibraries.Add(item.Key, threadLibrary);
							}

							// Libraries whose version is unchanged keep their existing thread
							// clone, so unchanged libraries are not cloned again.
							if (threadLibrary.Version != globalLibrary.Version)
							{
								threadLibrary.DefaultStyleSetName = globalLibrary.DefaultStyleSetName;
								threadLibrary.DesignerDefaultStyleSetName = globalLibrary.DesignerDefaultStyleSetName;
								threadLibrary.UseDesignerDefaultStyleCount = globalLibrary.UseDesignerDefaultStyleCount;
								threadLibrary.Version = globalLibrary.Version;

								StyleLibraryInfo oldLibraryInfo = threadLibrary.LibraryInfo;
								if (globalLibrary.LibraryInfo != null)
								{
									// Each thread gets its own deep clone, so a library object is
									// only ever used by one thread. The replaced clone is disposed
									// right away, and only this thread used it.
									threadLibrary.LibraryInfo = globalLibrary.LibraryInfo.Clone();
								}
								else
								{
									threadLibrary.LibraryInfo = null;
								}

								if (oldLibraryInfo != null)
								{
									oldLibraryInfo.Dispose();
								}
							}
						}
					}

					// Latch onto the new, global version
					StyleManager.threadStyleVersion = StyleManager.globalStyleVersion;
				}
			}
		}

		private void VerifyStyleSetInfo()
		{
			// Make sure our thread copy of style information is up to date
			StyleManager.SyncThreadStyleInfo();

			// Make sure our local StyleManager copy is up to date
			if (this.styleSet == null || this.styleVersion != StyleManager.threadStyleVersion)
			{
				this.styleVersion = StyleManager.threadStyleVersion;
				this.componentStyleTable.Clear();
				this.sharedObjectTable.Clear();

				// The role table is cleared only if it contains the empty role. Roles with a name
				// are kept because UIRole objects may be held by controls.
				if (this.roleTable != null && this.roleTable.ContainsKey(String.Empty))
				{
					this.roleTable.Clear();
				}

				if (this.owningLibrary != null && this.owningLibrary.LibraryInfo != null && !this.isStylingDisabled)
				{
					StyleSetInfo newStyleSet = null;

					// An unknown style set name, including the private default key, falls back to
					// the library's default resolution.
					if (this.owningLibrary.LibraryInfo.HasStyleSet(styleName))
					{
						newStyleSet = this.owningLibrary.LibraryInfo.GetStyleSet(styleName);
					}

					if (newStyleSet == null)
					{
						newStyleSet = StyleManager.GetDefaultStyleSetInfo(this.owningLibrary);
					}

					this.styleSet = newStyleSet;
				}
				else
				{
					this.styleSet = null;
				}

				// styleSet is never left null. StyleSetInfo.Empty stands for "no styling", and
				// CreateComponentStyleCache tests for it by reference.
				if (this.styleSet == null)
				{
					this.styleSet = StyleSetInfo.Empty;
				}
			}
		}

		/// <summary>
		/// VerifyStyleInformationRegistered is used to ensure that the style-related information
		/// of the assembly that defines the specified type is registered.
		/// </summary>
		/// <param name="type"></param>
		/// <remarks>
		/// <p class="body">When the assembly load event of the application domain could not be hooked,
		/// controls call this method so that the style-related information of their assembly is
		/// picked up the first time it is needed.</p>
		/// <p class="body">This method is a no-op when the assembly load event was hooked.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public static void VerifyStyleInformationRegistered(System.Type type)
		{
			if (null != type)
			{
				if (!StyleManager.hookedAssemblyLoad)
				{
					Assembly assembly = type.Assembly;

					// This does nothing when the hook is in place, and each assembly is queued
					// only once. The dictionary has no lock, so this relies on callers reaching it
					// from a single thread.
					if (!StyleManager.reviewedAssemblies.ContainsKey(assembly))
					{
						StyleManager.reviewedAssemblies.Add(assembly, null);
						StyleManager.OnAssemblyLoaded(assembly);
						return;
					}
				}
			}
		}

		/// <summary>
		/// Event that gets raised when the application style information has been changed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is raised when a style library is loaded or reset, or when the default style set
		/// changes, and should typically only be needed for control development.</p>
		/// </remarks>
		public static event StyleChangedEventHandler StyleChanged
		{
			add
			{
				// Handlers are held through weak references, so a control that subscribes does not
				// stay alive because of this static event.
				StyleManager.styleChangedDelegate.AddHandler(value);
			}
			remove
			{
				StyleManager.styleChangedDelegate.RemoveHandler(value);
			}
		}
		internal static event AssemblyStyleInfoLoadedEventHandler AssemblyStyleInfoLoaded
		{
			add
			{
				lock (StyleManager.EventLock)
				{
					if (StyleManager.assemblyStyleInfoLoadedDelegate == null)
					{
						StyleManager.assemblyStyleInfoLoadedDelegate = value;
					}
					else
					{
						StyleManager.assemblyStyleInfoLoadedDelegate += value;
					}
				}
			}
			remove
			{
				lock (StyleManager.EventLock)
				{
					if (StyleManager.assemblyStyleInfoLoadedDelegate != null)
					{
						StyleManager.assemblyStyleInfoLoadedDelegate -= value;
					}
				}
			}
		}

		/// <summary>
		/// Called when the style of a control has changed
		/// </summary>
		/// <param name="styleLibraryName"></param>
		private static void OnStyleChanged(String styleLibraryName)
		{
			// The default library is reported as String.Empty, so handlers never see the private
			// default library ID.
			StyleManager.OnStyleChanged(new StyleChangedEventArgs(styleLibraryName == StyleManager.DefaultLibraryId ? String.Empty : styleLibraryName));
		}

		/// <summary>
		/// Called when the style of a control has changed
		/// </summary>
		/// <param name="e">Event arguments</param>
		private static void OnStyleChanged(StyleChangedEventArgs e)
		{
			StyleManager.styleChangedDelegate.Invoke(null, e);
		}

		private static void OnAssemblyStyleInfoLoaded(AssemblyStyleInfoLoadedEventArgs e)
		{
			// The delegate is copied to a local first, so a handler removed on another thread
			// cannot leave a null being invoked.
			AssemblyStyleInfoLoadedEventHandler handler = StyleManager.assemblyStyleInfoLoadedDelegate;
			if (handler != null)
			{
				handler(null, e);
			}
		}
		// Static fields
		private static StyleUtilities.StyleHashtable<String, StyleSetLibrary> globalStyleSetLibraries;

		private static int globalStyleVersion;

		private static readonly Object GlobalStyleLock = new Object();

		private static readonly String DefaultStyleNameId;

		private static readonly String DisabledStyleNameId;

		private static Object EventLock;

		private static WeakReferenceMulticastDelegate<StyleChangedEventArgs> styleChangedDelegate;

		private static AssemblyStyleInfoLoadedEventHandler assemblyStyleInfoLoadedDelegate = null;

		/// <summary>
		/// The registration tables are typed Object so ProcessLoadedAssembliesImpl can swap them
		/// with Interlocked.Exchange.
		/// </summary>
		private static Object roleHierarchy;

		private static Object registeredComponentProps;

		private static int loadedAssemblyVersion;

		private readonly object InstanceStyleLock = new object();

		// Fields
		private string styleName;

		private StyleUtilities.StyleHashtable<String, UIRole> roleTable;

		private int styleVersion;

		private StyleSetInfo styleSet;

		private StyleUtilities.StyleHashtable<String, ComponentStyleCache> componentStyleTable;

		private StyleUtilities.StyleHashtable<String, SharedObjectCache> sharedObjectTable;

		private bool isStylingDisabled;

		private StyleSetLibrary owningLibrary;

		/// <summary>
		/// Used when querying component support for a given
		/// custom style property.
		/// </summary>
		private static Object supportedComponentProps;

		/// <summary>
		/// Used when querying role support for a given custom
		/// style property.
		/// </summary>
		private static Object supportedRoleProps;

		/// <summary>
		/// Static table of name / array of names
		/// </summary>
		private static Object registeredSharedObjProps;

		private static bool styleInfoUsed;

		private static int lastProcessedAssemblyVersion;

		private static List<Assembly> assemblyList;

		/// <summary>
		/// Static lock object used when accessing the list of
		/// loaded assemblies that have not yet been processed.
		/// </summary>
		private static readonly Object AssemblyLoadSyncObject;

		/// <summary>
		/// Indicates whether or not we were able to handle the AppDomain.AssemblyLoad event,
		/// which is determined, in part, by whether or not we have full trust in the
		/// context we are being loaded within.
		/// </summary>
		private static readonly bool hookedAssemblyLoad;

		/// <summary>
		/// This "hashtable" has no values and is used to store the assemblies as they are
		/// used by controls - in cases where we could not hook the assembly load event we need
		/// a fallback model to poll for new info.
		/// </summary>
		private static readonly System.Collections.Generic.Dictionary<Assembly, Object> reviewedAssemblies;

		private static Office2007ColorScheme office2007ColorScheme;

		private static System.Drawing.Color office2007CustomBlendColor;

		private static Office2010ColorScheme office2010ColorScheme;

		private static System.Drawing.Color office2010CustomBlendColor;

		private static Office2013ColorScheme office2013ColorScheme;

		private static System.Drawing.Color office2013CustomBlendColor;

		private static Office2013Theme office2013Theme;

		/// <summary>
		/// Static lock object used while processing newly loaded assemblies.
		/// </summary>
		private static Object ProcessLoadedLock;

		/// <summary>
		/// Per-thread copy of the global version at this thread's last sync. It is compared with
		/// globalStyleVersion to decide whether the thread must resync.
		/// </summary>
		[ThreadStatic()]
		private static int threadStyleVersion;

		// Thread static variables
		//
		// NOTE: the property getters targeting these variables are not thread safe
		// Any other functions accessing these variables should be especially thread safed
		[ThreadStatic()]
		private static StyleUtilities.StyleHashtable<String, StyleSetLibrary> threadStyleSetLibraries;

		/// <summary>
		/// A string that is the identity of the "global" default library.
		/// </summary>
		private static readonly String DefaultLibraryId;

		/// <summary>
		/// Indicates whether style information is validated when it is loaded.
		/// </summary>
		private const bool ValidateOnLoad = false;
	}
}
