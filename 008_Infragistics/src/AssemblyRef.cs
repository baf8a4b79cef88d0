/*
 * Holds compile-time string constants for this list view assembly: its name, product name,
 * description, build configuration, the base name of its string resources, and full strong names
 * for its designer assembly and System.Design. Because they are const, each use site gets a copy
 * of the value.
 */
using System;

internal class AssemblyRef
{
    public const string BaseResourceName = "Infragistics.Win.UltraWinListView.strings";
    internal const string AssemblyPrefix = "Infragistics4";
    public const string Design = "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    public const string System_Design = "System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";
    /// <summary>
    /// BinderAssemblyName and AssemblyName hold the same text, so if only one is edited they will
    /// name different assemblies.
    /// </summary>
    internal const string BinderAssemblyName = "Infragistics4.Win.UltraWinListView.v18.1";
    internal const string AssemblyName = "Infragistics4.Win.UltraWinListView.v18.1";
    internal const string AssemblyProduct = "Infragistics4.Win.UltraWinListView";
    internal const string AssemblyDescriptionBase = "Infragistics UltraListView Control class library";
    internal const string Configuration = "Release";
    internal const string ProductTitleSuffix = "";
}
