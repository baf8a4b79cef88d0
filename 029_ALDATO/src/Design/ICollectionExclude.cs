/*
 * Exposes a string key together with an array of names.
 */
namespace ALDATO.Design
{
    internal interface ICollectionExclude
    {
        string Key { get; }
        string[] Names { get; }
    }
}
