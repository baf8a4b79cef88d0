/*
 * Base class for visitors over the custom data tree. A caller passes the root Data object to
 * Visit, which hands this visitor to that object's Accept method; the visited objects then choose
 * which of the typed Visit methods to call. Every typed method is an empty virtual method, so a
 * subclass overrides only the node types it needs and the others do nothing.
 */
using EspritTNGCustomDataIO.Annotations;

namespace EspritTNGCustomDataIO
{
    public abstract class CustomDataVisitor
    {
        /// <summary>
        /// This entry point is not virtual, so subclasses cannot change how a traversal starts.
        /// data must not be null, because Accept is called on it directly.
        /// </summary>
        public void Visit(Classes.Data data)
        {
            data.Accept(this);
        }

        /// <summary>
        /// Hook for the common base type _CustomDataItem, kept separate from the hooks for each
        /// concrete type.
        /// </summary>
        public virtual void Visit_CustomDataItem(Classes._CustomDataItem customDataItem) { }
        public virtual void VisitToolChangeAxis(Classes.ToolChangeAxis toolChangeAxis) { }
        public virtual void VisitWorkOffsetTransformation(Classes.WorkOffsetTransformation workOffsetTransformation) { }
        public virtual void VisitNCOffset(Classes.NCOffset nCOffset) { }
        public virtual void VisitNCCode(Classes.NCCode nCCode) { }
        public virtual void VisitEDM(Classes.Edm eDM) { }
        public virtual void VisitAxialFeedrate(Classes.AxialFeedrate axialFeedrate) { }
        public virtual void VisitNCFile(Classes.NCFile nCFile) { }
        public virtual void VisitTurret(Classes.Turret turret) { }
        public virtual void VisitStation(Classes.Station station) { }
        public virtual void VisitLinks(Classes.Links links) { }
        public virtual void VisitToolChange(Classes.ToolChange toolChange) { }
        public virtual void VisitConstant(Classes.Constant constant) { }
        public virtual void VisitComponentNode(Classes.ComponentNode componentNode) { }
        public virtual void VisitOptimizeToolPath(Classes.OptimizeToolPath optimizeToolPath) { }
        public virtual void VisitNCOutput(Classes.NCOutput nCOutput) { }
        public virtual void VisitCustomSetting(Classes.CustomSetting customSetting) { }
        public virtual void VisitData(Classes.Data data) { }
        /// <summary>
        /// Despite the plural name, this hook receives a single Configuration object.
        /// </summary>
        public virtual void VisitConfigurations(Classes.Configuration configurations) { }
        public virtual void VisitToolChangePosition(Classes.ToolChangePosition toolChangePosition) { }
        public virtual void VisitToolChangeXYZ(Classes.ToolChangeXYZ toolChangeXYZ) { }
        public virtual void VisitDefaultTransformations(Classes.DefaultTransformations defaultTransformations) { }
        public virtual void VisitPostProcessor(Classes.PostProcessor postProcessor) { }
        public virtual void VisitOwner(Classes.Owner owner) { }
        public virtual void VisitCategory(Classes.Category category) { }
        public virtual void VisitCustomSettings(Classes.CustomSettings customSettings) { }
        public virtual void VisitSync(Classes.Sync sync) { }
        public virtual void VisitCoolantTypes(Classes.CoolantTypes coolantTypes) { }
        public virtual void VisitStandardCoolantTypes(Classes.StandardCoolantTypes standardCoolantTypes) { }
        public virtual void VisitCustomCoolantTypes(Classes.CustomCoolantTypes customCoolantTypes) { }
        public virtual void VisitCoolantType(Classes.CoolantType coolantType) { }
    }
}
