using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Drawing.Design;

using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;


namespace Infragistics.Win.UltraWinToolbars
{
	#region MdiMergePlaceholderTool Class

	/// <summary>
	/// A tool that serves as the parent tool for MDI merged tools.
	/// </summary>
	/// <remarks>
	/// <para class="body">If <see cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.ShowFullMenusDelay"/> is set to 0, any MDI merged tools in the UltraToolbarsManager's Tools collection before the MdiMergePlaceholderTool will be placed on a menu's top level while any MDI merged tools after the MdiMergePlaceholderTool will be placed on the menu's submenus.</para>
	/// <para class="body">If there is a MdiMergePlaceholderTool on a menu, MDI merged tools will be placed above or below the MdiMergePlaceholderTool based on the order in which the tools are added to Tools collection.</para>
	/// </remarks>
	[Serializable()]
	public sealed class MdiMergePlaceholderTool : ToolBase, ISerializable
	{
        #region CreateUIAutomationStub
		/// <summary>
		/// Returns an instance of an object used to handle UI Automation requests. UI Automation is a standard UI
		/// automation framework for programs such as accessibility aids. Override to provide your own stub that
		/// handles UI Automation requests for this instance of a <see cref="ToolBase"/>.
		/// </summary>
		/// <returns>An instance of an object that handles UI Automation requests for this instance of a <see cref="ToolBase"/>.</returns>
		protected override ToolBase.ToolBaseUiaProviderStub CreateUIAutomationStub()
		{
			// The placeholder uses its own stub type. That stub forwards each request to the stub
			// of the current underlying tool.
			return new MdiMergePlaceholderToolUiaProviderStub(this);
		}
        #endregion //CreateUIAutomationStub


		/// <summary>
		/// Only code in this assembly can create a placeholder through this constructor. Clone uses
		/// it with the same key.
		/// </summary>
		internal MdiMergePlaceholderTool(string key) : base(key) 
		{
		}

		/// <summary>
		/// The runtime calls this constructor during ISerializable deserialization. The base
		/// restores all state, since this class declares no fields of its own.
		/// </summary>
		private MdiMergePlaceholderTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		/// <summary>
		/// LinkDemand requires the immediate caller to hold the SerializationFormatter permission.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{ 
			// This forwards to the inherited GetObjectData. What is written is exactly what the
			// private constructor hands back to base.
			this.GetObjectData(info, context);
		}

		
		
		#region DefaultBackColor
		/// <summary>
		/// Gets the default value of the <see cref="ToolBase.BackColor"/> property.
		/// </summary>
		protected internal override Color DefaultBackColor
		{
			get
			{
				// The child is read into a local before attaching. The value therefore comes from
				// the tool that was underlying on entry, whatever UnderlyingTool reports while
				// attached. The same order is used by every getter that pairs a local child with
				// attach and undo.
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				Color result;
				// Without an underlying tool the base back color is returned and nothing is
				// attached.
				if (child != null)
				{
					try
					{
						// AttachToUnderlyingTool runs before the child is asked for its value. The
						// tool it returns is kept so the finally block can call
						// AttachToUnderlyingTool on it again. Almost every forwarding member in
						// this class repeats this pairing. Keep the call and its undo inside one
						// try/finally, or an exception thrown by the child would skip the undo
						// call.
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultBackColor;
					}
					finally
					{
						// A null return means there is nothing to hand back. The undo call only
						// runs on a tool that AttachToUnderlyingTool actually returned, so it
						// never runs on null.
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return base.DefaultBackColor;

				return result;
			}
		} 
		#endregion DefaultBackColor

		#region DefaultForeColor
		/// <summary>
		/// Gets the default value of the <see cref="ToolBase.ForeColor"/> property.
		/// </summary>
		protected internal override Color DefaultForeColor
		{
			get
			{
				ToolBase child = UnderlyingTool;
				ToolBase parentTool = null;
				Color result;
				// Without an underlying tool the base fore color is returned and nothing is
				// attached.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultForeColor;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return base.DefaultForeColor;

				return result;
			}
		} 
		#endregion DefaultForeColor

		#region DefaultImage
		/// <summary>
		/// Gets the default image of the tool.
		/// </summary>
		protected internal override Image DefaultImage
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// This is read directly, without the attach and undo pair used for the colors.
				if (child != null)
					return child.DefaultImage;

				return base.DefaultImage;
			}
		}
		#endregion DefaultImage

		#region DefaultAllowMultipleInstances
		/// <summary>
		/// Gets whether multiple instances of the tool are allowed by default.
		/// </summary>
		protected internal override bool DefaultAllowMultipleInstances
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// With no underlying tool this reports true, so a bare placeholder never forbids
				// multiple instances. Otherwise the child's setting is used.
				return child == null || child.DefaultAllowMultipleInstances;
			}
		}
		#endregion DefaultAllowMultipleInstances

		#region ButtonStyle
		/// <summary>
		/// Gets the button style of the tool.
		/// </summary>
		internal override UIElementButtonStyle ButtonStyle
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base supplies the button style.
				if (child != null)
					return child.ButtonStyle;

				return base.ButtonStyle;
			}
		}
		#endregion ButtonStyle

		#region IsVisibleOnVerticalToolbars
		/// <summary>
		/// Gets whether the user can drag the tool onto a vertical <see cref="UltraToolbar"/>.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get 
			{
				ToolBase child = this.UnderlyingTool;
				// Debug.Assert only fires in debug builds. Release builds reach the fallback below
				// when no underlying tool is attached, so that fallback must stay.
				Debug.Assert(child != null, "Why is this null.");

				if (child != null)
					return child.IsVisibleOnVerticalToolbars;

				return base.IsVisibleOnVerticalToolbars;
			}
		}
		#endregion IsVisibleOnVerticalToolbars

		#region DefaultIsFirstInGroup
		/// <summary>
		/// [Hidden].
		/// Gets the default value of the <see cref="ToolBase.IsFirstInGroup"/> property.
		/// </summary>
		protected internal override bool DefaultIsFirstInGroup 
		{
			get
			{
				ToolBase child = UnderlyingTool;
				ToolBase parentTool = null;
				bool result;

				// Without an underlying tool the base decides whether this tool starts a group.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultIsFirstInGroup;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return base.DefaultIsFirstInGroup;

				return result;
			}
		}
		#endregion DefaultIsFirstInGroup

		#region IsVisibleOnToolbars
		/// <summary>
		/// Gets whether the user can drag the tool onto a <see cref="UltraToolbar"/>.
		/// </summary>
		protected internal override bool IsVisibleOnToolbars
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				// Debug.Assert is compiled only into debug builds. In release, a missing
				// underlying tool gets the base value.
				Debug.Assert(child != null, "Why is this null.");

				if (child != null)
					return child.IsVisibleOnToolbars;

				return base.IsVisibleOnToolbars;
			}
		}
		#endregion IsVisibleOnToolbars

		#region IsVisibleOnToolbar
		/// <summary>
		/// Gets whether the tool is visible on the specified toolbar.
		/// </summary>
		/// <param name="toolbar">The toolbar.</param>
		internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
		{
			ToolBase child = this.UnderlyingTool;

			// The check against this guards against UnderlyingTool resolving to the placeholder
			// itself. Forwarding in that case would call this override again without end, so it
			// falls through to base instead.
			if (child != null && child != this)
				return child.IsVisibleOnToolbar(toolbar);

			return base.IsVisibleOnToolbar(toolbar);
		}
		#endregion IsVisibleOnToolbar

		#region DefaultCaption
		/// <summary>
		/// [Hidden].
		/// Gets the default value of the <see cref="ToolBase.Caption"/> property.
		/// </summary>
		protected internal override string DefaultCaption
		{
			get
			{
				ToolBase child = UnderlyingTool;
				// Debug.Assert is debug-only. In release, a missing underlying tool yields an
				// empty caption, not the base default.
				Debug.Assert(child != null, "Why is this null.");
									
				if (child != null)
					return child.DefaultCaption;

				// Without an underlying tool the caption default is an empty string, never null.
				return String.Empty;
			}
		}
		#endregion DefaultCaption

		#region IsPressed
		/// <summary>
		/// [Hidden] Indicates whether the tool button is pressed from by the mouse.
		/// </summary>
		/// <remarks>
		/// This simply returns the value of the <see cref="UIElementButton.IsPressed"/> property of the <see cref="UIElementButton"/> associated with this tool.
		/// </remarks>
		protected internal override bool IsPressed
		{
			get 
			{
				ToolBase child = this.UnderlyingTool;
				Debug.Assert(child != null, "Why is this null.");

				// A placeholder with no underlying tool never reports itself as pressed.
				return child != null ? child.IsPressed : false;
			}
		}
		#endregion IsPressed

		#region CanActivate
		/// <summary>
		/// [Hidden] Gets whether the tool can be activated.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool CanActivate
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;
				// Without an underlying tool the placeholder cannot be activated. False is
				// returned without attaching.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.CanActivate;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				return result;
			}
		}
		#endregion CanActivate

		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// [Hidden] Gets a value indicating whether an instance of this tool displays its caption text when on a toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Tools of type <see cref="ButtonTool"/>, <see cref="StateButtonTool"/> and <see cref="ToolbarSettingsTool"/> return <b>true</b>. 
		/// Other tool types override this property to return the appropriate value. </p>
		/// </remarks>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get 
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;

				// Without an underlying tool no caption text is reported for toolbars. The base
				// default is not consulted.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultInstanceDisplaysTextOnToolbars;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				return result;
			}
		}
		#endregion DefaultInstanceDisplaysTextOnToolbars

		#region DefaultInstanceDisplaysTextOnMenus
		/// <summary>
		/// [Hidden] Gets a value indicating whether an instance of this tool displays its caption text when on a menu.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnMenus
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;

				// Without an underlying tool no caption text is reported for menus.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultInstanceDisplaysTextOnMenus;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				return result;
			}
		}
		#endregion DefaultInstanceDisplaysTextOnMenus

		#region DefaultInstanceDisplaysImageOnToolbars
		/// <summary>
		/// [Hidden] Gets a value indicating whether an instance of this tool displays its image when on a toolbar.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;

				// Without an underlying tool no image is reported for toolbars.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultInstanceDisplaysImageOnToolbars;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				return result;
			}
		}
		#endregion DefaultInstanceDisplaysImageOnToolbars

		#region DefaultInstanceDisplaysImageOnMenus
		/// <summary>
		/// [Hidden] Gets a value indicating whether an instance of this tool displays its image when on a menu.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnMenus
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;

				// Without an underlying tool no image is reported for menus.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultInstanceDisplaysImageOnMenus;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				return result;
			}
		}
		#endregion DefaultInstanceDisplaysImageOnMenus

		#region MdiMergePlaceholderToolUiaProviderStub class
        /// <summary>
		/// Handles requests by UI Automation client applications for UI Automation properties and patterns
		/// supported by the <see cref="MdiMergePlaceholderTool"/>.
		/// </summary>
		public class MdiMergePlaceholderToolUiaProviderStub : ToolBase.ToolBaseUiaProviderStub
		{
			#region Constructor

			internal MdiMergePlaceholderToolUiaProviderStub(MdiMergePlaceholderTool tool)
				: base(tool)
			{
			}
	
			#endregion Constructor

			#region Methods

				#region GetAutomationId
				/// <summary>
				/// Called by the UI Automation framework to get the value for the AutomationId property.
				/// </summary>
				/// <returns></returns>
				protected override string GetAutomationId()
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					if (stub != null)
						return stub.GetAutomationIdInternal();

					return base.GetAutomationId();
				}
				#endregion //GetAutomationId


				#region GetAcceleratorKey
				/// <summary>
				/// Called by the UI Automation framework to get the value for the AcceleratorKey property.
				/// </summary>
				/// <returns></returns>
				protected override string GetAcceleratorKey()
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					if (stub != null)
						return stub.GetAcceleratorKeyInternal();

					return base.GetAcceleratorKey();
				}
				#endregion //GetAcceleratorKey


				#region GetControlType
				/// <summary>
				/// Called by the UI Automation framework to get the value for the ControlType property.
				/// </summary>
				/// <returns></returns>
				public override System.Windows.Automation.ControlType GetControlType()
				{
				   ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					if (stub != null)
						return stub.GetControlType();

					// With no underlying stub the control type is Custom, not the base value.
					return System.Windows.Automation.ControlType.Custom;
				}
				#endregion //GetControlType


				#region GetDefaultName
				/// <summary>
				/// Called by the UI Automation framework to get the accessible name of the <see cref="MdiMergePlaceholderTool"/>.
				/// </summary>
				/// <returns></returns>
				protected internal override string GetDefaultName()
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					if (stub != null)
						return stub.GetDefaultNameInternal();

					return base.GetDefaultName();
				}
				#endregion // GetDefaultName
		

				#region GetFirstChild
				/// <summary>
				/// Called by the UI Automation framework to get the first child element in a collection of child elements.
				/// </summary>
				/// <returns>An object that implements <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
				/// that represents the first child element in a collection of child elements.</returns>
				public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					// Without an underlying tool the placeholder exposes no UI Automation
					// children.
					if (null != stub)
						return stub.GetFirstChild();

					return null;
				}
				#endregion //GetFirstChild


				#region GetIsEnabled
				/// <summary>
				/// Called by the UI Automation framework to get the value for the IsEnabled property.
				/// </summary>
				/// <returns></returns>
				protected override bool GetIsEnabled()
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					if (stub != null)
						return stub.GetIsEnabledInternal();

					return base.GetIsEnabled();
				}
				#endregion //GetIsEnabled
			

				#region GetIsKeyboardFocusable
				/// <summary>
				/// Called by the UI Automation framework to get the value for the IsKeyboardFocusable property.
				/// </summary>
				/// <returns></returns>
				protected override bool GetIsKeyboardFocusable()
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					if (stub != null)
						return stub.GetIsKeyboardFocusableInternal();

					return base.GetIsKeyboardFocusable();
				}
				#endregion //GetIsKeyboardFocusable


				#region GetIsOffscreen
				/// <summary>
				/// Called by the UI Automation framework to determine if the control is located off the screen.
				/// </summary>
				/// <param name="isOffScreen">This contains information whether the control is offscreen.</param>
				/// <returns>Returns false to prevent automation frameworks from relying on its value.</returns>
				protected override bool GetIsOffscreen(out bool isOffScreen)
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					// The out value always comes from one provider: either the underlying stub or
					// the base.
					if (stub != null)
						return stub.GetIsOffscreenInternal(out isOffScreen);

					return base.GetIsOffscreen(out isOffScreen);
				}
				#endregion //GetIsOffscreen


				#region GetLastChild
				/// <summary>
				/// Called by the UI Automation framework to get the last child element in a collection of child elements.
				/// </summary>
				/// <returns>An object that implements <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/>
				/// that represents the last child element in a collection of child elements.</returns>
				public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					// Without an underlying tool there is no last child, matching GetFirstChild.
					if (null != stub)
						return stub.GetLastChild();

					return null;
				}
				#endregion //GetLastChild


				#region GetPatternProvider
				/// <summary>
				/// Called by the UI Automation framework to get an implementation of a control pattern
				/// supported by the <see cref="Infragistics.Win.UltraWinToolbars.MdiMergePlaceholderTool"/>.
				/// </summary>
				/// <param name="patternId">The identifier for the control pattern.</param>
				/// <returns>If the specified pattern is supported by the control, this returns an object that implements
				/// the specified control pattern; otherwise, it returns null.</returns>
				public override object GetPatternProvider(AutomationPatternIds patternId)
				{
					ToolBase.ToolBaseUiaProviderStub stub = this.UnderlyingToolStub;

					// Without an underlying tool no control pattern is supported, whatever
					// patternId is asked for.
					if (null != stub)
						return stub.GetPatternProvider(patternId);

					return null;
				}
				#endregion //GetPatternProvider
		 

			#endregion Methods

            #region Properties

            private ToolBase.ToolBaseUiaProviderStub UnderlyingToolStub
			{
				get
				{
					// The underlying tool is looked up on every request and not cached. The stub
					// therefore follows whichever tool is underlying at that moment. A null tool
					// yields a null stub, and each caller then uses its own fallback.
					ToolBase tool = this.Tool.UnderlyingTool;

					if (tool == null)
						return null;

					// This returns the underlying tool's own stub. The placeholder then reports
					// that tool's automation id, name, enabled state and children.
					return tool.AutomationProviderStub;
				}
			}

			#endregion Properties
		}
		#endregion MdiMergePlaceholderToolUiaProviderStub class

		#region IsMdiMergeTool
        /// <summary>
        /// Returns true of there is an MDI container so that sub tools actually get merged into the parent MDI menu.
        /// </summary>
		internal override bool IsMdiMergeTool
		{
			get
			{				
				// This is always true, whether or not an underlying tool is attached.
				return true;
			}
		}
		#endregion //IsMdiMergeTool

		#region CalculateLogicalSizeOfToolInstance
		/// <summary>
		/// Returns the size of an instance of this tool used in the MeasureToolInstance method. For normal tools this is simply
		/// the size of the <see cref="UIElement.RectInsideBorders"/> of the child UIElemetns of the <see cref="PopupMenuToolInstance"/>.
		/// For the ToolbarButtonGroupListTool as well as ControlContainerTools, this will include the size of the label as well as
		/// the size of the contained control.
		/// </summary>
		/// <returns></returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			Size result;
			// Without an underlying tool the logical size is Size.Empty, and nothing is attached.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.CalculateLogicalSizeOfToolInstance();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return Size.Empty;

			return result;
		}
		#endregion //CalculateLogicalSizeOfToolInstance

		#region Clone
		/// <summary>
		/// Makes a copy of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">True if the instance should be cloned.</param>
		/// <returns>A new instance of a MdiMergePlaceholderTool based on this instance</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// The copy keeps the same key. InitializeFrom then copies state from this instance,
			// honouring cloneNewInstance.
			MdiMergePlaceholderTool newTool = new MdiMergePlaceholderTool(this.Key);
			newTool.InitializeFrom(this, cloneNewInstance);
			return newTool;
		}
		#endregion //Clone

		#region InternalSetToolWithContainedControl
		/// <summary>
		/// Used to set the <see cref="ToolWithContainedControl"/> property to another tool instance
		/// </summary>
		/// <param name="tool"></param>
		protected internal override void InternalSetToolWithContainedControl(ToolBase tool)
		{
			// Set contained control on the underlying tool so we don't put it on the parent tool...
			ToolBase underlyingTool = this.UnderlyingTool;

			if (null != underlyingTool)
			{
				// The contained-control link is stored on the underlying tool, and the method
				// returns without touching the placeholder. Only when no tool is attached does the
				// placeholder keep the link itself.
				underlyingTool.InternalSetToolWithContainedControl(tool);
				return;
			}

			base.InternalSetToolWithContainedControl(tool);
		}
		#endregion //InternalSetToolWithContainedControl

		#region IsControlContainer
		/// <summary>
		/// Returns true if we have a contained control
		/// </summary>
		public override bool IsControlContainer
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				// A placeholder with no underlying tool is never a control container.
				return child != null ? child.IsControlContainer : false;
			}
		}
		#endregion //IsControlContainer

		#region IsContainedControlShared
		/// <summary>
		/// Gets whether the <see cref="ToolBase.Control"/> is shared with multiple <see cref="ToolBase"/> instances.
		/// In other words, whether the <see cref="ToolBase.Control"/> can be used with more than one <see cref="UltraToolbarsManager"/>.
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base decides whether the control is shared.
				if (child != null)
					return child.IsContainedControlShared;

				return base.IsContainedControlShared;
			}
		}
		#endregion //IsContainedControlShared

		#region IsEditValueNullable
		/// <summary>
		/// Indicates whether the <see cref="EditValue"/> can by null.
		/// </summary>
		protected internal override bool IsEditValueNullable
		{
			get 
			{
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base decides whether the edit value may be null.
				if (child != null)
					return child.IsEditValueNullable;

				return base.IsEditValueNullable;
			}
		}
		#endregion //IsEditValueNullable

		#region UIRoleForEditArea
		/// <summary>
		/// Returns the UIRoleBase whose image background are to be used for edit area
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Infragistics.Win.AppStyling.UIRole UIRoleForEditArea
		{
			get 
			{
				ToolBase child = null;
				try 
				{
					// Here the order is reversed: the attach happens first and UnderlyingTool is
					// read afterwards. The role comes from whatever tool is underlying while
					// attached. The attach and undo pair also runs when no underlying tool exists,
					// and then null is returned.
					child = this.AttachToUnderlyingTool();

					ToolBase underlying = this.UnderlyingTool;

					// see if we have an underlying tool
					if (underlying != null)
						return underlying.UIRoleForEditArea;

				}
				finally
				{
					if (child != null)
						child.AttachToUnderlyingTool();
				}

				return null;
			}
		}
		#endregion //UIRoleForEditArea

		#region Editor
		/// <summary>
		/// [Hidden].
		/// Returns the editor for this tool if one has been set, or null otherwise.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool there is no editor. Null is returned rather than the
				// base editor.
				if (child != null)
					return child.Editor;
		
				return null;
			}
		}
		#endregion Editor

		#region Control 

		/// <summary>
		/// Gets or sets a Control contained within the Control Container
		/// </summary>
		/// <remarks>
		/// <p class="body">The Control property of the ControlContainerTool acts as a convenience property that enables you to easily get or set the Control contained within the ControlContainerTool.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override	Control Control
		{
			get 
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				Control result;
				// Without an underlying tool the getter returns null, even if a control was set on
				// the placeholder through the setter's fallback.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.Control;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return null;

				return result;
			}
			set 
			{
				// Unlike the getter, the setter does not wrap the call in attach and undo. The
				// value goes to the underlying tool, or to the placeholder only when none exists.
				// A control set on a bare placeholder is not moved later by this code.
				ToolBase child = this.UnderlyingTool;
				if (child != null)
					child.Control = value;
				else
					base.Control = value;
			}
		}
		#endregion Control

		#region EditType
		/// <summary>
		/// Gets the <see cref="System.Type"/> of control used for editing.
		/// </summary>
		protected internal override System.Type EditType
		{
			get
			{
				ToolBase child = UnderlyingTool;
				// Debug.Assert is debug-only. Without an underlying tool, release builds return
				// the base edit type.
				Debug.Assert( null != child, "Why is this null." );
									

				if (null != child)
					return child.EditType;

				return base.EditType;
			}
		}
		#endregion EditType

		#region EditValue
		/// <summary>
		/// Gets or sets the value of the editor.
		/// </summary>
		protected internal override object EditValue
		{
			get
			{
				ToolBase child = UnderlyingTool;
				Debug.Assert(child != null, "Why is this null.");
				
				// With no underlying tool the value reads as null, whether or not the editor value
				// is nullable.
				if (child != null)
					return child.EditValue;

				return null;

			}
			set
			{
				ToolBase child = UnderlyingTool;
				
				if (child != null)
				{
					child.EditValue = value;
					return;
				}
				else
				{
					// With no underlying tool there is nothing to store the value in, so setting
					// it throws NotSupportedException. The value is never written to the
					// placeholder. The getter returns null in the same situation.
					string message = Shared.SR.GetString( "LE_V2_Exception_21" );
					throw new NotSupportedException( message );
				}
			}
		}
		#endregion EditValue

		#region IsLabelHeader
		/// <summary>
		/// Determines if the underlying tool is a label tool header used in conjunction with a control container tool; read-only,
		/// defaults to false.
		/// </summary>
		internal override bool IsLabelHeader
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base decides whether this is a label header.
				if (child != null)
					return child.IsLabelHeader;

				return base.IsLabelHeader;
			}
		}
		#endregion //IsLabelHeader

		#region ToolWithContainedControl 
		/// <summary>
		/// Gets the tool with the contained control or null if no other tool is using the control.
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl 
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				ToolBase result;
				// Without an underlying tool no tool holds the contained control, and nothing is
				// attached.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.ToolWithContainedControl;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return null;

				return result;
			}
		}
		#endregion ToolWithContainedControl

        #region Bounds
        /// <summary>
        /// Returns the <see cref="Rectangle"/> of <see cref="Infragistics.Win.UltraWinToolbars.ToolInstance.PopupMenuToolInstance"/> , <see cref="Infragistics.Win.UltraWinToolbars.ToolInstance.ToolbarToolInstance"/> or <see cref="Infragistics.Win.UltraWinToolbars.ToolInstance.RibbonToolInstance"/>.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                ToolBase child = this.UnderlyingTool;
                ToolBase parentTool = null;
                Rectangle result;
                // Without an underlying tool the bounds are Rectangle.Empty.
                if (child != null)
                {
                    try
                    {
                        parentTool = this.AttachToUnderlyingTool();
                        result = child.Bounds;
                    }
                    finally
                    {
                        if (parentTool != null)
                            parentTool.AttachToUnderlyingTool();
                    }
                }
                else
                    return Rectangle.Empty;

                return result;
            }
        } 
        #endregion Bounds

		#region AccessibleChildCount
		/// <summary>
		/// Gets the number of accessible child objects that belong to this tool
		/// </summary>
		protected internal override int AccessibleChildCount 
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				
				// Without an underlying tool the placeholder has no accessible children.
				if (null != child)
					return child.AccessibleChildCountInternal;

				return 0;
			}
		}
		#endregion AccessibleChildCount

		#region GetAccessibleChild
		/// <summary>
		/// Returns the specified accessible child 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		protected internal override AccessibleObject GetAccessibleChild(int index)
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			AccessibleObject result;
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					// The index is passed through unchanged. Any range check belongs to the child.
					// Without a child the result is null for every index.
					result = child.GetAccessibleChildInternal(index);
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;
			
			return result;
		}
		#endregion GetAccessibleChild

		#region DefaultAccessibleRole
		/// <summary>
		/// Gets the role of the accessible object based on the tool type.
		/// </summary>
		protected override AccessibleRole DefaultAccessibleRole 
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				
				// Without an underlying tool the accessible role is None.
				if (null != child)
					return child.DefaultAccessibleRoleInternal;

				return AccessibleRole.None;
			}
		}
		#endregion DefaultAccessibleRole


        #region DefaultSize
        /// <summary>
        /// Gets the default size of the tool. 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The default implementation returns the <see cref="Size.Empty"/> constructor, which means
        /// that the value will be calculated based on the <see cref="UltraToolbarsManager.ToolbarsSettings"/>.
        ///    </para>
        /// </remarks>
        public override System.Drawing.Size DefaultSize
        {
            get
            {
            ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			Size result;
				// Without an underlying tool the default size is Size.Empty.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.DefaultSize;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return Size.Empty;

				return result;
			}
        }
        #endregion DefaultSize

		#region DefaultAction
		/// <summary>
		/// Gets the default action of the object based on the tool type.
		/// </summary>
		protected override string DefaultAction 
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool there is no default action text.
				if (null != child)
					return child.DefaultActionInternal;

				return null;
			}
		}
		#endregion DefaultAction

		#region DoDefaultAction
		/// <summary>
		/// Performs the default action of the object based on the tool type.
		/// </summary>
		protected override void DoDefaultAction()
		{
			// With no underlying tool the default action does nothing.
			ToolBase child = this.UnderlyingTool;

			if (null != child)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					child.DoDefaultActionInternal();
				}
				finally
				{
					if (null != parentTool)
						parentTool.AttachToUnderlyingTool();
				}
			}
		}
		#endregion DoDefaultAction

		#region Navigate
		/// <summary>
		/// Returns this tool's accessibily object.
		/// </summary>
		/// <param name="navdir"></param>
		/// <returns></returns>
		protected override AccessibleObject Navigate( AccessibleNavigation navdir ) 
		{
			ToolBase child = this.UnderlyingTool;

			if (null != child)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					// The return expression is evaluated before the undo in the finally block, so
					// navigation runs while attached.
					return child.NavigateInternal(navdir);
				}
				finally
				{
					if (null != parentTool)
						parentTool.AttachToUnderlyingTool();
				}	
			}

			// Without an underlying tool, navigation is answered by the base.
			return base.Navigate(navdir);
		}
		#endregion Navigate

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a subobject has been changed.
		/// </summary>
		/// <param name="propChange">Indicates which subobject has changed and other change detail.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Pass it to the base to raise the PropertyChanged events
			//
			this.NotifyPropChange(PropertyIds.Tool, propChange);					
		}
		#endregion //OnSubObjectPropChanged

		#region OnCustomizeModeEnd
		/// <summary>
		/// Notification that we are leaving customization mode.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
			ToolBase child = this.UnderlyingTool;

			// With no underlying tool the customize-end notification is dropped.
			if (null != child)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					child.OnCustomizeModeEnd();
				}
				finally
				{
					if (null != parentTool)
						parentTool.AttachToUnderlyingTool();
				}
			}
		}
		#endregion OnCustomizeModeEnd

		#region OnCustomizeModeBegin
		/// <summary>
		/// Notification that we are entering customization mode.
		/// </summary>
		protected internal override void OnCustomizeModeBegin()
		{
			ToolBase child = this.UnderlyingTool;

			// With no underlying tool the customize-begin notification is dropped.
			if (null != child)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					child.OnCustomizeModeBegin();
				}
				finally
				{
					if (null != parentTool)
						parentTool.AttachToUnderlyingTool();
				}
			}
		}
		#endregion OnCustomizeModeBegin

		#region OnActivate
		/// <summary>
		/// Notification that the tool has been activated.
		/// </summary>
		protected internal override void OnActivate()
		{
			ToolBase child = this.UnderlyingTool;

			// With no underlying tool the activation notification is dropped.
			if (null != child)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					child.OnActivate();
				}
				finally
				{
					if (null != parentTool)
						parentTool.AttachToUnderlyingTool();
				}
			}
		}
		#endregion OnActivate

		#region PreferredRibbonToolSizeInfo

		/// <summary>
		/// The preferred <see cref="ToolSizeInfo"/> on a <see cref="RibbonGroup"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The default implementation returns the <see cref="ToolSizeInfo"/> instance 
		/// corresponding to the <see cref="DefaultPreferredSizeOnRibbon"/>. This property always returns the
		/// setting from the current instance of the Tool.</para>
		/// </remarks>
		protected internal override ToolSizeInfo PreferredRibbonToolSizeInfo
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;

				ToolSizeInfo result;
				// Without an underlying tool the base supplies the ribbon size info.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.PreferredRibbonToolSizeInfo;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return base.PreferredRibbonToolSizeInfo;

				return result;
			}
		}
		#endregion //PreferredRibbonToolSizeInfo

		#region GetLargerToolSizeInfo
		/// <summary>
		/// Returns the next larger <see cref="ToolSizeInfo"/> relative to the specified one.
		/// </summary>
		/// <param name="toolSizeInfo">The current size info.</param>
		protected internal override ToolSizeInfo GetLargerToolSizeInfo(ToolSizeInfo toolSizeInfo)
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			ToolSizeInfo result;
			// Without an underlying tool this returns null, not the size info passed in. Callers
			// must handle null.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetLargerToolSizeInfo(toolSizeInfo);
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
		}
		#endregion //GetLargerToolSizeInfo

		#region GetSmallerToolSizeInfo
		/// <summary>
		/// Returns the next smaller <see cref="ToolSizeInfo"/> relative to the specified one.
		/// </summary>
		/// <param name="toolSizeInfo">The current size info.</param>
		protected internal override ToolSizeInfo GetSmallerToolSizeInfo(ToolSizeInfo toolSizeInfo)
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			ToolSizeInfo result;
			// Without an underlying tool this returns null, not the size info passed in.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetSmallerToolSizeInfo(toolSizeInfo);
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
		}
		#endregion //GetSmallerToolSizeInfo

		#region IsVisibleOnRibbonGroup

		/// <summary>
		/// Gets a boolean indicating if the tool is visible on the <see cref="UltraRibbon"/> AND is visible on a <see cref="RibbonGroup"/>.
		/// </summary>
		protected internal override bool IsVisibleOnRibbonGroup
		{
			get
			{
				ToolBase child = this.UnderlyingTool;
				
				// Without an underlying tool the base decides ribbon group visibility.
				if (child != null)
					return child.IsVisibleOnRibbonGroup;

				return base.IsVisibleOnRibbonGroup;
			}
		}
		
		#endregion //IsVisibleOnRibbonGroup

		#region GetColorRemapTable
		/// <summary>
		/// Returns the color remap table used when drawing the specified image.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="isOnToolbar">True if the tool is on a toolbar.</param>
		/// <param name="isHotTracked">True if the tool is hot tracked.</param>
		protected internal override System.Drawing.Imaging.ColorMap[] GetColorRemapTable(object image, bool isOnToolbar, bool isHotTracked)
		{
			ToolBase child = this.UnderlyingTool;

			// Without an underlying tool there is no color remap table, and null is returned.
			if (child != null)
				return child.GetColorRemapTable(image, isOnToolbar, isHotTracked);

			return null;
		}
		#endregion //GetColorRemapTable

		#region GetVerticalToolbarUIElementType

        /// <summary>
        /// Returns the <see cref="Type"/> parameter to be passed to the constructor
        /// of the <see cref="UIElement"/> based object that is used to display instances
        /// of this tool on toolbars that vertical in nature. If the tool does not display
        /// an element then null should be returned.
        /// </summary>
        protected internal override Type GetVerticalToolbarUIElementType()
        {
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			Type result;
			// Without an underlying tool no element type is reported for vertical toolbars.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetVerticalToolbarUIElementType();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
        }
		#endregion //GetVerticalToolbarUIElementType

		#region GetVerticalToolbarUIElement

        /// <summary>
        /// Returns a tool instance UIElement-based object that
        /// is used to display instances of this tool on toolbars that vertical in nature.
        /// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent element of the MenuToolUIElement.</param>
		/// <param name="previousElement">The element that precedes this element. This will only be non
		/// null if the child element implements ISplitterResizableChainElement.</param>
		/// <param name="drawAsActive">A boolean which determines whether MenuToolUIElements drawn for MenuTools are drawn as active. Generally this is used to distinguish 
		/// between popup menus that are dislayed from a toolbar therefore should be shown as active.</param>
		/// <param name="drawAsPressed">Indicates whether the element will be drawn hot tracked or pressed.</param>
		/// <returns>ToolbarToolUIElement-based object</returns>
        protected internal override UIElement GetVerticalToolbarUIElement(
			ToolBase tool, 
			UIElement parentElement, 
			UIElement previousElement,
			bool drawAsActive, 
			bool drawAsPressed)
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			UIElement result;
			// Without an underlying tool no element is created for vertical toolbars.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetVerticalToolbarUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
		}
		#endregion //GetVerticalToolbarUIElement


		#region GetToolbarUIElementType

        /// <summary>
        /// Returns the <see cref="Type"/> parameter to be passed to the constructor
        /// of the <see cref="UIElement"/> based object that is used to display instances
        /// of this tool on toolbars. If the tool does not display
        /// an element then null should be returned.
        /// </summary>
        protected internal override Type GetToolbarUIElementType()
        {
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			Type result;
			// Without an underlying tool no element type is reported for toolbars.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetToolbarUIElementType();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
        }
		#endregion //GetToolbarUIElementType

		#region GetToolbarUIElement

        /// <summary>
        /// Returns a tool instance UIElement-based object that
        /// is used to display instances of this tool on toolbars that are horizontal in nature.
        /// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent element of the MenuToolUIElement.</param>
		/// <param name="previousElement">The element that precedes this element. This will only be non
		/// null if the child element implements ISplitterResizableChainElement.</param>
		/// <param name="drawAsActive">A boolean which determines whether MenuToolUIElements drawn for MenuTools are drawn as active. Generally this is used to distinguish 
		/// between popup menus that are dislayed from a toolbar therefore should be shown as active.</param>
		/// <param name="drawAsPressed">Indicates whether the element will be drawn hot tracked or pressed.</param>
		/// <returns>ToolbarToolUIElement-based object</returns>
        protected internal override UIElement GetToolbarUIElement(
			ToolBase tool, 
			UIElement parentElement, 
			UIElement previousElement,
			bool drawAsActive, 
			bool drawAsPressed)
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;					 
			UIElement result;
			// Without an underlying tool no element is created for toolbars.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();					 
					result = child.GetToolbarUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
		}
		#endregion //GetToolbarUIElement

		#region GetRibbonToolUIElementType

        /// <summary>
        /// Returns the <see cref="Type"/> parameter to be passed to the constructor
        /// of the <see cref="UIElement"/> based object that is used to display instances
        /// of this tool. If the tool does not display
        /// an element then null should be returned.
        /// </summary>
        protected internal override Type GetRibbonToolUIElementType()
        {
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			Type result;
			// Without an underlying tool no element type is reported for ribbons.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetRibbonToolUIElementType();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
        }
		#endregion //GetRibbonToolUIElementType

		#region GetRibbonToolUIElement

        /// <summary>
        /// Returns a tool instance UIElement-based object.
        /// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent element of the MenuToolUIElement.</param>
		/// <param name="previousElement">The element that precedes this element. This will only be non-null if the child element implements ISplitterResizableChainElement.</param>
		/// <param name="drawAsActive">A boolean which determines whether MenuToolUIElements drawn for MenuTools are drawn as active. Generally this is used to distinguish 
		/// between popup menus that are dislayed from a toolbar therefore should be shown as active.</param>
		/// <param name="drawAsPressed">Indicates whether the element will be drawn hot tracked or pressed.</param>
		/// <returns>ToolbarToolUIElement-based object</returns>
		protected internal override UIElement GetRibbonToolUIElement(
			ToolBase tool, 
			UIElement parentElement, 
			UIElement previousElement,
			bool drawAsActive, 
			bool drawAsPressed)
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			UIElement result;
			// Without an underlying tool no element is created for ribbons.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetRibbonToolUIElement(this, parentElement, previousElement, drawAsActive, drawAsPressed);
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
		}
		#endregion //GetRibbonToolUIElement

		#region GetMenuUIElementType

        /// <summary>
        /// Returns the <see cref="Type"/> parameter to be passed to the constructor
        /// of the <see cref="UIElement"/> based object that is used to display instances
        /// of this tool. If the tool does not display
        /// an element then null should be returned.
        /// </summary>
        protected internal override Type GetMenuUIElementType()
        {
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			Type result;
			// Without an underlying tool no element type is reported for menus.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetMenuUIElementType();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
        }
		#endregion //GetMenuUIElementType

		#region GetMenuUIElement

        /// <summary>
        /// Returns a tool instance UIElement-based object.
        /// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent element of the MenuToolUIElement.</param>
		/// <param name="menuItemContext">The current object representing the lower level 
		/// UIElement to be placed within the MenuToolUIElement.</param>
		/// <returns>ToolbarToolUIElement-based object</returns>
        protected internal override UIElement GetMenuUIElement(
			ToolBase tool, 
			UIElement parentElement, 
			object menuItemContext)
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			UIElement result;
			// Without an underlying tool no element is created for menus.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetMenuUIElement(tool, parentElement, menuItemContext);
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return null;

			return result;
		}
		#endregion //GetMenuUIElement


		#region IsVisibleOnMenus
		/// <summary>
		/// [Hidden].
		/// Gets whether this tool is visible on menus.
		/// </summary>
		protected internal override bool IsVisibleOnMenus
		{
			get 
			{
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;
				// Without an underlying tool this reports false, so a bare placeholder is not
				// counted as visible on menus.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.IsVisibleOnMenus;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				return result;
			}
		}
		#endregion IsVisibleOnMenus

		#region DefaultToolTipText
		/// <summary>
		/// Gets the default value of the <see cref="ToolBase.ToolTipText"/> property.
		/// </summary>
		internal override string DefaultToolTipText
		{
			get
			{
				ToolBase child = UnderlyingTool;

				// The check against this stops the call from re-entering this override if
				// UnderlyingTool ever resolves to the placeholder itself. Without it, that
				// re-entry would recurse until the stack overflows. A self-reference falls through
				// to base.
				if (child != null && child != this)
					return child.DefaultToolTipText;

				return base.DefaultToolTipText;
			}
		}
		#endregion DefaultToolTipText

		#region ShouldDisplayToolTip
		/// <summary>
		/// [Hidden]
		/// Gets a value which indicates whether the control should
		/// display tip text when the mouse is hovering over it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool ShouldDisplayToolTip
		{
			get
			{
				ToolBase child = UnderlyingTool;
				// Debug.Assert is debug-only. The release fallback is the base value, not false.
				Debug.Assert(child != null, "Why is this null.");

				return child != null ? child.ShouldDisplayToolTip : base.ShouldDisplayToolTip;
			}
		}
		#endregion ShouldDisplayToolTip

		#region OnKeyTipActivate
		/// <summary>
		/// Notification from the UI framework that the tool's keytip has been activated.
		/// The return value will be true if the tool supports key navigation. Otherwise, the return value will be false.
		/// </summary>
		/// <returns>True if the tool will perform some action after the keytip is activated. Otherwise returns false.</returns>
		internal override bool OnKeyTipActivate()
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			bool result;
			// Without an underlying tool the base handles key tip activation.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.OnKeyTipActivate();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return base.OnKeyTipActivate();

			return result;
		}
		#endregion //OnKeyTipActivate

		#region IsStockItem
		/// <summary>
		/// [Hidden] Determines whether the tool is a stock item and stock items are being deserialized at the moment
		/// Stock items are items created by the DefineDefaultStockItems method of the UltraToolbarsManager
		/// </summary>
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool IsStockItem
		{
			get
			{
				ToolBase child = this.UnderlyingTool;

				// With no underlying tool the flag comes from the placeholder itself.
				if (child != null)
					return child.IsStockItem;

				return base.IsStockItem;
			}
			set
			{
				// With an underlying tool the flag is stored there and not on the placeholder.
				// Without one it is stored on base, and the getter then reads it back from base.
				ToolBase child = this.UnderlyingTool;
				if (child != null)
					child.IsStockItem = value;
				else
					base.IsStockItem = value;
			}
		}
		#endregion //IsStockItem

        #region DefaultMinimumSizeOnRibbon
        /// <summary>
        /// Gets the default value of the <see cref="MinimumSizeOnRibbon"/> property. This is the minimum <see cref="RibbonToolSize"/> that will be applied to this tool when <see cref="UltraRibbon.ResizeTools"/> is called.
        /// </summary>
        protected internal override RibbonToolSize DefaultMinimumSizeOnRibbon
        {
            get
            {
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base supplies the minimum ribbon size.
				if (child != null)
					return child.DefaultMinimumSizeOnRibbon;

				return base.DefaultMinimumSizeOnRibbon;
            }
        } 
        #endregion //DefaultMinimumSizeOnRibbon

        #region DefaultPreferredSizeOnRibbon
        /// <summary>
        /// Gets the default value of the <see cref="PreferredSizeOnRibbon"/> property. This is the preferred <see cref="RibbonToolSize"/> assigned to this tool when shown on a <see cref="RibbonGroup"/>.
        /// </summary>
        protected internal override RibbonToolSize DefaultPreferredSizeOnRibbon
        {
            get
            {
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base supplies the preferred ribbon size.
				if (child != null)
					return child.DefaultPreferredSizeOnRibbon;

				return base.DefaultPreferredSizeOnRibbon;
            }
        } 
        #endregion //DefaultPreferredSizeOnRibbon

        #region CanAddToQuickAccessToolbar
        /// <summary>
        /// Determines if this tool can be added to the quick access toolbar.
        /// </summary>
        protected internal override bool CanAddToQuickAccessToolbar
        {
            get
            {
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base decides whether the tool can go on the quick
				// access toolbar.
				if (child != null)
					return child.CanAddToQuickAccessToolbar;

				return base.CanAddToQuickAccessToolbar;
            }
        }
        #endregion //CanAddToQuickAccessToolbar

        #region ResolveEditorAppearance
        /// <summary>
        /// appearance and requestedProps are passed by ref to whichever tool resolves them. Changes
        /// the child makes to either reach the caller unchanged. The returned flag is whatever that
        /// tool reports.
        /// </summary>
        protected internal override bool ResolveEditorAppearance(
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps,
            Infragistics.Win.EmbeddableEditorArea area, 
            bool hotTracking,
            string customArea)
        {
			ToolBase parentTool = null;
            try
            {
                // Both the child call and the base fallback run inside the attach and undo pair.
                // The base therefore also resolves while attached. UnderlyingTool is read only
                // after attaching, like the UIRole members.
                parentTool = this.AttachToUnderlyingTool();

				ToolBase child = this.UnderlyingTool;
				if (child != null)
					return child.ResolveEditorAppearance(ref appearance, ref requestedProps, area, hotTracking, customArea);

				return base.ResolveEditorAppearance( ref appearance, ref requestedProps, area, hotTracking, customArea );
            }
            finally
            {
                if (parentTool != null)
                    parentTool.AttachToUnderlyingTool();
            }

        } 
        #endregion //ResolveEditorAppearance

        #region CanSetDisplayStyle
        protected internal override bool CanSetDisplayStyle 
        {
            get
            {
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;
				// Without an underlying tool the display style cannot be set.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.CanSetDisplayStyle;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				// This line only returns the child's answer. The attach and undo have already
				// completed by this point.
				return result;
            }
        }
        #endregion //CanSetDisplayStyle

        #region CanSetToolWidth
        protected internal override bool CanSetToolWidth
        {
            get
            {
				ToolBase child = this.UnderlyingTool;
				ToolBase parentTool = null;
				bool result;
				// Without an underlying tool the tool width cannot be set.
				if (child != null)
				{
					try
					{
						parentTool = this.AttachToUnderlyingTool();
						result = child.CanSetToolWidth;
					}
					finally
					{
						if (parentTool != null)
							parentTool.AttachToUnderlyingTool();
					}
				}
				else
					return false;

				return result;
            }
        }
        #endregion //CanSetToolWidth


        #region DeactivateParentContainersOnKeyTipActivate
        internal override bool DeactivateParentContainersOnKeyTipActivate
        {
            get
            {
				// Without an underlying tool the base decides whether parent containers are
				// deactivated.
				ToolBase child = this.UnderlyingTool;
				if (child != null)
					return child.DeactivateParentContainersOnKeyTipActivate;

				return base.DeactivateParentContainersOnKeyTipActivate;
            }
        } 
        #endregion //DeactivateParentContainersOnKeyTipActivate

        #region KeyTipResolvedInternal
        internal override string KeyTipResolvedInternal
        {
            get
            {
                // On the quick access toolbar the placeholder's own resolved key tip is used and
                // the underlying tool is never asked. Off the toolbar, the base value is used only
                // when no underlying tool exists.
                if (!this.IsOnQat)
                {
					ToolBase child = this.UnderlyingTool;

					if (child != null)
					{
						ToolBase parentTool = null;
						try
						{
							parentTool = this.AttachToUnderlyingTool();
							// The return expression is evaluated before the finally block runs.
							// The key tip is therefore read while attached, and the undo happens
							// afterwards.
							return child.KeyTipResolvedInternal;
						}
						finally
						{
							if (parentTool != null)
								parentTool.AttachToUnderlyingTool();
						}	
					}
                }

                return base.KeyTipResolvedInternal;
            }
        } 
        #endregion //KeyTipResolvedInternal

		#region OnEnterKeyPressed

		/// <summary>
		/// Called when the Enter key is pressed on a tool and the item has focus.
		/// </summary>
		protected internal override bool OnEnterKeyPressed()
		{
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;
			bool result;
			// Without an underlying tool the Enter key reports false and nothing is attached.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.OnEnterKeyPressed();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return false;

			return result;
		}

		#endregion //OnEnterKeyPressed

        #region OnVisibleChanged

        /// <summary>
        /// Notification that the visiblity of this tool has changed
        /// </summary>
        protected internal override void OnVisibleChanged()
        {
			ToolBase child = this.UnderlyingTool;

			// With no underlying tool the visibility change is not passed on.
			if (null != child)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					child.OnVisibleChanged();
				}
				finally
				{
					if (null != parentTool)
						parentTool.AttachToUnderlyingTool();
				}
			}
 		}
        #endregion //OnVisibleChanged

        #region GetKeyTipProviders
        internal override IKeyTipProvider[] GetKeyTipProviders()
        {
			ToolBase child = this.UnderlyingTool;

			// Without an underlying tool the base supplies the key tip providers. The array comes
			// straight from the child, or from base.
			if (child != null)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					return child.GetKeyTipProviders();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}

			return base.GetKeyTipProviders();
        } 
        #endregion //GetKeyTipProviders

        #region GetKeyTipContainer
        internal override IKeyTipContainer GetKeyTipContainer()
        {
			ToolBase child = this.UnderlyingTool;

			// Without an underlying tool the base supplies the key tip container.
			if (child != null)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					return child.GetKeyTipContainer();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}

			return base.GetKeyTipContainer();
        } 
        #endregion //GetKeyTipContainer

        #region GetKeyTipLocationInfo
        internal override void GetKeyTipLocationInfo(out Point location, out ContentAlignment alignment)
        {
			ToolBase child = this.UnderlyingTool;

			if (child != null)
			{
				ToolBase parentTool = null;
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					child.GetKeyTipLocationInfo(out location, out alignment);
					return;
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			
			base.GetKeyTipLocationInfo(out location, out alignment);
        } 
		#endregion //GetKeyTipLocationInfo

        #region GetImageRect
        protected internal override Rectangle GetImageRect()
        {
			ToolBase child = this.UnderlyingTool;
			ToolBase parentTool = null;

			Rectangle result;
			// Without an underlying tool the base computes the image rectangle.
			if (child != null)
			{
				try
				{
					parentTool = this.AttachToUnderlyingTool();
					result = child.GetImageRect();
				}
				finally
				{
					if (parentTool != null)
						parentTool.AttachToUnderlyingTool();
				}
			}
			else
				return base.GetImageRect();

			return result;
        } 
        #endregion //GetImageRect

		#region DefaultTextHAlign
        protected internal override HAlign DefaultTextHAlign
        {
            get
            {
				ToolBase child = this.UnderlyingTool;

				// Without an underlying tool the base supplies the text alignment.
				if (child != null)
					return child.DefaultTextHAlign;

				return base.DefaultTextHAlign;
            }
        }
        #endregion //DefaultTextHAlign

		#region UIRoleOnMenus
        /// <summary>
        /// Returns the UIRoleBase whose image background are to be used on the menu for this item.
        /// This returns a default implementation.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This function is THREAD-SAFE because it caches its underlying style (which is that of the tool)
        /// before returning the value back to the tool.
        /// </para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                ToolBase child = null;
                try
                {
                    // Same order as UIRoleForEditArea: attach first, then read UnderlyingTool. The
                    // returned role is the one resolved while attached. The local named child
                    // holds the tool returned by the attach, not the underlying tool.
                    child = this.AttachToUnderlyingTool();

                    ToolBase underlying = this.UnderlyingTool;

                    // see if we have an underlying tool
                    if (underlying != null)
                        return underlying.UIRoleOnMenus;
                }
                finally
                {
                    if (child != null)
                        child.AttachToUnderlyingTool();
                }

                return null;
            }
        } 
        #endregion //UIRoleOnMenus

		#region UIRoleOnToolbars
        /// <summary>
        /// Returns the UIRoleBase whose image background are to be used on the toolbar for this item.
        /// This returns a default implementation.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This function is THREAD-SAFE because it caches its underlying style (which is that of the tool)
        /// before returning the value back to the tool.
        /// </para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                ToolBase child = null;
                try
                {
                    // Attach first, then read UnderlyingTool, as in UIRoleOnMenus. The undo in the
                    // finally block runs after the return value has been read.
                    child = this.AttachToUnderlyingTool();

                    ToolBase underlying = this.UnderlyingTool;

                    // see if we have an underlying tool
                    if (underlying != null)
                        return underlying.UIRoleOnToolbars;
                }
                finally
                {
                    if (child != null)
                        child.AttachToUnderlyingTool();
                }

                return null;
            }
        } 
        #endregion //UIRoleOnToolbars

		#region UIRoleOnRibbonGroups
        /// <summary>
        /// Returns the UIRoleBase whose image background are to be used on the RibbonGroup for this item.
        /// This returns a default implementation.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This function is THREAD-SAFE because it caches its underlying style (which is that of the tool)
        /// before returning the value back to the tool.
        /// </para>
        /// </remarks>
        public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
        {
            get
            {
                ToolBase child = null;
                try
                {
                    // Attach first, then read UnderlyingTool, as in the other UIRole members. When
                    // no underlying tool exists, the attach still happens and null is returned.
                    child = this.AttachToUnderlyingTool();

                    ToolBase underlying = this.UnderlyingTool;

                    // see if we have an underlying tool
                    if (underlying != null)
                        return underlying.UIRoleOnRibbonGroups;
                }
                finally
                {
                    if (child != null)
                        child.AttachToUnderlyingTool();
                }

                return null;
            }
        } 
        #endregion //UIRoleOnRibbonGroups
	}
	#endregion MdiMergePlaceholderTool Class

}
