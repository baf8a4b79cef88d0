/*
 * Tree node for a version 2.0 steady rest device. All behaviour comes from TN__Component except
 * visitor dispatch, which calls VisitSteadyRestDevice so visitors can handle this component type
 * separately.
 */
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;


using gdml.Nodes;
using gdml.Nodes.V02_00;

using ALDATO.Properties;
using ALDATO.TreeNodes.V01_00;
using ALDATO.Visitors;
using gdml;
using ALDATO.Design;

namespace ALDATO.TreeNodes.V02_00
{
	public class TN_SteadyRestDevice : TN__Component
	{
		protected TN_SteadyRestDevice(SteadyRestDevice gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitSteadyRestDevice(this);
		}
	}
}
