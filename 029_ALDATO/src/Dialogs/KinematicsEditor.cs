namespace ALDATO.Dialogs
{
    /// <summary>
    /// The names under which the kinematics editor knows a lathe's components and turret axes:
    /// NewFromEMS writes them into the custom data's component map (as the machine wizard writes
    /// "SPINDLE" and "TURRET") and finds the turret's B and C axes by them.
    /// </summary>
    internal static class KinematicsEditor
    {
        internal sealed class Name
        {
            internal Name(string value) { Value = value; }
            public string Value { get; }
        }

        internal static class Lathe
        {
            internal static class Spindle { internal static readonly Name Key = new Name("SPINDLE"); }
            internal static class Turret { internal static readonly Name Key = new Name("TURRET"); }
            internal static class BTurret { internal static class Keys { internal static readonly Name Role = new Name("B"); } }
            internal static class CTurret { internal static class Keys { internal static readonly Name Role = new Name("C"); } }
        }
    }

    /// <summary>The NC data's coordinates that a controller's coordinate mapping names.</summary>
    internal static class NcData
    {
        internal enum Axes { X, Y, C1 }
    }
}
