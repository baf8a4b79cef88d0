/*
 * Holds two toolbar helpers. The first is a serializable record that pairs a toolbar with a
 * RelativeHiddenToolbarLocation and is written as the location plus the toolbar's key. When read
 * back it keeps only the key, and Initialize must resolve that key against a manager's Toolbars
 * before Toolbar returns anything. The second is a close button tool that hides the toolbar owning
 * it and sizes itself per style. It recolors the magenta pixels of its image, takes its picture
 * from the manager's close window bitmap, and exposes a UI Automation stub whose parent is the
 * owning task pane toolbar.
 */
using System;
using System.Drawing;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	[Serializable()]
    internal sealed class RelativeHiddenToolbarInfo : System.Runtime.Serialization.ISerializable
    {
		/// <summary>
		/// Set by the public constructor or by Initialize; it is null on a deserialized instance
		/// until Initialize succeeds.
		/// </summary>
		private UltraToolbar toolbar;
		/// <summary>
		/// Key read during deserialization; only Initialize uses it.
		/// </summary>
		private string deserializedToolbarKey;
		private RelativeHiddenToolbarLocation relativeLocation;

		
		public RelativeHiddenToolbarInfo(UltraToolbar toolbar, RelativeHiddenToolbarLocation relativeLocation)
		{
			this.toolbar = toolbar;
			this.relativeLocation = relativeLocation;
		}

        
        /// <summary>
        /// Deserialization constructor for ISerializable. Entries are matched by name, so their
        /// order does not matter and unknown names are skipped. A missing entry leaves its field at
        /// the default.
        /// </summary>
        private RelativeHiddenToolbarInfo (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        {

            System.Runtime.Serialization.SerializationInfoEnumerator infoEnum = info.GetEnumerator();

            while (infoEnum.MoveNext())
            {
				System.Runtime.Serialization.SerializationEntry entry = infoEnum.Current;

				switch (entry.Name)
				{
					case "RelativeLocation":
						this.relativeLocation = (RelativeHiddenToolbarLocation)Utils.DeserializeProperty(entry, typeof(RelativeHiddenToolbarLocation), this.relativeLocation);
						break;
					case "ToolbarKey":
						this.deserializedToolbarKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.deserializedToolbarKey);
						break;
				}
            }
        }

        /// <summary>
        /// Writes the toolbar's key rather than the toolbar object. The instance therefore needs a
        /// toolbar, either from the public constructor or from a successful Initialize.
        /// </summary>
        private void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
        {
            Utils.SerializeProperty(info, "RelativeLocation", this.RelativeLocation);
            Utils.SerializeProperty(info, "ToolbarKey", this.Toolbar.Key);
        }

		/// <summary>
		/// Explicit interface member that forwards to the private method doing the writing.
		/// </summary>
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Looks the saved key up in the manager's Toolbars. When the key is not found it returns
		/// false and leaves the toolbar field unchanged.
		/// </summary>
		public bool Initialize(UltraToolbarsManager toolbarsManager)
		{
			int index = toolbarsManager.Toolbars.IndexOf(this.deserializedToolbarKey);

			if (index < 0)
				return false;

			this.toolbar = toolbarsManager.Toolbars[index];
			return true;
		}

		public RelativeHiddenToolbarLocation RelativeLocation {get{return relativeLocation;}}
		public UltraToolbar Toolbar {get{return toolbar;}}
    }



	/// <summary>
	/// Button that hides the toolbar it belongs to, whether it is clicked or its shortcut is
	/// pressed.
	/// </summary>
	internal class ToolbarCloseButtonTool : ButtonTool
	{
		/// <summary>
		/// Toolbar this button hides; it is also handed to clones so they act on the same toolbar.
		/// </summary>
		private UltraToolbar owner;

		#region Constructor

		internal ToolbarCloseButtonTool(UltraToolbar owner)
            : base(null)
		{
			this.owner = owner;
			// The tool is built with a null key, registers with the owner's Tools and becomes its
			// own root tool.
			this.OnAddedToCollection(owner.Tools);
			this.SharedProps.InternalSetRootTool(this);
			
			// Set the priority for the tool so that it will be at the far right of the toolbar
			//
			this.SharedProps.Priority = 1000;
		}

		#endregion Constructor

		#region Methods

		#region CalculateLogicalSizeOfToolInstance

		/// <summary>
		/// Menus and the application menu area keep the base size. Elsewhere, touch metrics give
		/// the manager's small touch image size and Office2000 style gives 16 by 14. Every other
		/// case, including having no manager, gives 16 by 16.
		/// </summary>
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{
			// in app menus and menus, respect any user set size
			//
			if ( this.OwnerIsMenuInternal || this.OwnerIsApplicationMenuArea )
				return base.CalculateLogicalSizeOfToolInstance();

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager != null )
			{
				if ( manager.TouchMetricsEnabledResolved )
					return manager.ImageSizeTouchSmall;

				// In this style the dimensions are taken from the Office 2000 appearance
				//
				if ( manager.StyleResolved == ToolbarStyle.Office2000 )
					return new Size( 16, 14 );
			}
			
			// Always size the client area of the 'Close Window' tool
			// as a 16 x 16 box.  This takes effect in all other styles.
			//
			return new Size( 16, 16 );
		}

		#endregion CalculateLogicalSizeOfToolInstance

		#region Clone

		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
            // A new tool for the same owner is built first, then InitializeFrom copies this tool's
            // settings onto it.
            ToolbarCloseButtonTool newTool = new ToolbarCloseButtonTool(this.owner);
			newTool.InitializeFrom(this, cloneNewInstance);
			return newTool;
		}

		#endregion Clone

		#region GetColorRemapTable

		/// <summary>
		/// Builds a one-entry map that recolors the magenta pixels of the image.
		/// </summary>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorRemapTable( object image, bool isOnToolbar, bool isHotTracked )
		{
            System.Drawing.Imaging.ColorMap[] colorMap = new System.Drawing.Imaging.ColorMap[1];
			colorMap[0] = new System.Drawing.Imaging.ColorMap();

			// SYSTEM COLORS
			System.Drawing.Color controlTextColor = this.ToolbarsManager.StyleResolved != ToolbarStyle.WindowsVista ? System.Drawing.SystemColors.ControlText : WindowsVistaColorTable.Colors.ToolForecolor;
			// The base color is the Windows Vista tool forecolor under that style and the system
			// ControlText color otherwise. GetImageMappingColor then adjusts it for toolbar
			// placement and hot tracking.
			colorMap[0].NewColor = this.GetImageMappingColor( isOnToolbar, false, isHotTracked, controlTextColor );

			colorMap[0].OldColor = System.Drawing.Color.Magenta;
			
			return colorMap;
		}

		#endregion GetColorRemapTable

		#region DefaultToolTipText

		internal override string DefaultToolTipText
		{
			get
			{
				return UltraToolbarsManager.ToolbarCloseButtonToolTipText;
			}
		}

		#endregion DefaultToolTipText

		#region IsVisibleOnToolbar

		/// <summary>
		/// Visible only on a toolbar that has an owning task pane toolbar; on a null toolbar or any
		/// other toolbar it is hidden.
		/// </summary>
		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			return toolbar != null && toolbar.OwningTaskPaneToolbar != null;
		}

		#endregion IsVisibleOnToolbar

		#region OnShortcutKeyPressed

		protected internal override void OnShortcutKeyPressed()
		{
			// A shortcut key acts exactly like a click.
			this.OnToolClick();
		}

		#endregion OnShortcutKeyPressed

		#region OnToolClick

		protected internal override void OnToolClick()
		{
			this.owner.Visible = false;
		}

		#endregion OnToolClick

		#region ResolveAppearancePhase

		protected override void ResolveAppearancePhase(ref ToolBase.ResolveAppearancePhaseInfo phaseInfo, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			// In the tool phase the UI role may supply the image first when the resolution order
			// puts style before. The close window bitmap is used only if the Image flag is still
			// requested after that. Clearing the flag keeps the base call from resolving the image
			// again.
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Tool )
			{
				if ( phaseInfo.ResolutionOrder.UseStyleBefore )
				{
					phaseInfo.UIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Default, AppearancePropFlags.Image );
				}

				if ( AppearancePropFlags.Image == ( requestedProps & AppearancePropFlags.Image ) )
				{
					appearance.Image = phaseInfo.Manager.CloseWindowBitmap;
					requestedProps &= ~AppearancePropFlags.Image;
				}
			}

			// Call the base class to resolve the appearance for the tool.
			//
			base.ResolveAppearancePhase( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion ResolveAppearancePhase	

		#endregion Methods

		#region Properties

		#region Public Properties

		#region UIRoleOnToolbars

		public override UIRole UIRoleOnToolbars
		{
			get
			{
                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarCloseButton);
			}
		}

		#endregion // UIRoleOnToolbars

		#endregion Public Properties	
	
		#endregion Properties

        #region CreateUIAutomationStub

        protected override ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
        {
            return new ToolbarCloseButtonToolUiaProviderStub(this);
        }

		#region ToolbarCloseButtonToolUiaProviderStub

		/// <summary>
		/// Accessibility fragment representing the CloseButtonTool on a toolbar.
		/// </summary>
		public class ToolbarCloseButtonToolUiaProviderStub : ButtonTool.ButtonToolUiaProviderStub
		{
			/// <summary>
			/// Initializes a new instance of <see cref="ToolbarCloseButtonToolUiaProviderStub"/>
			/// </summary>
			/// <param name="tool">A reference to the owning tool</param>
			internal ToolbarCloseButtonToolUiaProviderStub(ToolbarCloseButtonTool tool)
				: base(tool)
			{
			}

			/// <summary>
			/// Fixed automation id, shared by every close button tool instance.
			/// </summary>
			protected override string CreateAutomationId()
			{
				return "Close Button";
			}

			/// <summary>
			/// Gets the parent fragment of this fragment.
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetParent()
			{
				// The parent fragment is the provider of the owning toolbar, taken as an
				// UltraTaskPaneToolbar.
				return ((Infragistics.Win.UIAutomation.IProvideUIAutomation)this.TaskPaneToolbar).UIAutomationProvider;
			}

			/// <summary>
			/// Returns a reference to the owning toolbar.
			/// </summary>
			internal UltraTaskPaneToolbar TaskPaneToolbar
			{
				get { return this.Tool.OwningToolbarBase as UltraTaskPaneToolbar; }
			}
		}

		#endregion //ToolbarCloseButtonToolUiaProviderStub

		#endregion //CreateUIAutomationStub
	}
}
