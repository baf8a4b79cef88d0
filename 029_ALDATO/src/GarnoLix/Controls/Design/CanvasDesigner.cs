/*
 * Design-time designer for a Windows Forms control that hides two properties from the designer's
 * property list; the class-level demand requires full trust from callers.
 */
using System.Collections;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;

namespace GarnoLix.Controls.Design
{
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class CanvasDesigner : ControlDesigner
    {
        public CanvasDesigner()
        {
        }

        protected override void PostFilterProperties(System.Collections.IDictionary properties)
        {
            // Runs the base filtering first so the two removals apply to the final property set.
            base.PostFilterProperties(properties);
            properties.Remove(A.j.fx(1771));
            properties.Remove(A.j.fx(1802));
        }


        public override void Initialize(System.ComponentModel.IComponent component)
        {
            base.Initialize(component);
        }


    }
}
