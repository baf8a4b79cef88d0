namespace Infragistics.Win
{
	/// <summary>
	/// The format in which a component saves and loads its settings.
	/// </summary>
	public enum SaveSettingsFormat
	{
		/// <summary>Binary serialization.</summary>
		Binary,

		/// <summary>Xml (SOAP) serialization.</summary>
		Xml
	}
}
