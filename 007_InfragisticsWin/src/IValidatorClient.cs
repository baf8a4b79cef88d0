/*
 * Declares whether a client supports a validator.
 */
namespace Infragistics.Win
{
	public interface IValidatorClient
	{
		bool IsValidatorSupported { get; }
	}
}
