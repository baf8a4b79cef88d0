using System.Windows.Forms;
using Infragistics;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Specialized <see cref="SpecialToolMenuItem"/> used for the Add/Remove button items.
	/// </summary>
	internal class AddRemoveToolMenuItem : SpecialToolMenuItem
	{
		internal AddRemoveToolMenuItem(ToolBase tool)
			: base(tool)
		{
		}


		#region CanSetToolWidth

		internal override bool CanSetToolWidth
		{
			get 
			{
				// drop-down menu items do not have the concept of width
				//
				return false;
			}
		}

		#endregion //CanSetToolWidth

		#region OnClick

		/// <summary>
		/// Design mode writes the per-instance setting so the designer persists it; run mode writes
		/// only the customized value. Each branch flips the state VisibleWhenFloating currently
		/// reports.
		/// </summary>
		protected internal override void OnClick()
		{
			if (this.ToolbarsManager.IsDesignMode)
			{
				// In design mode, clicking on item should toggle its current instance value settting
				if (this.Tool.VisibleWhenFloating)
				{
					// Hiding a tool whose shared setting is visible needs an explicit False; when
					// shared is hidden, Default drops the instance override instead of pinning
					// False.
					if (this.Tool.SharedProps.Visible)
					{
						this.Tool.InstanceProps.Visible = DefaultableBoolean.False;
					}
					else
					{
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
					}
				}
				else
				{
					// Showing a tool whose shared setting is visible only needs the override
					// cleared; when shared is hidden an explicit True is required.
					if (this.Tool.SharedProps.Visible)
					{
						this.Tool.InstanceProps.Visible = DefaultableBoolean.Default;
					}
					else
					{
						this.Tool.InstanceProps.Visible = DefaultableBoolean.True;
					}
				}
			}
			else
			{
				// In runtime mode, set the customized visibility 					
				if (this.Tool.VisibleWhenFloating)
				{
					this.Tool.CustomizedVisible = DefaultableBoolean.False;
				}
				else
				{
					this.Tool.CustomizedVisible = DefaultableBoolean.True;
				}
			}
		}
		#endregion

		#region IsCheckedAsVisible

		/// <summary>
		/// The check mark follows the floating visibility, because that is the value OnClick flips.
		/// </summary>
		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				// The visibility when floating is always honored
				return this.Tool.VisibleWhenFloating;
			}
		}
		#endregion

		#region CanDisplayToolTip

		protected internal override bool CanDisplayToolTip
		{
			get { return false; }
		}
		#endregion

		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if (null != manager)
					return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemAddRemoveTool);

				return null;
			}
		}
	}
}
