/*
 * Declares a class holding a private key string and value string.
 */
namespace BrateTor.SimNCApiBasics
{
    public class SKeyValuePair
    {
        private string key;

        private string value;
    }
}
