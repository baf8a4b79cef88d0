namespace Infragistics.Win
{
	/// <summary>
	/// Names of designer types of the design-time assembly, for Designer attributes.
	/// </summary>
	public static class DesignerRef
	{
		/// <summary>The designer of the suite's controls.</summary>
		public const string UltraControlDesignerName = "Infragistics.Win.Design.UltraControlDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
	}
}
