using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Security.Permissions;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Resolves type names read from a serialized stream by searching the loaded assemblies in
	/// priority order. This lets saved layouts bind even when the recorded assembly version differs
	/// from the one loaded.
	/// </summary>
	[ComVisible(false)]
	public class Binder : SerializationBinder
	{
		/// <summary>
		/// Per-thread cache mapping an assembly's simple name to a table of full type name to Type.
		/// Because it is ThreadStatic, each thread builds its own tables without locking, and a
		/// table, once built, is never refreshed.
		/// </summary>
		[ThreadStatic]
		private static Hashtable assemblyTypes;

		/// <summary>
		/// Results are cached per binder instance, keyed by the assembly and type name pair. A pair
		/// that resolved to null is cached too, so it is not searched again.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		public override Type BindToType(string assemblyName, string typeName)
		{
			AssemblyItem item = new AssemblyItem(assemblyName, typeName);
			Type type;
			if (!typeList.TryGetValue(item, out type))
			{
				type = BindToTypeImpl(assemblyName, typeName);
				typeList.Add(item, type);
			}
			return type;
		}

		/// <summary>
		/// Order of attempts: an exact assembly match among loaded assemblies; Type.GetType with
		/// the shortened name; the type name in any loaded assembly; then Type.GetType with the
		/// short name and finally the full name. Returns null if all of them fail.
		/// </summary>
		internal static Type BindToTypeImpl(string assemblyName, string typeName)
		{

			Type objType = null;

			// First deal with version issues and with invalid assemblies
			if (assemblyName == null
				|| assemblyName.StartsWith("Infragistics.Shared")
				)
			{
                // After this block assemblyName is never null, which the StartsWith calls below
                // rely on.
                try
				{
					#pragma warning disable 618
					// Any name with this prefix is redirected to the assembly actually loaded,
					// whatever version the stream recorded.
					assemblyName = (typeof(SubObjectBase)).Assembly.FullName;
					#pragma warning restore 618
				}
				catch
				{
                    // Used only if reading this assembly's name throws.
                    assemblyName = "Infragistics4.Shared.v18.1";
				}
			}
			else
			{
				Type type = null;
				Assembly[] assemblyList = GetAssemblies();

				foreach (Assembly asmbly in assemblyList)
				{
					// Restricts the search to an assembly whose display name or simple name equals
					// assemblyName exactly.
					type = FindType(asmbly, assemblyName, typeName);
					if (null != type)
						return type;
				}
			}

			string sAssemblyName;

			// There could be a number of assemblies loaded in the app domain with the
			// specified type, but let's just start with what's been specified

			// We're not in infragistics land here, just regular assemblies
			// that are already loaded into the app domain
			// Let's first look for a match where version and public key
			// don't change, in other words just the assembly name

			// parse out assembly name
			if (assemblyName != null && assemblyName.IndexOf(',') >= 0
				// If the type was serialized using a stub assembly that is
				// used just to point us in the right direction, don't use the name.
				// We need to be able to find the real implementation.
				&& assemblyName.StartsWith("Infragistics"))
				sAssemblyName = assemblyName.Split(new char[] { ',' })[0];
			// not really true, may have a version number
			else
				sAssemblyName = assemblyName;

			// Attempt to load into AppDomain using full assembly name
			if (sAssemblyName.StartsWith("Infragistics")
				&& sAssemblyName.EndsWith("18.1"))
			{
				// Full version, just have to do the getType
				objType = Type.GetType(String.Format("{0}, {1}", typeName, sAssemblyName));
			}

			// With a null assembly name FindType matches in any assembly, so the first hit in
			// priority order wins when several define the same full name.
			if (null == objType)
			{
				// Assembly name and the version it is referencing didn't work, let's
				// try the assembly name and version of the executing assembly (that's
				// how we've shipped previous version)
				Type type = null;
				Assembly[] assemblyList = GetAssemblies();

				foreach (Assembly asmbly in assemblyList)
				{
					type = FindType(asmbly, null, typeName);
					if (null != type)
						return type;
				}
			}

			// Try one last time
			objType = Type.GetType(String.Format("{0}, {1}", typeName
				, sAssemblyName));

			if (null != objType)
				return objType;

			// Last try, specify full assembly name, just in case
			objType = Type.GetType(String.Format("{0}, {1}", typeName
				, assemblyName));

			// May be null; BindToType caches that null as well.
			return objType;
		}

		/// <summary>
		/// Cache key. Equality needs both names to match, while the hash uses the type name only,
		/// so typeName must be non-null.
		/// </summary>
		private struct AssemblyItem
		{
			string assemblyName;
			string typeName;

			public AssemblyItem(string assemblyName, string typeName)
			{
				this.assemblyName = assemblyName;
				this.typeName = typeName;
			}

			public override bool Equals(object obj)
			{
				if (obj is AssemblyItem)
				{
					AssemblyItem item = (AssemblyItem)obj;
					return
						item.typeName == this.typeName &&
						item.assemblyName == this.assemblyName;
				}
				return base.Equals(obj);
			}

			public override int GetHashCode()
			{
				return this.typeName.GetHashCode();
			}
		}

		/// <summary>
		/// Grows by one entry per distinct pair this binder has resolved.
		/// </summary>
		private Dictionary<AssemblyItem, Type> typeList = new Dictionary<AssemblyItem, Type>();

		/// <summary>
		/// Returns the type whose FullName equals typeName when the assembly matches assemblyName,
		/// where null matches any assembly. Returns null otherwise.
		/// </summary>
		private static Type FindType(Assembly assembly, string assemblyName, string typeName)
		{
			if (assemblyName == null
				|| assembly.GetName().ToString() == assemblyName
				|| assembly.GetName().Name == assemblyName)
			{
				string name = assembly.GetName().Name;
				if (name != null && name.Length > 0)
				{
					if (assemblyTypes == null)
					{
						assemblyTypes = new Hashtable();
					}
					// Check for the existing table in a map

					Hashtable types = (Hashtable)assemblyTypes[name];
					if (types == null)
					{
						Type[] typesInAssembly;
						if (assembly.ReflectionOnly)
						{
							// A reflection-only assembly is cached as having no types, so it never
							// matches.
							typesInAssembly = new Type[0];
						}
						else
						{
							try
							{
								typesInAssembly = assembly.GetTypes();
							}
							catch (ReflectionTypeLoadException ex)
							{
								// This can cause this exception if one of the types in the assembly is referring
								// to a missing assembly.
								typesInAssembly = ex.Types;
							}
                            catch
                            {
                                // By analogy with the ReflectionTypeLoadException, 
                                // assume that the type is not available and use empty array of types
                                typesInAssembly = new Type[0];
                            }
						}
						// Keyed by simple name, so assemblies sharing a simple name on this thread
						// reuse whichever table was built first.
						assemblyTypes[name] = types = new Hashtable(typesInAssembly.Length);
						foreach (Type type in typesInAssembly)
						{
							// In rare cases a constructed generic type argument being serialized 
							// may still not be found in one of the loaded assemblies
							// so Type constructed from GetTypes array may be null
							if (type != null)
								types.Add(type.FullName, type);
						}

					}

					// The Hashtable indexer yields null for a missing key rather than throwing.
					return (Type)types[typeName];
				}
				else if (!assembly.ReflectionOnly)
				{
                    // Assemblies with an empty simple name are not cached and are scanned on every
                    // call.
                    Type[] types = null;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        // This can cause this exception if one of the types in the assembly is referring
                        // to a missing assembly.
                        types = ex.Types;
                    }
                    catch
                    {
                        // By analogy with the ReflectionTypeLoadException, 
                        // assume that the type is not available. Setting types to null allows us here
                        // to avoid using try-catch block. The code below will just skip the foreach loop if types == null.
                        types = null;
                    }

                    if (types != null)
                    {
					    foreach (Type type in types)
					    {
						    if (null != type && type.FullName == typeName)
							    return type;
					    }
                    }
				}
			}

			return null;
		}

		private static System.Reflection.Assembly[] GetAssemblies()
		{
			// Fetch all assemblies and then sort the assemblies so the
			// assemblies which are most likely to include the desired type
			// are first.

			// The sort priority is as follows:
			//
			// 0: System.Drawing
			//
			//    System.Drawing includes the System.Drawing.Color type which is
			//    already in the serialization list so it's simpler for us to
			//    give it loading priority than to special case it.
			// 
			// 1: Same version Infragistics assemblies 
			//
			//    The assembly which contains the type being serialized is most 
			//    likely in this group.
			//
			// 2: Different version Infragistics assemblies
			//
			//    Next most likely to include the type would be one of our
			//    other assemblies with a different version.
			//
			// 3: System assemblies
			//
			// 4: All other assemblies

			System.Reflection.Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();

			System.Int32 sortPriorityCount = 5;
			List<List<Assembly>> assembliesByPriority = new List<List<Assembly>>(sortPriorityCount);

			// Since the size of the list is small we're choosing not
			// to sort it using the comparisons and instead simply grouping
			// the assemblies by priority.
			for (int i = 0; i < sortPriorityCount; i++)
			{
				assembliesByPriority.Add(new List<Assembly>());
			}

			// Group the assemblies by sort priority
			foreach (System.Reflection.Assembly assembly in assemblies)
			{
				System.Int32 sortIndex = GetSortPriority(assembly);
				// GetSortPriority returns 0 to 4; the range check keeps the grouping from indexing
				// outside the list.
				if (sortIndex >= 0 && sortIndex < assembliesByPriority.Count)
				{
                    var currentGroup = assembliesByPriority[sortIndex];
					currentGroup.Add(assembly);
				}
			}

			// Put the assemblies back in order by sort priority
			List<System.Reflection.Assembly> sortedList = new List<Assembly>();

            //We restrict iteration to 'sortPriorityCount' since we allocated list with this capacity
			for (Int32 i = 0; i < sortPriorityCount; i++)
			{
				sortedList.AddRange(assembliesByPriority[i]);
			}
            
			// Within a group, the order follows AppDomain.GetAssemblies.
			return sortedList.ToArray();
		}

		// NOTE: Keep in sorted with the descriptions in the sorting method
		private static System.Int32 GetSortPriority(System.Reflection.Assembly assembly)
		{
			System.Reflection.AssemblyName assemblyName = assembly.GetName();

			string name = assemblyName.Name;
			System.Version version = assemblyName.Version;

			// Get the version of this assembly
			System.Version infragisticsVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			System.Int32 sortPriority = 0;

			// First are the System.Drawing assemblies
			if (String.Compare(name, "System.Drawing") == 0)
			{
				return sortPriority;
			}
			sortPriority++;

			// Next are the same version Infragistics assemblies
			if (name.StartsWith("Infragistics"))
			{
				// Version overloads != as a value comparison, so equal versions from different
				// assemblies count as the same.
				if (infragisticsVersion != version)
				{
					sortPriority++;
				}

				return sortPriority;
			}
			sortPriority++;

			// Skips 2, which only prefixed assemblies of another version use, so System assemblies
			// land in group 3.
			sortPriority++;

			// Next are the System assemblies
			if (name.StartsWith("System"))
			{
				return sortPriority;
			}

			sortPriority++;

			// Finally are all other assemblies
			return sortPriority;
		}
	}
}
