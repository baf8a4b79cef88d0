/*
 * Defines the base for tree-walking visitors over the TN node types of both the V01_00 and V02_00
 * namespaces. Each concrete VisitX method forwards to a chain of generic Visit_ methods, ordered
 * from most specific to most general. Nearly every chain ends in Visit_TreeNode, the single place
 * where children are walked. Visit_KeyNode is the exception: it is a hook that ends without
 * reaching Visit_TreeNode. Derived visitors override a link in a chain to act on every node routed
 * through it. They set Break to stop the whole walk early.
 */
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using ALDATO.TreeNodes.V02_00;

namespace ALDATO.Visitors
{
    /// <summary>
    /// An override of a generic Visit_ method catches every concrete node routed through it. For
    /// example, overriding Visit_Group also sees TN_LinearAxis and both TN_RotationAxis types,
    /// since Visit_Axis forwards to Visit_Group.
    /// </summary>
    abstract class TNVisitorBase
    {
        /// <summary>
        /// Once set, Visit_TreeNode at every level returns after the current child, so the walk
        /// unwinds. Nothing in this class clears it, so a reused visitor must reset it before the
        /// next walk.
        /// </summary>
        protected bool Break { get; set; }

        /// <summary>
        /// This is the only place children are walked. An override that does not call this base
        /// method stops descent below that node. An override that does call it gets the child loop
        /// and the Break handling.
        /// </summary>
        protected internal virtual void Visit_TreeNode(TN tn)
        {
            // Children are walked in list order, each fully before the next. An empty list ends
            // the call without visiting anything.
            foreach (var child in tn.Children)
            {
                // Accept hands this visitor to the child, so the walk continues through whichever
                // VisitX method that child routes to.
                child.Accept(this);
                // Break is tested only after a child returns. If it is already true on entry, the
                // first child is still visited before the loop stops.
                if (Break) return;
            }
		}

        /// <summary>
        /// Chain: Visit_Axis, then Visit_Group, Visit_Parent, Visit_Node and Visit_TreeNode.
        /// </summary>
        protected internal virtual void Visit_Axis(TN__Axis tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_Group(tn);
        }

        /// <summary>
        /// A pure hook that walks no children. The V02_00 MachineComponent, MachineDefinition and
        /// ControllerDefinition nodes call it before their chain runs, so an override sees such a
        /// node before its subtree.
        /// </summary>
        protected internal virtual void Visit_KeyNode(TN__KeyNode tn)
        {
            // default implementation, may be overridden in derived classes
        }

        /// <summary>
        /// Chain: Visit_CutterShape, then Visit_Shape, Visit_WorkpieceShape, Visit_ShapeBase,
        /// Visit_Node and Visit_TreeNode.
        /// </summary>
        protected internal virtual void Visit_CutterShape(TN__CutterShape tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_Shape(tn);
        }

        protected internal virtual void Visit_Group(TN__Group tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_Parent(tn);
        }

        protected internal virtual void Visit_Node(TN__Node tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_TreeNode(tn);
        }

        protected internal virtual void Visit_Parent(TN__Parent tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_Node(tn);
        }

        protected internal virtual void Visit_Shape(TN__Shape tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_WorkpieceShape(tn);
        }

        /// <summary>
        /// A workpiece shape enters the shape chain here, so an override of Visit_Shape or
        /// Visit_CutterShape does not see it.
        /// </summary>
        protected internal virtual void Visit_WorkpieceShape(TN__WorkpieceShape tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_ShapeBase(tn);
        }

        /// <summary>
        /// Every shape variant funnels through here before reaching Visit_Node. That makes it the
        /// common point for overrides that handle all shapes.
        /// </summary>
        protected internal virtual void Visit_ShapeBase(TN__ShapeBase tn)
        {
            // default implementation, may be overridden in derived classes
            Visit_Node(tn);
        }

        #region gdml::10.ceX::olderALDATO

        #region gdml::10.ceX
        #region structural

        /// <summary>
        /// Container-like structural nodes such as adapters, holders, jaws, magazines, tools and
        /// carriers go through Visit_Parent. A Visit_Parent override therefore catches them, as
        /// well as groups and axes.
        /// </summary>
        internal virtual void VisitAdapter(TN_Adapter tn)
        {
            Visit_Parent(tn);
        }

        internal virtual void VisitCutterShape(TN_CutterShape tn)
        {
            Visit_CutterShape(tn);
        }

        /// <summary>
        /// Not virtual, so a derived visitor can only reach fixtures through Visit_Parent or a
        /// later link.
        /// </summary>
        internal void VisitFixture(TN_Fixture tn)
        {
            Visit_Parent(tn);
        }

        /// <summary>
        /// Adapter nodes for fixtures, holders, jaws, tools, cutters and workpieces skip
        /// Visit_Parent and go straight to Visit_Node.
        /// </summary>
        internal virtual void VisitFixtureAdapter(TN_FixtureAdapter tn)
        {
            Visit_Node(tn);
        }

        /// <summary>
        /// There are two overloads, one per version namespace. The overload is picked at compile
        /// time from the argument's static type. Both skip the Node chain and only walk children.
        /// </summary>
        internal virtual void VisitGDML(ALDATO.TreeNodes.V01_00.TN_GDML tn)
        {
            Visit_TreeNode(tn);
        }

        internal virtual void VisitGDML(ALDATO.TreeNodes.V02_00.TN_GDML tn)
        {
            Visit_TreeNode(tn);
        }

        internal virtual void VisitGroup(TN_Group tn)
        {
            Visit_Group(tn);
        }

        internal virtual void VisitHolder(TN_Holder tn)
        {
            Visit_Parent(tn);
        }

        internal virtual void VisitHolderAdapter(TN_HolderAdapter tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitJaw(TN_Jaw tn)
        {
            Visit_Parent(tn);
        }

        internal virtual void VisitJawAdapter(TN_JawAdapter tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitLinearAxis(TN_LinearAxis tn)
        {
            Visit_Axis(tn);
        }

        internal virtual void VisitMachineComponent(ALDATO.TreeNodes.V01_00.TN_MachineComponent tn)
        {
            Visit_Node(tn);
        }

        /// <summary>
        /// In V02_00 the node is first offered to the Visit_KeyNode hook and then walked through
        /// Visit_Node. The V01_00 overload above skips the hook.
        /// </summary>
        internal virtual void VisitMachineComponent(ALDATO.TreeNodes.V02_00.TN_MachineComponent tn)
        {
            Visit_KeyNode(tn);
            Visit_Node(tn);
        }

        internal virtual void VisitComponentReference(ALDATO.TreeNodes.V01_00.TN_ComponentReference tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitComponentReference(ALDATO.TreeNodes.V02_00.TN_ComponentReference tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitMachineDefinition(ALDATO.TreeNodes.V01_00.TN_MachineDefinition tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitMachineDefinition(ALDATO.TreeNodes.V02_00.TN_MachineDefinition tn)
        {
            Visit_KeyNode(tn);
            Visit_Node(tn);
        }

        /// <summary>
        /// Macro references bypass the Node chain entirely. Overrides of Visit_Node or Visit_Parent
        /// do not see them.
        /// </summary>
        internal virtual void VisitMacroReference(TN_MacroReference tn)
        {
            Visit_TreeNode(tn);
        }

        internal virtual void VisitMagazine(TN_Magazine tn)
        {
            Visit_Parent(tn);
        }

        internal virtual void VisitRotationAxis(ALDATO.TreeNodes.V01_00.TN_RotationAxis tn)
        {
            Visit_Axis(tn);
        }

        /// <summary>
        /// Both rotation-axis overloads share the axis chain, so an override of Visit_Axis treats
        /// the two versions alike.
        /// </summary>
        internal virtual void VisitRotationAxis(TreeNodes.V02_00.TN_RotationAxis tn)
        {
            Visit_Axis(tn);
        }

        internal virtual void VisitShape(TN_Shape tn)
        {
            Visit_Shape(tn);
        }

        internal virtual void VisitTool(TN_Tool tn)
        {
            Visit_Parent(tn);
        }

        /// <summary>
        /// Not virtual, unlike VisitTool. Cutters are reachable for derived visitors only via
        /// Visit_Parent and below.
        /// </summary>
        internal void VisitCutter(TreeNodes.V02_00.TN_Cutter tn)
        {
            Visit_Parent(tn);
        }

        internal virtual void VisitToolAdapter(TN_ToolAdapter tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitCutterAdapter(TreeNodes.V02_00.TN_CutterAdapter tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitToolCarrier(TN_ToolCarrier tn)
        {
            Visit_Parent(tn);
        }

        internal virtual void VisitWorkpiece(TN_Workpiece tn)
        {
            Visit_Parent(tn);
        }

        internal virtual void VisitWorkpieceAdapter(TN_WorkpieceAdapter tn)
        {
            Visit_Node(tn);
        }

        internal virtual void VisitWorkpieceShape(TN_WorkpieceShape tn)
        {
            Visit_WorkpieceShape(tn);
        }
        #endregion structural
        #region controller

        /// <summary>
        /// None of the controller-region methods is virtual. They route only to Visit_TreeNode or
        /// Visit_Component, so overrides of the Node, Parent or Shape chains never fire for
        /// controller nodes.
        /// </summary>
        internal void VisitControllerDefinition(ALDATO.TreeNodes.V01_00.TN_ControllerDefinition tn)
        {
            Visit_TreeNode(tn);
        }

        /// <summary>
        /// Like the V02_00 machine nodes, this calls the Visit_KeyNode hook first and then walks
        /// the children.
        /// </summary>
        internal void VisitControllerDefinition(ALDATO.TreeNodes.V02_00.TN_ControllerDefinition tn)
        {
            Visit_KeyNode(tn);
            Visit_TreeNode(tn);
        }

        internal void VisitMachineSetup(TN_MachineSetup tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitControllerSetup(ALDATO.TreeNodes.V02_00.TN_ControllerSetup tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitComponentMap(TN_ComponentMap tn)
        {
            Visit_TreeNode(tn);
        }


        /// <summary>
        /// A shared step for controller components. It is not virtual, so it adds no behaviour of
        /// its own and ends in the child walk.
        /// </summary>
        internal void Visit_Component(TN__Component tn)
        {
            Visit_TreeNode(tn);
        }

        /// <summary>
        /// Adapters, axes, fixtures, magazines, spindles, tools, carriers, workpieces and the
        /// V02_00 devices and containers all pass through Visit_Component.
        /// </summary>
        internal void VisitCtrlAdapter(TN_CtrlAdapter tn)
        {
            Visit_Component(tn);
        }

        internal void VisitCtrlAxis(TN_CtrlAxis tn)
        {
            Visit_Component(tn);
        }

        internal void VisitCtrlFixture(TN_CtrlFixture tn)
        {
            Visit_Component(tn);
        }

        internal void VisitCtrlMagazine(TN_CtrlMagazine tn)
        {
            Visit_Component(tn);
        }

        internal void VisitSpindle(TN_Spindle tn)
        {
            Visit_Component(tn);
        }

        internal void VisitCtrlTool2(ALDATO.TreeNodes.V01_00.TN_CtrlTool2 tn)
        {
            Visit_Component(tn);
        }

        internal void VisitCtrlToolCarrier(TN_CtrlToolCarrier tn)
        {
            Visit_Component(tn);
        }

        internal void VisitCtrlWorkpiece(TN_CtrlWorkpiece tn)
        {
            Visit_Component(tn);
        }

        internal void VisitBarFeedDevice(ALDATO.TreeNodes.V02_00.TN_BarFeedDevice tn)
        {
            Visit_Component(tn);
        }

        internal void VisitSteadyRestDevice(ALDATO.TreeNodes.V02_00.TN_SteadyRestDevice tn)
        {
            Visit_Component(tn);
        }

        internal void VisitTailstockDevice(ALDATO.TreeNodes.V02_00.TN_TailstockDevice tn)
        {
            Visit_Component(tn);
        }

        internal void VisitWorkpieceHandlingDevice (ALDATO.TreeNodes.V02_00.TN_WorkpieceHandlingDevice tn)
        {
            Visit_Component(tn);
        }


        /// <summary>
        /// Channel, kinematics, reference-position, constraint and coordinate-system nodes walk
        /// their children directly, without Visit_Component.
        /// </summary>
        internal void VisitChannelData(TN_ChannelData tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitChannel(TN_Channel tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitKinematicsDefinition(TN_KinematicsDefinition tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitKinAxis(TN_KinAxis tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitTranslation(TN_Translation tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitRotation(TN_Rotation tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitAutomatic(TN_Automatic tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitCtrlMachineData(TN_CtrlMachineData tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitToolDataMap(TN_ToolDataMap tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitCtrlTool1(TN_CtrlTool1 tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitChannelComponents(TN_ChannelComponents tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitComponent(TN_Component tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitReferencePositions(TN_ReferencePositions tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitReferenceAxisPosition(ALDATO.TreeNodes.V02_00.TN_ReferenceAxisPosition tn)
        {
            Visit_TreeNode(tn);
        }

        /// <summary>
        /// The V02_00 container and carrier nodes count as components, unlike Station just below,
        /// which goes straight to the child walk.
        /// </summary>
        internal void VisitInitialWorkpieceContainer(TreeNodes.V02_00.TN_InitialWorkpieceContainer tn)
        {
            Visit_Component(tn);
        }

        internal void VisitFinalWorkpieceContainer(TreeNodes.V02_00.TN_FinalWorkpieceContainer tn)
        {
            Visit_Component(tn);
        }

        internal void VisitWorkpieceCarrier(TreeNodes.V02_00.TN_WorkpieceCarrier tn)
        {
            Visit_Component(tn);
        }

        internal void VisitStation(ALDATO.TreeNodes.V02_00.TN_Station tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitConstraints(TN_Constraints tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitCondition(TN_Condition tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitCoordinateSystems(ALDATO.TreeNodes.V02_00.TN_CoordinateSystems tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitCoordinateSystem(ALDATO.TreeNodes.V02_00.TN_CoordinateSystem tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitReferenceCoordinateSystem(ALDATO.TreeNodes.V02_00.TN_ReferenceCoordinateSystem tn)
        {
            Visit_TreeNode(tn);
        }

        internal void VisitReferenceCoordinatePosition(ALDATO.TreeNodes.V02_00.TN_ReferenceCoordinatePosition tn)
        {
            Visit_TreeNode(tn);
        }


        /// <summary>
        /// Static references walk their children like any other controller node. No step in this
        /// class treats them as a link to another node.
        /// </summary>
        internal void VisitStaticReference(TN_StaticReference tn)
        {
            Visit_TreeNode(tn);
        }


        #endregion controller
        #endregion gdml::10.ceX
        #endregion gdml::10.ceX::olderALDATO
    }
}
