namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Vista Colorization values.
	/// </summary>
	public enum VistaColorization
	{
		UseOsSetting = 0,
		Graphite,
		Blue,
		Teal,
		Red,
		Orange,
		Pink,
		Frost
	}
}
