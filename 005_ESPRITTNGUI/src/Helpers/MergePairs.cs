using System.Collections.Generic;
using System.Drawing;
using ESPRIT_TNG.Properties;
using EspritTNGCustomDataIO.Classes;

namespace ESPRIT_TNG.UI.Helpers
{
    /// <summary>
    /// An owner of the current settings (Old) and the owner of the same name in the imported
    /// settings (New); either side may be missing.
    /// </summary>
    public class OwnerPair
    {
        public string Name { get; set; }

        public Owner Old { get; set; }

        public Owner New { get; set; }

        public List<CategoryPair> Categories { get; } = new List<CategoryPair>();
    }

    /// <summary>
    /// A category of the current settings and the category of the same name in the imported
    /// settings; either side may be missing.
    /// </summary>
    public class CategoryPair
    {
        public string Name { get; set; }

        public Category Old { get; set; }

        public Category New { get; set; }

        public List<CustomSettingPair> CustomSettings { get; } = new List<CustomSettingPair>();
    }

    /// <summary>
    /// A current and an imported setting with the same key, and what the import does with them.
    /// </summary>
    public class CustomSettingPair
    {
        public CustomSetting Old { get; set; }

        public CustomSetting New { get; set; }

        public MergeAction Action { get; set; } = MergeAction.Ignore;

        public bool OldExists => Old != null;

        public bool NewExists => New != null;

        public string Name => (New ?? Old)?.Caption;

        public Image OldImage => OldExists ? Resources.Exists16 : Resources.Missing16;

        public Image NewImage => NewExists ? Resources.Exists16 : Resources.Missing16;

        public Image ActionImage
        {
            get
            {
                switch (Action)
                {
                    case MergeAction.CreateNew:
                        return Resources.CreasteNew16;
                    case MergeAction.DeleteOld:
                        return Resources.DeleteOld16;
                    case MergeAction.Overwrite:
                        return Resources.Overwrite16;
                    default:
                        return Resources.Ignore16;
                }
            }
        }

        /// <summary>
        /// Whether the action applies to this pair: creating needs only the imported side,
        /// deleting only the current side, overwriting both; ignoring always applies.
        /// </summary>
        public bool CanDo(MergeAction action)
        {
            switch (action)
            {
                case MergeAction.CreateNew:
                    return !OldExists && NewExists;
                case MergeAction.DeleteOld:
                    return OldExists && !NewExists;
                case MergeAction.Overwrite:
                    return OldExists && NewExists;
                default:
                    return true;
            }
        }
    }
}
