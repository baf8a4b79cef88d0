/*
 * Declares a public contract that exposes a read-only ComponentRole for the implementing object.
 */
namespace Infragistics.Win.AppStyling
{
	public interface ISupportAppStyling
	{
		ComponentRole ComponentRole { get; }
	}
}
