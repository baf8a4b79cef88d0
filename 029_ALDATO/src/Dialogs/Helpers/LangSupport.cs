namespace ALDATO
{
    /// <summary>
    /// The language resource strings, by id.
    /// </summary>
    internal static class LangResStrings
    {
        internal enum StringResId
        {
            FixtureAdapterNode_,
            GeneralStrings_Bar,
            GeneralStrings_Barfeeder,
            GeneralStrings_Connection,
            GeneralStrings_Fixture,
            GeneralStrings_Holder,
            GeneralStrings_Tailstock,
            HolderAdapterNodeDisk_,
            HolderAdapterNode_,
            HolderOrientation,
            SteadyRestStandardeNode_,
            WizardGroupStratingWithArg_Text,
            Wizard_Solids,
            WorkpieceAdapterNode_,
            WorkpieceAdapterNode_More
        }
    }
}

namespace ALDATO.Utils
{
    /// <summary>
    /// Looks up a language resource string in the program's resources under its id's name; an id
    /// the resources lack gives its name.
    /// </summary>
    internal static class LangSupport
    {
        internal static string GetString(LangResStrings.StringResId id)
        {
            var name = id.ToString();
            return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture) ?? name;
        }
    }
}
