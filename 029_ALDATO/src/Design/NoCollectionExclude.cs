/*
 * A collection exclusion that excludes nothing: Key is null and Names is a shared empty array.
 */
namespace ALDATO.Design
{
    class NoCollectionExclude : ICollectionExclude
    {
        private static readonly string[] EmptyStrings = new string[0];
        public NoCollectionExclude()
        {
        }

        public string Key
        {
            get { return null; }
        }

        public string[] Names
        {
            get { return EmptyStrings; }
        }
    }
}
