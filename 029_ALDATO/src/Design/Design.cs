/*
 * Declares a per-property serialization check and a byte-backed metric or imperial unit choice.
 */
using gdml;

namespace ALDATO.Design
{
    interface IShouldSerialize
    {
        bool ShouldSerialize(GdmlPropertyDescriptor property, object component);
    }


    public enum Unit : byte
    {
        Metric,
        Imperial
    }
}
