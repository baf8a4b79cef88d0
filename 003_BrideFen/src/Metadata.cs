/*
 * Units for displayed values: EUnit gives a value's physical unit, with None for values without
 * one, and UnitSystem picks metric or imperial.
 */
namespace BrideFen.Metadata
{
    /// <summary>
    /// Physical unit of a displayed value.
    /// </summary>
    public enum EUnit
    {
        None,
        Millimeter,
        Degree,
        Second,
        MillimeterPerSecond,
        MillimeterPerMinute,
        MillimeterPerRevolution,
        MeterPerSecond,
        MeterPerSecondSquared,
        DegreePerSecond,
        DegreePerSecondSquared,
        RevolutionsPerMinute
    }

    public enum UnitSystem
    {
        Metric,
        Imperial
    }
}
