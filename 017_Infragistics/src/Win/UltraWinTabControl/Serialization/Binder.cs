using System;

using System.Runtime.Serialization.Formatters.Binary;


namespace Infragistics.Win.UltraWinTabControl.Serialization
{
	/// <summary>
	/// Serialization binder that maps tab control types to the currently loaded assembly.
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
		/// Any assembly name starting with the tab control prefix, whatever its version, is
		/// resolved against the loaded tab control assembly. Other names go to the base binder.
		/// </summary>
		public override Type BindToType(string assemblyName,string typeName)
		{
			if ( assemblyName == null ||
				 !assemblyName.StartsWith( "Infragistics.Win.UltraWinTabControl" ))
				 return base.BindToType(assemblyName,typeName);

			Type newType = null;

			// If reading the loaded assembly's name throws, the fixed name in the catch block is
			// used instead.
			try 
			{ 
				assemblyName = typeof( Infragistics.Win.UltraWinTabControl.UltraTabControlBase ).Assembly.FullName;
			}
			catch 
			{ 
				// if someone statically reboundle infragistics.win.ultrawincontrol.dll
				// then use default assembly to get at the controltab type
				//
				assemblyName = "Infragistics4.Win.UltraWinTabControl.v18.1";
			}

			// find the type by combining the typeName and AssemblyName fields together
			//
			newType = System.Type.GetType(String.Format("{0}, {1}", typeName, assemblyName));

			// If the type is not found, this falls back to the base binder, passing the rewritten
			// assembly name.
			if ( newType == null )
				return base.BindToType(assemblyName,typeName);
			return newType;
		}
	}
}
