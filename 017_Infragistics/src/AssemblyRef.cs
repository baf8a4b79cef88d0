/*
 * Collects compile-time string constants that name the tab control assembly, its product and
 * description, its resource base name and the design-time assembly it refers to. Because these are
 * const, each value is copied into any code that uses it at compile time.
 */
using System;

internal class AssemblyRef 
{	
	// Product suffix
	internal const string AssemblyProduct = "Infragistics4.Win.UltraWinTabControl";			   
	internal const string AssemblyDescriptionBase = "Infragistics UltraTabControl class library";

	// Assembly Name
	internal const string AssemblyName = "Infragistics4.Win.UltraWinTabControl.v18.1";	
	internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinTabControl.v18.1"; 

	// Other
	internal const string Configuration = "Release";	
	internal const string ProductTitleSuffix = "";		
	internal const string AssemblyPrefix = "Infragistics4";
   public  const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
   public const string BaseResourceName = "Infragistics.Win.UltraWinTabControl.strings";
}
