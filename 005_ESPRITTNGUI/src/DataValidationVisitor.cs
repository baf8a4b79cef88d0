/*
 * Reports problems found while walking custom data: the walk calls the Visit method for each kind
 * of node, and each check sends its findings through Add to the output panel under one shared
 * parent line. Errors mark data that must change and warnings mark doubtful data. Node-name
 * lookups against the project's machine run only when a document was passed in.
 */
using System.Linq;
using ESPRIT_TNG.Properties;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using EspritTNGCustomDataIO.Enums;
using ALDATO.PluginDefs;

namespace ESPRIT_TNG.UI
{
    /// <summary>
    /// Checks custom data and adds one message per problem below the parent line, which raises
    /// the parent's severity. Each message points at the item (or, through
    /// <see cref="ItemWithProperty"/>, the property) that an editor page selects. Machine nodes
    /// are checked only when a document is given.
    /// </summary>
    public class DataValidationVisitor : CustomDataVisitor
    {
        /// <summary>
        /// Messages are written to this panel, each nested under _parentLine; _selectItem is handed
        /// along so a message can select its node.
        /// </summary>
        private readonly IOutputPanel _outputPanel;
        private readonly MessageLine _parentLine;
        private readonly ISelectItem _selectItem;
        private readonly IEspritTNGPanel _panel;
        private readonly IMprjDocument _document;

        public DataValidationVisitor(IOutputPanel outputPanel, MessageLine parentLine, ISelectItem selectItem, IEspritTNGPanel panel, IMprjDocument document)
        {
            _outputPanel = outputPanel;
            _parentLine = parentLine;
            _selectItem = selectItem;
            _panel = panel;
            _document = document;
        }

        private void Add(MessageType messageType, object node, string message, params object[] args)
        {
            // The node argument is what a message points at: a data item, or an ItemWithProperty
            // for a single field.
            _outputPanel.AddMessage(null, _selectItem, _parentLine, messageType, node, null, message, args);
        }

        public override void VisitData(Data data)
        {
            // Exactly one of turrets or EDM must be present, so no turrets without EDM and turrets
            // with EDM are both errors.
            if (data.Turrets.Count == 0 && !data.HasEdm)
                Add(MessageType.Error, data.Turrets, Resources.EX_NoTurretsAndNotEDM);
            if (data.Turrets.Count > 0 && data.HasEdm)
                Add(MessageType.Error, data.Turrets, Resources.EX_TurretsAndEDM);

            // Settings are identified by their key, so a key may stand only once in all owners.
            foreach (var duplicate in data.CustomSettings.AllCustomSettings().GroupBy(cs => cs.Key).Where(g => g.Count() > 1))
                foreach (var customSetting in duplicate.Skip(1))
                    Add(MessageType.Error, customSetting, Resources.EX_CDDistinctKey, duplicate.Key);
        }

        public override void VisitTurret(Turret turret)
        {
            // A name of only spaces counts as empty.
            if (string.IsNullOrWhiteSpace(turret.Name))
                Add(MessageType.Error, new ItemWithProperty(turret, nameof(Turret.Name)), Resources.EX_MustNotBeEmpty, nameof(Turret.Name));
            if (turret.Stations.Count == 0)
                Add(MessageType.Error, turret, Resources.EX_NoStations);
        }

        public override void VisitToolChangeAxis(ToolChangeAxis toolChangeAxis)
        {
            if (string.IsNullOrWhiteSpace(toolChangeAxis.NodeName))
            {
                Add(MessageType.Error, new ItemWithProperty(toolChangeAxis, nameof(ToolChangeAxis.NodeName)), Resources.EX_MustNotBeEmpty, nameof(ToolChangeAxis.NodeName));
                // Returning here keeps an empty name from being looked up in the document.
                return;
            }
            // Without a document the node-name check is skipped, so no error or warning is added.
            if (_document == null)
                return;
            // -1: the project has no machine yet, so there is nothing to compare with.
            var count = _document.NodeNameExists(toolChangeAxis.NodeName);
            // Zero matches is an error and more than one is a warning; for example, a count of 2
            // gives the ambiguity warning.
            if (count == 0)
                Add(MessageType.Error, toolChangeAxis, Resources.EX_NodeNotFoundException, toolChangeAxis.NodeName);
            else if (count > 1)
                Add(MessageType.Warning, toolChangeAxis, Resources.EX_AmbiguousName, toolChangeAxis.NodeName);
        }

        public override void VisitOwner(Owner owner)
        {
            // An empty owner or category is only a warning, so it does not count as an error.
            if (owner.Count == 0)
                Add(MessageType.Warning, owner, Resources.EX_OwnerEmpty, owner.Name);
        }

        public override void VisitCategory(Category category)
        {
            if (category.Count == 0)
                Add(MessageType.Warning, category, Resources.EX_CategoryEmpty, category.Name);
        }

        public override void VisitCustomSetting(CustomSetting customSetting)
        {
            if (customSetting.Type != EspCustomSettingType.UserDefinedEnum)
                return;
            // One message per repeated key: three constants with the same key give one error,
            // unlike the settings check, which reports every copy after the first.
            foreach (var duplicate in customSetting.UserDefinedEnum.GroupBy(c => c.Key).Where(g => g.Count() > 1))
                Add(MessageType.Error, customSetting, Resources.EX_UDEDistinctKey, duplicate.Key);
        }
    }
}
