using System.Reflection;
using System.Runtime.CompilerServices;





//
// General Information about an assembly is controlled through the following
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//
[assembly: AssemblyTitle("")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Infragistics")]
[assembly: AssemblyProduct("WinForms")]
[assembly: AssemblyCopyright("Copyright \x00a9 Infragistics 2001-2012")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyFileVersion("14.2.0")]
[assembly: AssemblyInformationalVersion("14.2.0")]
[assembly: AssemblyVersion("18.1.20181.177")]
