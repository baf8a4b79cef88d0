/*
 * Shows a Channel data node as a tree node. Its kinematics definitions appear as direct children,
 * and its components sit under one TN_ChannelComponents group node, which the constructor creates.
 * A kinematics definition is inserted through AddChild, which records an undo entry and inserts
 * into the channel's list before calling the base. A component insertion is passed to the group
 * node, and then the owner is told the structure changed. For a property grid, the node exposes
 * the initial kinematics, the raw parameter collection, and three typed parameters. These are
 * stored as name/value strings in that collection and are left out when they equal the property's
 * default.
 */
using gdml.Nodes;
using ALDATO.PluginDefs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace ALDATO.TreeNodes.V01_00
{
    internal class TN_Channel : TN
    {

        /// <summary>
        /// Group node for the components. It is built once in the constructor and reused on every
        /// Children read.
        /// </summary>
        private TN_ChannelComponents tnChannelComponents;
        /// <summary>
        /// Optional icon override. While it is null, nc_NodeInfoIcon falls back to the base icon.
        /// </summary>
        private Image nodeInfoIcon;

        protected TN_Channel(gdml.Nodes.V01_00.Channel gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
            // The group node wraps this same Channel object, so its Components list is this
            // channel's list.
            this.tnChannelComponents = TN.Create(typeof(TN_ChannelComponents), gdmlNode, this, this.View, this.Owner) as TN_ChannelComponents;
        }

        /// <summary>
        /// Typed view of the wrapped node. It is null if GdmlNode is not a Channel.
        /// </summary>
        internal gdml.Nodes.V01_00.Channel Channel => GdmlNode as gdml.Nodes.V01_00.Channel;

        #region TN overrides

        /// <summary>
        /// Builds a fresh list on each read: one node per kinematics definition, in list order,
        /// then the components group at position 0 when the channel has at least one component.
        /// With 2 definitions and 3 components the result is [group, kd0, kd1]; with no components
        /// it is just [kd0, kd1].
        /// </summary>
        public override IList<TN> Children
        {
            get
            {
                IList<TN> children = new List<TN>();
                TN t = null;

                // The cached group node gets this node's current Owner and View each time, because
                // it is not recreated here.
                this.tnChannelComponents.Owner = this.Owner;
                this.tnChannelComponents.View = this.View;

                foreach(gdml.Nodes.V01_00.KinematicsDefinition k in Channel.KinematicsDefinitions)
                    children.Add(t = TN.Create(k, this, this.View));

                if (tnChannelComponents.Channel.Components.Count > 0)
                    children.Insert(0, this.tnChannelComponents);

                return children;
            }
        }

        /// <summary>
        /// Friendly type name followed by this node's Index, such as "&lt;Channel name&gt; 2".
        /// </summary>
        protected override string GetFixedNodeName()
        {
            return gdml.Nodes.__Node.GetFriendlyNodeName(typeof(gdml.Nodes.V01_00.Channel)) + $" {Index}";
        }

        protected override void CollectInsertableItems(Infragistics.Win.UltraWinToolbars.PopupMenuTool popInsertItems, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
            popInsertItems.Tools.Add(GetItemForType(typeof(gdml.Nodes.V01_00.Component), tbm));
            popInsertItems.Tools.Add(GetItemForType(typeof(gdml.Nodes.V01_00.KinematicsDefinition), tbm));
        }

        internal override void FillContextMenu(Infragistics.Win.UltraWinToolbars.PopupMenuTool contextMenu, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);
        }

        /// <summary>
        /// Accepts KinematicsDefinition, Component and their subclasses with no upper count. Any
        /// other type gives maxCount 0 and false.
        /// </summary>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;
            if (typeof(gdml.Nodes.V01_00.KinematicsDefinition).IsAssignableFrom(type) ||
               typeof(gdml.Nodes.V01_00.Component).IsAssignableFrom(type))
            {
                maxCount = int.MaxValue;
                return true;
            }

            maxCount = 0;
            return false;
        }

        /// <summary>
        /// A kinematics definition is built with its parameterless constructor and appended through
        /// AddChild. A component is delegated to the group node, after which this channel's
        /// structure change is reported and the new node is scrolled into view. That branch and
        /// unsupported types both return null.
        /// </summary>
        internal override TN InsertItem(Type type)
        {
            if (typeof(gdml.Nodes.V01_00.KinematicsDefinition).IsAssignableFrom(type))
            {
                gdml.Nodes.V01_00.KinematicsDefinition toAdd = Activator.CreateInstance(type) as gdml.Nodes.V01_00.KinematicsDefinition;
                return this.AddChild(this.Channel.KinematicsDefinitions.Count, type, toAdd);
            }
            else if (typeof(gdml.Nodes.V01_00.Component).IsAssignableFrom(type))
            {
                TN createdNode = this.tnChannelComponents.InsertItem(type);

                Owner.OnStructureChanged(GdmlNode);
                Owner.EnsureVisible(createdNode.GdmlNode);
            }

            return null;
        }

        /// <summary>
        /// Appends at the end of the kinematics list, using the child's runtime type.
        /// </summary>
        internal override TN AddChild(gdml.Nodes.__Node child)
        {
            return this.AddChild(this.Channel.KinematicsDefinitions.Count, child.GetType(), child);
        }

        /// <summary>
        /// Index -1 skips the data change and only calls the base. A larger index is clamped to the
        /// list size, so 10 with 3 definitions becomes 3, an append. The undo entry is recorded
        /// with that clamped index before the insert. Types other than KinematicsDefinition still
        /// reach the base without touching the data.
        /// </summary>
        internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child)
        {
            if (index != -1) //Not add
            {
                if (typeof(gdml.Nodes.V01_00.KinematicsDefinition).IsAssignableFrom(type))
                {
                    index = Math.Min(index, this.Channel.KinematicsDefinitions.Count);

                    UndoStack.RecordNodeAdded(Owner, index, typeof(gdml.Nodes.V01_00._Node), Channel, child);

                    this.Channel.KinematicsDefinitions.Insert(index, child as gdml.Nodes.V01_00.KinematicsDefinition);
                }
            }
            
            return base.AddChild(index, type, child);
        }

        /// <summary>
        /// Returns the position in the kinematics list, or Count when the definition is absent, and
        /// -1 for any other type. This position does not count the components group that Children
        /// may put at position 0.
        /// </summary>
        internal override int IndexOf(gdml.Nodes.__Node child)
        {
            int index = 0;

            if (child is gdml.Nodes.V01_00.KinematicsDefinition)
            {
                int tempIndex = this.Channel.KinematicsDefinitions.IndexOf(child as gdml.Nodes.V01_00.KinematicsDefinition);
                index += (tempIndex == -1 ? this.Channel.KinematicsDefinitions.Count : tempIndex);

                return index;
            }

            return -1;
        }

        /// <summary>
        /// The undo entry keeps the old index so the removal can be reversed. Absent definitions
        /// and other types reach only the base call.
        /// </summary>
        internal override TN RemoveChild(gdml.Nodes.__Node child)
        {
            if (child is gdml.Nodes.V01_00.KinematicsDefinition)
            {
                int index = this.Channel.KinematicsDefinitions.IndexOf(child as gdml.Nodes.V01_00.KinematicsDefinition);
                if (index != -1)
                {
                    UndoStack.RecordNodeRemoved(Owner, index, typeof(gdml.Nodes.V01_00.KinematicsDefinition), Channel, child);

                    this.Channel.KinematicsDefinitions.RemoveAt(index);
                }
            }

            return base.RemoveChild(child);
        }

        internal override void Accept(Visitors.TNVisitorBase visitor)
        {
            visitor.VisitChannel(this);
        }

        #endregion

        /// <summary>
        /// The setter keeps the old value, assigns the new one, marks the document modified, and
        /// records both values for undo.
        /// </summary>
        [TypeConverter(typeof(Design._InitialKinematicsConverter))]
        [System.ComponentModel.Category("CAT_Channel")]
        [Editor(typeof(Design.NullableReferenceEditor<gdml.Nodes.V01_00._InitialKinematics>), typeof(System.Drawing.Design.UITypeEditor))]
        public gdml.Nodes.V01_00._InitialKinematics InitialKinematics
        {
            get
            {
                return this.Channel.InitialKinematics;
            }
            set
            {
                gdml.Nodes.V01_00._InitialKinematics originalValue = this.Channel.InitialKinematics;
                this.Channel.InitialKinematics = value;

                Program.AddUpdateActions(UpdateActions.DocumentModified);
                UndoStack.RecordPropertyChanged(Owner, this, "InitialKinematics", originalValue, value);
            }
        }

        /// <summary>
        /// Passed as the type argument of the collection editor and count converter. It lists the
        /// three parameter names that have typed properties below, and Key names the Parameter
        /// property to match them on.
        /// </summary>
        private class Parameters : Design.ICollectionExclude
        {
            static readonly string[] names = new string[] {
                "controlSpindle",
                "interpolationPlane",
                "rapidMotionMode"
            };

            public string Key => "Name";

            public string[] Names => Parameters.names;
        }

        /// <summary>
        /// Collection of parameters of this channel
        /// </summary>
        [TypeConverter(typeof(Design.CollectionCountTypeConverter<Parameters, gdml.Nodes.V01_00.Parameter>))]
        [Editor(typeof(Design.CollectionEditorEx<Parameters, gdml.Nodes.V01_00.Parameter>), typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("CAT_Channel")]
        public System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00.Parameter> Configuration => Channel.Configuration.Parameters;

        /// <summary>
        /// Reads the DefaultValueAttribute of the property called name on the runtime type, so name
        /// must equal a property name. If the collection has no parameter of that name, the default
        /// is returned; an absent interpolationPlane gives EPlane.XY. For bool, only the exact text
        /// "true" is true. Enums go through Enum.Parse, and everything else through
        /// Convert.ChangeType.
        /// </summary>
        T GetParameter<T>(string name)
        {
            var defValue = this.GetType()
                .GetProperty(name)
                .GetCustomAttributes(typeof(DefaultValueAttribute), false)
                .OfType<DefaultValueAttribute>()
                .FirstOrDefault();
            // Only the first parameter with a matching name is used.
            gdml.Nodes.V01_00.Parameter startParameter = this.Configuration.FirstOrDefault(p => p.Name == name);
            if (startParameter == null)
                return (T)defValue.Value;
            else
            {
                if (typeof(T) == typeof(bool))
                {
                    if (startParameter.Value == "true")
                        return (T)Convert.ChangeType(true, typeof(T));
                    else
                        return (T)Convert.ChangeType(false, typeof(T));
                }
                else if (typeof(T).IsEnum)
                    return (T)Enum.Parse(typeof(T), startParameter.Value);

                return (T)Convert.ChangeType(startParameter.Value, typeof(T));
            }
        }

        /// <summary>
        /// A value equal to the property's default is never stored: an existing entry is removed
        /// and nothing is added back. Any other value replaces the entry, which moves it to the end
        /// of the collection. Setting rapidMotionMode to SYNCHRONOUS removes its entry; any other
        /// mode appends a new one.
        /// </summary>
        void SetParameter<T>(T value, string name)
        {
            var defValue = this.GetType()
                .GetProperty(name)
                .GetCustomAttributes(typeof(DefaultValueAttribute), false)
                .OfType<DefaultValueAttribute>()
                .FirstOrDefault();

            // Compares boxed values, so for controlSpindle an empty string matches the "" default
            // and removes the entry.
            bool parameterEqualsDefault = object.Equals(value, defValue.Value);

            gdml.Nodes.V01_00.Parameter startParameter = this.Configuration.FirstOrDefault(p => p.Name == name);
            if (startParameter == null)
            {
                if (!parameterEqualsDefault)
                    this.Configuration.Add(this.MakeParameter(name, value));
            }
            else
            {
                //Remove the parameter
                bool removed = this.Configuration.Remove(startParameter);

                //add the value
                if (!parameterEqualsDefault)
                    this.Configuration.Add(this.MakeParameter(name, value));
            }
        }

        /// <summary>
        /// A bool is written as lowercase "true" or "false", which matches GetParameter's exact
        /// check. Other values go through Convert.ToString, so an enum is stored as its member
        /// name, which Enum.Parse reads back.
        /// </summary>
        gdml.Nodes.V01_00.Parameter MakeParameter<T>(string name, T value)
        {
            gdml.Nodes.V01_00.Parameter channelParameter = new gdml.Nodes.V01_00.Parameter();
            channelParameter.Name = name;

            if (typeof(T) == typeof(bool))
                channelParameter.Value = ((bool)Convert.ChangeType(value, typeof(bool)) == true) ? "true" : "false";
            else
                channelParameter.Value = Convert.ToString(value);

            return channelParameter;
        }

        /// <summary>
        /// An unset spindle reads as an empty string.
        /// </summary>
        [DefaultValue("")]
        [System.ComponentModel.Category("CAT_ChannelParameters")]
        public string controlSpindle
        {
            get { return GetParameter<string>("controlSpindle"); }
            set { SetParameter<string>(value, "controlSpindle"); }
        }

        [DefaultValue(EPlane.XY)]
        [System.ComponentModel.Category("CAT_ChannelParameters")]
        public EPlane interpolationPlane
        {
            get { return GetParameter<EPlane>("interpolationPlane"); }
            set { SetParameter<EPlane>(value, "interpolationPlane"); }
        }

        [DefaultValue(ERapidMotionMode.SYNCHRONOUS)]
        [System.ComponentModel.Category("CAT_ChannelParameters")]
        public ERapidMotionMode rapidMotionMode
        {
            get { return GetParameter<ERapidMotionMode>("rapidMotionMode"); }
            set { SetParameter<ERapidMotionMode>(value, "rapidMotionMode"); }
        }

        /// <summary>
        /// Write-only; setting null restores the base icon.
        /// </summary>
        public Image NodeInfoIcon
        {
            set { this.nodeInfoIcon = value; }
        }

        public override Image nc_NodeInfoIcon
        {
            get
            {
                return this.nodeInfoIcon ?? base.nc_NodeInfoIcon;
            }
        }
    }
}
