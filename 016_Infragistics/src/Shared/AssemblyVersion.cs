namespace Infragistics.Shared
{
    /// <summary>
    /// Summary description for AssemblyVersion.
    /// </summary>
	public sealed class AssemblyVersion

	{
		/// <summary>
		/// This is the major version number
		/// </summary>
		public const string MajorMinor = "18.1";

		/// <summary>
		/// This is the build number
		/// </summary>
		public const string Build = "20181";

		/// <summary>
		/// This is the revision number
		/// </summary>
		public const string Revision = "177";

		/// <summary>
		/// This is the Version number concattenated together with dots
		/// </summary>
		public const string Version = MajorMinor + "." + Build + "." + Revision;

		/// <summary>
		/// Assembly file version
		/// </summary>
		public const string FileVersion = MajorMinor + "." + Build + "." + Revision;

		/// <summary>
		/// ToolBoxBitmap Resources
		/// </summary>
		public const string ToolBoxBitmapFolder = "ToolboxBitmaps." + "CLR2" + ".";
        

		/// <summary>
		/// This is the company name for the assemblies
		/// </summary>
		public const string CompanyName = "Infragistics Inc.";

		/// <summary>
		/// This is the last copyright year
		/// </summary>
		public const string EndCopyrightYear = "2018";

		/// <summary>
		/// Contract version used to reference up to date sattelite assemblies 
		/// </summary>
		public const string SatelliteContractVersion = MajorMinor + ".0.0";

		/// <summary>
		/// The build configuration of the assemblies
		/// </summary>
		public const string Configuration = "Release";

		/// <summary>
		/// PublicKeyToken is internal, so only this assembly can reference it.
		/// </summary>
		internal const string PublicKeyToken = "7dd5c3163f2cd0cb";

		/// <summary>
		/// Hidden from IntelliSense by EditorBrowsable, yet it stays public so other assemblies can
		/// still read it.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public const string UnitTestPublicKey = "00240000048000009400000006020000002400005253413100040000010001009d36715990915d884d630c397a6cd086373bc6d2790a6908be054327bad89268a3d5786ab19a7bd6035483894b28ec93e6d70ee3c56dfc9255310bc19efc9fc303e31b5944d2574ec350178d32ce46180f63e1d42cfa11b2e43c0b2d86b765544c8f47e1e94e4c56d3255e9c0440c5c21099226b36c9b9a0839a804d314277c2";

		/// <summary>
        /// Suffix to display in About dialogs, splash screens, etc.
		/// </summary>
		public const string ProductTitleSuffix = "";

		// Privatized constructor for this class to prevent 'instantiating' the class
		//
		private AssemblyVersion()
		{
		}

	}
}
