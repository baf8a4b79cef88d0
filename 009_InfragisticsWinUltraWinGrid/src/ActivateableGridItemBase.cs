/*
 * Defines an abstract base for grid items that can be activated, with a focus-change hook that
 * invalidates the item. A strong-name identity inheritance demand restricts which assemblies may
 * subclass it.
 */
namespace Infragistics.Win.UltraWinGrid
{
	using System.Windows.Forms;

	using Infragistics.Shared;
	using Infragistics.Win;
	using System.Security.Permissions;

	#region ActivateableGridItemBase
	/// <summary>
	///		Abstract base class for grid items
	///		that can be activated
	/// </summary>
	[StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
    public abstract class ActivateableGridItemBase : GridItemBase
    {
		#region Constructor

        /// <summary>
        /// Protected constructor for ActivateableGridItemBase
        /// </summary>
		protected ActivateableGridItemBase()
		{
        }

		#endregion Constructor
		

		#region OnGridFocusChange

        /// <summary>
        /// Called when the grid gains or loses focus. fGotFocus is not read here; the item is
        /// invalidated either way so it redraws.
        /// </summary>
        internal virtual void OnGridFocusChange(bool fGotFocus)
		{
            // invalidate this item
			this.InvalidateItem();			
		}

		#endregion OnGridFocusChange		
	}
	#endregion ActivateableGridItemBase
}
