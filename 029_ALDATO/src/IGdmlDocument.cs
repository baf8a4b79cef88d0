using System;
using System.Collections.Generic;
using BrateTor.SimNCApiBasics;
using ALDATO.TreeNodes;
using gdml;
using gdml.Nodes;
using BrateTor.SimNCMachineApi;
using ALDATO.Document_Panels;
using ALDATO.API;
using ALDATO.MDI;
using ALDATO.Dialogs;
namespace ALDATO
{
    public interface IGdmlDocument
    {
        OutputPanel OutputPanel { get; }
        AxisListPanel AxisListPanel { get; }

        /// <param name="nodeTypeName">Registered name of Gdml node type.</param>
        Type GetNodeType(string nodeTypeName);

        /// <summary>
        /// Adds objects for collision detection
        /// </summary>
        /// <param name="objects">List of API objects (e.g. CylinderPrim, Ball...)</param>
        void AddCollisionObjects(params BaseClass[] objects);
        void ClearCollisionObjects();

        IList<ALDATO.MDI.MDIView> Views { get; }
        /// <summary>
        /// Raised when VerificationState changes. Subscribers read the new value from the property,
        /// since the event carries none.
        /// </summary>
        event EventHandler VerificationStateChanged;
        VerificationState VerificationState { get; }
    }
}
