using System;

/// <summary>
/// Holds constant names of the assembly and its design-time assembly, so attributes share one spelling.
/// </summary>
internal class AssemblyRef
{
	// Appended to a designer's type name: the design-time assembly that holds it.
	internal const string DesignAssemblyRef = ", Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
}
