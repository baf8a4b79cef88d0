/*
 * Persists the dock manager's settings and runs its navigator window. GetObjectData writes each
 * property only when it differs from its default or its ShouldSerialize method asks for it, then
 * hands off to the GetObjectData overload. After deserialization, OnDeserialization finishes the
 * dock area panes before anything else runs. LoadComponentSettings and SaveComponentSettings move
 * the layout between application settings and a memory stream in binary or XML form, and loading
 * falls back to the other format once. CreateNavigatorForm fills one list with panes and another
 * with MDI children, then centers a NavigatorForm on the host. Bitmaps made for that window go
 * into IconImagesAndStreamsList, and the Closed handler disposes them.
 */
using System;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel.Design;
using Infragistics.Shared;
using System.IO;
using Infragistics.Win.UltraWinTabs;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win.UltraWinDock.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDock
{
    /// <summary>
    /// Component that manages docked user interface elements.
    /// </summary>
    public partial class UltraDockManager : Infragistics.Win.UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize,
		 ISerializable, System.Runtime.Serialization.IDeserializationCallback, Infragistics.Win.IImageListProvider,
		 System.Configuration.IPersistComponentSettings
    {
        #region serialization / deserialization / persistence of dockmanager settings

        /// <summary>
        /// Writes each value under its property name, and only when it differs from its default, so
        /// the stream holds just the changed settings. The LinkDemand limits direct callers to code
        /// that holds the SerializationFormatter permission.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (this.ShouldSerializeAppearances())
				Utils.SerializeProperty(info, "Appearances", this.appearances);

			if (this.autoHideDelay != AutoHideDelayDefault)
				Utils.SerializeProperty(info, "AutoHideDelay", this.autoHideDelay);

			if (this.borderStyleSplitterBars != UIElementBorderStyle.Default)
				Utils.SerializeProperty(info, "BorderStyleSplitterBars", this.borderStyleSplitterBars);

            if (this.borderStyleUnpinnedTabArea != UIElementBorderStyle.Default)
                Utils.SerializeProperty(info, "BorderStyleUnpinnedTabArea", this.borderStyleUnpinnedTabArea);

            if (this.ShouldSerializeControlPanes())
				Utils.SerializeProperty(info, "ControlPanes", this.controlPanes);

			if (this.ShouldSerializeDefaultGroupSettings())
				Utils.SerializeProperty(info, "DefaultGroupSettings", this.defaultGroupSettings);

			if (this.ShouldSerializeDefaultPaneSettings())
				Utils.SerializeProperty(info, "DefaultPaneSettings", this.defaultPaneSettings);

			if (this.dragWindowStyle != default(DragWindowStyle))
                Utils.SerializeProperty(info, "DragWindowStyle", this.dragWindowStyle);

			if (this.ShouldSerializeCursor())
				Utils.SerializeProperty(info, "Cursor", this.Cursor);

			if (this.ShouldSerializeDockAreas())
				Utils.SerializeProperty(info, "DockAreas", this.dockAreas);

			if (this.ShouldSerializeImageSizeCaption())
				Utils.SerializeProperty(info, "ImageSizeCaption", this.imageSizeCaption);

			if (this.ShouldSerializeImageSizeTab())
				Utils.SerializeProperty(info, "ImageSizeTab", this.imageSizeTab);

			if (this.scaleImages != ScaleImage.Always)
				Utils.SerializeProperty(info, "ScaleImages", this.scaleImages);

			// The close, floating-window, pin and tooltip flags are written only when false, so
			// true is their default.
			if (!this.showCloseButton)
				Utils.SerializeProperty(info, "ShowCloseButton", this.showCloseButton);

			if (!this.showFloatingWindows)
				Utils.SerializeProperty(info, "ShowFloatingWindows", this.showFloatingWindows);

			// The maximize and minimize flags work the other way round: they are written only when
			// true, so false is their default.
			if (this.showMaximizeButton)
				Utils.SerializeProperty(info, "ShowMaximizeButton", this.showMaximizeButton);

			if (this.showMinimizeButton)
				Utils.SerializeProperty(info, "ShowMinimizeButton", this.showMinimizeButton);

			if (!this.showPinButton)
				Utils.SerializeProperty(info, "ShowPinButton", this.showPinButton);

			if (!this.showToolTips)
				Utils.SerializeProperty(info, "ShowToolTips", this.showToolTips);

			if (this.ShouldSerializeSplitterBarAppearance())
				Utils.SerializeProperty(info, "SplitterBarAppearance", this.splitterBarAppearanceHolder);

            if (this.ShouldSerializeUnpinnedTabAreaAppearance())
                Utils.SerializeProperty(info, "UnpinnedTabAreaAppearance", this.unpinnedTabAreaAppearanceHolder);

            // A width of 5 is the value that is left out, so any other width, 0 included, is
            // written.
            if (this.splitterBarWidth != 5)
				Utils.SerializeProperty(info, "SplitterBarWidth", this.splitterBarWidth);

			if (this.useDefaultContextMenus == false)
				Utils.SerializeProperty(info, "UseDefaultContextMenus", this.useDefaultContextMenus);

			if (this.showUnpinnedTabAreas != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "ShowUnpinnedTabAreas", this.showUnpinnedTabAreas);

			if (this.captionButtonStyle != UIElementButtonStyle.Default)
				Utils.SerializeProperty(info, "CaptionButtonStyle", this.captionButtonStyle);

			if (this.hotTracking != true)
				Utils.SerializeProperty(info, "HotTracking", this.hotTracking);
			if (this.dragWindowColor != DragWindowColorDefault)
				Utils.SerializeProperty(info, "DragWindowColor", this.dragWindowColor);
			// Opacity is compared with exactly 0.5, so any other fraction is written, however
			// close it is.
			if (this.dragWindowOpacity != 0.5)
				Utils.SerializeProperty(info, "DragWindowOpacity", this.dragWindowOpacity);
			if (this.captionButtonAlignment != default(CaptionButtonAlignment))
				Utils.SerializeProperty(info, "CaptionButtonAlignment", this.captionButtonAlignment);
			if (this.showDisabledButtons != true)
				Utils.SerializeProperty(info, "ShowDisabledButtons", this.showDisabledButtons);
			if (this.AnimationEnabled != true)
				Utils.SerializeProperty(info, "AnimationEnabled", this.animationEnabled);
			
			if (this.AnimationSpeed != AnimationSpeed.StandardSpeed)
				Utils.SerializeProperty(info, "AnimationSpeed", this.AnimationSpeed);

			if (this.WindowStyle != WindowStyle.Default)
				Utils.SerializeProperty(info, "WindowStyle", this.WindowStyle);
            if (this.CaptionStyle != CaptionStyle.Default)
				Utils.SerializeProperty(info, "CaptionStyle", this.CaptionStyle);
            if (this.ShouldSerializeImageTransparentColor())
                Utils.SerializeProperty(info, "ImageTransparentColor", this.ImageTransparentColor);

            if (this.AllowDrop != true)
                Utils.SerializeProperty(info, "AllowDrop", this.AllowDrop);
			
			if (this.AlphaBlendMode != Infragistics.Win.AlphaBlendMode.Standard)
				Utils.SerializeProperty(info, "AlphaBlendMode", this.AlphaBlendMode);

			if (this.UseOsThemes != Infragistics.Win.DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "UseOsThemes", this.UseOsThemes);

			if (this.UseFlatMode != Infragistics.Win.DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "UseFlatMode", this.UseFlatMode);

			if (this.CompressUnpinnedTabs != true)
				Utils.SerializeProperty(info, "CompressUnpinnedTabs", this.CompressUnpinnedTabs);

			if (this.UnpinnedTabStyle != TabStyle.Default)
				Utils.SerializeProperty(info, "UnpinnedTabStyle", this.UnpinnedTabStyle);

			if (this.UnpinnedTabHoverAction != default(UnpinnedTabHoverAction))
				Utils.SerializeProperty(info, "UnpinnedTabHoverAction", this.UnpinnedTabHoverAction);

			if (this.LayoutStyle != LayoutStyleDefault)
				Utils.SerializeProperty(info, "LayoutStyle", this.LayoutStyle);

			// Writes one entry for each unpinned tab area that is not null. The key joins
			// "UnpinnedTabInfo" with the area's docked side, so each area's state is stored under
			// its own side.
			foreach (UnpinnedTabArea area in this.tabAreas)
			{
				if (area != null)
				{
					string key = string.Format("UnpinnedTabInfo{0}", DockStyleToDockedSide(area.Dock));
					Utils.SerializeProperty(info, key, new UnpinnedTabAreaInfo(area));
				}
			}

			if (this.ShowMenuButton != DefaultableBoolean.Default)
				Utils.SerializeProperty(info, "ShowMenuButton", this.ShowMenuButton);

			if (this.ShouldSerializeNavigatorSettings())
				Utils.SerializeProperty(info, "NavigatorSettings", this.navigatorSettings);

			if (this.VerticalCaptionGrabHandleHeight != 0)
				Utils.SerializeProperty(info, "VerticalCaptionGrabHandleHeight", this.VerticalCaptionGrabHandleHeight);

			if (this.HorizontalCaptionGrabHandleWidth != 0)
				Utils.SerializeProperty(info, "HorizontalCaptionGrabHandleWidth", this.HorizontalCaptionGrabHandleWidth);

			if (this.DragIndicatorStyle != DragIndicatorStyle.Default)
				Utils.SerializeProperty(info, "DragIndicatorStyle", this.DragIndicatorStyle);

			if (this.HideFloatingPanesWhenDeactivated)
				Utils.SerializeProperty(info, "HideFloatingPanesWhenDeactivated", this.HideFloatingPanesWhenDeactivated);

			// Runs after every named property has been added, so the overload gets the same info
			// and context with those entries already in place.
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Order matters here. Each dock area pane finishes its own deserialization first, then
		/// InitializeControlPanesCollection runs, and only after both does the OnDeserialization
		/// overload get the original sender.
		/// </summary>
		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach (DockAreaPane pane in this.DockAreas)
				pane.DeserializationCallback(null);

			this.InitializeControlPanesCollection();

			this.OnDeserialization(sender);
		}


		/// <summary>
		/// Indicates whether UltraDockManager should automatically save its settings.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraDockManager_P_SaveSettings")]
		[LocalizedCategory("LC_Serialization")]
		public bool SaveSettings
		{
			get
			{
				return this.saveSettings;
			}
			set
			{
				// Stores the flag and nothing else; this setter does not load or save any settings
				// by itself.
				this.saveSettings = value;
			}
		}

		
		/// <summary>
		/// Key used for saving and loading the component settings to a registry subkey.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_SettingsKey")]
		[LocalizedCategory("LC_Serialization")]
		public string SettingsKey
		{
			get { return this.settingsKey;}
			set { this.settingsKey = value; }
		}

		#endregion // serialization / deserialization

		#region IPersistComponentSettings Members

		/// <summary>
		/// Loads the component settings from the application settings.
		/// </summary>
		public void LoadComponentSettings()
		{
			// Nothing is loaded in the designer, so design-time layouts are never replaced by
			// saved run-time state.
			if (this.DesignMode)
				return;

			// Tries the configured format first and then the other one. The tryBinary and tryXML
			// flags make sure each format is tried at most once. For example, if the format is Xml
			// and XmlData is empty, the loop moves to Binary. If the binary load throws, the next
			// pass finds tryXML already set and stops, so the layout stays unchanged.
			bool settingsLoaded = false; 
			bool tryBinary = false;
			bool tryXML = false;

			SaveSettingsFormat format = this.saveSettingsFormat;

			while (!settingsLoaded)
			{
				if (format == SaveSettingsFormat.Binary)
				{
					if (tryBinary)
						break;

					tryBinary = true;
					#region BinarySerialization

					// see if we have any serialized settings
					byte[] settings = this.Settings.BinaryData;

					// Null or empty stored data skips straight to the fallback format.
					if (settings != null &&
						settings.Length > 0)
					{
						// write the setting to a memory stream
						using (MemoryStream stream = new MemoryStream())
						{
							// write the stream
							stream.Write(settings, 0, settings.Length);
							// Rewinds the stream, because writing left the position at the end and
							// LoadFromBinary would otherwise read nothing.
							stream.Position = 0;

							// now call load from binary on our memory stream
							try
							{
								// Any exception from loading is swallowed, and settingsLoaded
								// stays false, so bad binary data leads to an attempt with the XML
								// data.
								this.LoadFromBinary(stream);
								settingsLoaded = true;
							}
							catch
							{
							}
						}
					}
					#endregion //BinarySerialization

					// Switches to XML whether or not the data was present, which makes this
					// branch's outcome the trigger for the fallback.
					format = SaveSettingsFormat.Xml;
				}
				else if (format == SaveSettingsFormat.Xml)
				{
					if (tryXML)
						break;

					tryXML = true;
					#region XMLSerialization

					// see if we have any serialized settings
					string settings = this.Settings.XmlData;

					if (settings != null &&
						settings.Length > 0)
					{
						// write the setting to a memory stream

						using (MemoryStream stream = new MemoryStream())
						{
							// write the settings to the stream. We do this
							// with a stream writer
							StreamWriter writer = new StreamWriter(stream);
							writer.Write(settings);
							// Flush pushes the buffered text into the memory stream; without it,
							// the stream could be empty or cut short when it is read.
							writer.Flush();
							stream.Position = 0;

							// now call load from XML on our memory stream
							try
							{
								// As with binary, a failed XML load is swallowed, and the loop
								// then tries the binary data if it has not been tried yet.
								this.LoadFromXML(stream);
								settingsLoaded = true;
							}
							catch
							{
							}
						}
					}
					#endregion // XMLSerialization

					format = SaveSettingsFormat.Binary;
				}
				else
					break;
			}
		}

		/// <summary>
		/// Resets the component settings in the application settings.
		/// </summary>
		public void ResetComponentSettings()
		{
			((ApplicationSettingsBase)Settings).Reset();
		}

		/// <summary>
		/// Saves the component settings to the application settings.
		/// </summary>
		public void SaveComponentSettings()
		{
			// Saves only in the configured format and has no fallback; a format value other than
			// Binary or Xml saves nothing and leaves the stored settings as they were.
			using (MemoryStream stream = new MemoryStream())
			{
				switch (this.saveSettingsFormat)
				{
					case SaveSettingsFormat.Binary:
						// save as binary
						this.SaveAsBinary(stream);

						// now store the binary data in settings
						stream.Position = 0;
						// Copies the whole serialized layout into an array sized to the stream
						// length, so BinaryData is replaced, not added to.
						byte[] settings_temp = new byte[stream.Length];
						stream.Read(settings_temp, 0, (int)stream.Length);
						this.Settings.BinaryData = settings_temp;

						// save them
						((SettingsBase)this.Settings).Save();
						break;
					case SaveSettingsFormat.Xml:
						// save as XML
						this.SaveAsXML(stream);

						// now store the XML data in settings
						stream.Position = 0;
						// The reader is not disposed separately; the stream it wraps is released
						// by the enclosing using block.
						StreamReader reader = new StreamReader(stream);

						// Reads from position 0 to the end, so XmlData receives the complete XML
						// text that SaveAsXML wrote.
						string xmlData = reader.ReadToEnd();
						this.Settings.XmlData = xmlData;

						// save them
						((SettingsBase)this.Settings).Save();
						break;
				}
			}
		}
		#endregion // IPersistComponentSettings Members

		#region HostFormIcon fix

		/// <summary>
		/// Registers this manager with MessageFilterManager at most once, and only at run time
		/// after initialization has ended. messageFilterActive is set only after AddManager
		/// succeeds, so a failed attempt can be retried on a later call.
		/// </summary>
		private void AddMessageFilter()
		{
			if (this.messageFilterActive == false && base.DesignMode == false && this.IsInitializing == false)
			{
			    try
			    {
			        MessageFilterManager.AddManager(this);
			        this.messageFilterActive = true;
			    }
                catch { }// this is called from window message processing and must never throw
			}
		}

		/// <summary>
		/// True only when no navigator is showing, the host is a form that is an MDI container, and
		/// NavigatorSettings.Enabled is true. In that case either the host itself or the control of
		/// the active pane must also be on the active form. For example, a host that is a plain
		/// form or a UserControl always gives false.
		/// </summary>
		private bool CanShowNavigator
		{
			get
			{
				if (this.isShowingNavigator == false && this.hostControl is Form && (this.hostControl as Form).IsMdiContainer)
				{
					if (this.NavigatorSettings.Enabled == false)
						return false;

					if (this.IsOnActiveForm(this.hostControl))
						return true;

					DockableControlPane sel = this.ActivePane;
					if (sel != null && this.IsOnActiveForm(sel.Control))
						return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns null for a missing form, a form without an icon, or a form being disposed.
		/// Otherwise it converts the icon to a bitmap and records it so the Closed handler can
		/// dispose it.
		/// </summary>
		private Image CreateFormIconImage(Form frm)
		{
			if (frm == null ||
				frm.Icon == null ||
				frm.Disposing ||
				frm.IsDisposed)
				return null;

			Image imageIcon = frm.Icon.ToBitmap();
			this.IconImagesAndStreamsList.Add(imageIcon);

			return imageIcon;
		}

		/// <summary>
		/// Builds the navigator's pane list and, for an MDI host, its form list.
		/// InitializeNavigatorItem fires for each item, with false for panes and true for forms.
		/// The method returns null when both lists are empty, and otherwise returns a NavigatorForm
		/// that is positioned but not yet shown.
		/// </summary>
		private NavigatorForm CreateNavigatorForm(bool userRequested, bool isShiftKeyDown)
		{
			ArrayList appearanceList = new ArrayList();
			int maxImageWidth = 0;

			ValueList paneList = new ValueList();
			for (int i = 0; i < this.ControlPanes.Count; i++)
			{
				DockableControlPane pane = this.ControlPanes[i];
				// Panes whose ShowInNavigator is false never appear in the list.
				if (pane.ShowInNavigator == false)
					continue;

				ValueListItem item = paneList.ValueListItems.Add(pane, pane.Text);
				// The description info is filled in lazily by the SelectedIndexChanged handler,
				// which fires a separate event the first time the item is selected.
				item.Tag = new NavigatorItemDescriptionInfo(pane.Text, pane.ToolTipCaption);

				Image image = this.GetTabImageFromPane(pane);
				item.Appearance.Image = image;

				// Records the widest pane image and collects the appearances that have no image,
				// so they can be padded below.
				if (image != null)
				{
					maxImageWidth = Math.Max(image.Width, maxImageWidth);
				}
				else
				{
					appearanceList.Add(item.Appearance);
				}

				InitializeNavigatorItemEventArgs e = new InitializeNavigatorItemEventArgs(item, false);
				this.FireEvent(DockManagerEventIds.InitializeNavigatorItem, e);
			}

			// Padding happens only when at least one pane has an image and at least one does not.
			// For example, images 16 and 24 pixels wide with one imageless pane produce a
			// transparent 24x1 bitmap for that pane. Form items are never padded.
			if (maxImageWidth > 0 && appearanceList.Count > 0)
			{
				Bitmap bmpTransparent = new Bitmap(maxImageWidth, 1);
				Graphics graphics = Graphics.FromImage(bmpTransparent);
				graphics.Clear(Color.Transparent);
				graphics.Dispose();

				this.IconImagesAndStreamsList.Add(bmpTransparent);
				// every item that doesn't have an image appearance
				// should have transparent image
				// so that it can indent properly
				for (int i = 0; i < appearanceList.Count; i++)
				{
					Appearance appearance = appearanceList[i] as Appearance;
					appearance.Image = bmpTransparent;
				}
			}

			// Stays null when the host is not an MDI container, and NavigatorForm then receives no
			// form list.
			ValueList frmList = null;

			// get all mdi children if our host control is a form
			// and an mdi container
			if (this.HostControl is Form && ((Form)this.HostControl).IsMdiContainer)
			{
				frmList = new ValueList();
				MdiClient mdi = UltraDockManager.GetMdiClient(this.HostControl as Form);
				ITabbedMdiManager manager = MdiParentManager.GetTabbedMdiManager(this.HostControl as Form);
				// make sure the manager is enabled
				if (manager != null && manager.Enabled == false)
					manager = null;

				for (int i = 0; mdi != null && i < mdi.Controls.Count; i++)
				{
					Form frm = mdi.Controls[i] as Form;
					// Hidden or disabled MDI children are left out of the navigator.
					if (frm == null || frm.Visible == false || frm.Enabled == false)
						continue;

					string formText;
					string formToolTipText = null;
					Image formImage = null;

					// Text, tooltip and image come from the first source that applies: the tabbed
					// MDI manager, then the pane of an MdiChildFormBase, then the form's own Text
					// and icon. The last source gives no tooltip text.
					if (manager != null)
					{
						formText = manager.GetFormText(frm);
						formToolTipText = manager.GetFormToolTipText(frm);
						formImage = manager.GetFormImage(frm);
					}
					else
					{
						// if not document appearance, see if it's a child form.
						MdiChildFormBase baseFrm = frm as MdiChildFormBase;
						// if the pane is not null then get the settings from it
						if (baseFrm != null &&
							baseFrm.Pane != null)
						{
							formText = baseFrm.Pane.Text;
							formToolTipText = baseFrm.Pane.ToolTipCaption;
							formImage = this.GetTabImageFromPane(baseFrm.Pane);
						}
						else
						{
							formText = frm.Text;
							formImage = this.CreateFormIconImage(frm);
						}
					}

					ValueListItem item = frmList.ValueListItems.Add(frm, formText);
					item.Tag = new NavigatorItemDescriptionInfo(formText, formToolTipText);

					item.Appearance.Image = formImage;

					InitializeNavigatorItemEventArgs e = new InitializeNavigatorItemEventArgs(item, true);
					this.FireEvent(DockManagerEventIds.InitializeNavigatorItem, e);
				}
			}

			// Nothing to navigate means no form is created; callers must handle a null result.
			if (paneList.ValueListItems.Count == 0)
			{
				if (frmList == null || frmList.ValueListItems.Count == 0)
					return null;
			}



			// pick the button style matching the window style
			UIElementButtonStyle buttonStyle;
			// Maps the resolved window style to a button style. VisualStudio2008 reuses the
			// VisualStudio2005 button, and any other style falls back to Default.
			WindowStyle ws = this.WindowStyleResolved;
			if (ws == WindowStyle.Office2003)
				buttonStyle = UIElementButtonStyle.Office2003ToolbarButton;
			else if (ws == WindowStyle.VisualStudio2005)
				buttonStyle = UIElementButtonStyle.VisualStudio2005Button;
			else if (ws == WindowStyle.Office2007)
				buttonStyle = UIElementButtonStyle.Office2007RibbonButton;
			else if (ws == WindowStyle.VisualStudio2008)
				buttonStyle = UIElementButtonStyle.VisualStudio2005Button;
			else
				buttonStyle = UIElementButtonStyle.Default;

			// The active MDI child is passed to NavigatorForm together with ActivePane; it stays
			// null for hosts that are not MDI containers.
			Form owner = this.HostControl as Form;

			Form mdiActiveChild = null;
			if (owner != null && owner.IsMdiContainer)
				mdiActiveChild = owner.ActiveMdiChild;

			NavigatorForm form = new NavigatorForm(this, userRequested, paneList, frmList, this.NavigatorSettings,
				this.ActivePane, mdiActiveChild, buttonStyle, isShiftKeyDown);

			// The owner is the host form itself, or the form that contains the host control.
			form.Owner = this.FindHostForm();

			// hook form events
			form.Closed += new EventHandler(this.OnNavigatorFormClosed);
			form.SelectedIndexChanged += new EventHandler(this.OnNavigatorFormSelectedIndexChanged);
			form.SelectedItemActivated += new EventHandler(this.OnNavigatorFormSelectedItemActivated);

			// The position is computed only when there is a host. A UserControl host's rectangle
			// is converted to screen coordinates before the screen is chosen.
			if (this.HostControl != null)
			{
				Rectangle boundsRect = new Rectangle(this.HostControl.Location, this.HostControl.Size);
				if (this.HostControl is UserControl)
					boundsRect = this.HostControl.RectangleToScreen(boundsRect);

				Screen screen = Infragistics.Win.Utilities.ScreenFromRectangle(boundsRect);
				Rectangle searchBoundsRect;

				// If the host lies entirely outside the screen's working area, for example under
				// the taskbar, the full screen bounds are used for placement instead.
				if (Rectangle.Intersect(boundsRect, screen.WorkingArea).IsEmpty)
					searchBoundsRect = screen.Bounds;
				else
					searchBoundsRect = screen.WorkingArea;

				Rectangle intscRect = Rectangle.Intersect(boundsRect, searchBoundsRect);

				// center the form on the host and keep it within the bounds
				int left = Math.Max( searchBoundsRect.Left, intscRect.Left + intscRect.Width / 2 - form.Width / 2 );
				if ( left + form.Width > searchBoundsRect.Right )
					left -= ( left + form.Width ) - searchBoundsRect.Right;

				int top = Math.Max( searchBoundsRect.Top, intscRect.Top + intscRect.Height / 2 - form.Height / 2 );
				if ( top + form.Height > searchBoundsRect.Bottom )
					top -= ( top + form.Height ) - searchBoundsRect.Bottom;
				
				form.Location = new Point( left, top );
			}

			return form;
		}

		/// <summary>
		/// Unhooks all three handlers before Dispose, so the disposed form can no longer call back
		/// into the manager. Clearing the field lets a later navigator be created.
		/// </summary>
		private void DestroyNavigatorForm()
		{
			if (this.navigatorForm != null)
			{
				// unhook the events
				this.navigatorForm.Closed -= new EventHandler(this.OnNavigatorFormClosed);
				this.navigatorForm.SelectedIndexChanged -= new EventHandler(this.OnNavigatorFormSelectedIndexChanged);
				this.navigatorForm.SelectedItemActivated -= new EventHandler(this.OnNavigatorFormSelectedItemActivated);

				this.navigatorForm.Dispose();
				this.navigatorForm = null;
			}
		}

		/// <summary>
		/// Walks the list backwards because items are removed as they go. Images are disposed,
		/// streams are closed, other objects are only removed, and the list itself is kept for
		/// reuse.
		/// </summary>
		private void DisposeFormIconImagesAndStreams()
		{
			if (null == this.iconImagesAndStreamsList)
				return;

			for (int i = iconImagesAndStreamsList.Count - 1; i >= 0; i--)
			{
				object o = this.IconImagesAndStreamsList[i];
				this.IconImagesAndStreamsList.Remove(o);

				Image image = o as Image;
				if (image != null)
				{
					image.Dispose();
				}
				else
				{
					Stream stream = o as Stream;
					if (stream != null)
						stream.Close();
				}

				o = null;
			}
		}

		/// <summary>
		/// A null host returns null, and a host that is a form returns itself.
		/// </summary>
		private Form FindHostForm()
		{
			// See if our host control is a form
			if (this.HostControl == null || this.HostControl is Form)
				return this.HostControl as Form;

			// Otherwise find the form associated with our host
			return Infragistics.Win.Utilities.FindForm(this.HostControl);
		}

		/// <summary>
		/// Returns the first MdiClient among the form's direct child controls, or null when the
		/// form is null or has no MdiClient.
		/// </summary>
		private static MdiClient GetMdiClient(Form form)
		{
			if (form == null)
				return null;

			foreach (Control mdi in form.Controls)
			{
				if (mdi is MdiClient)
					return mdi as MdiClient;
			}

			return null;
		}

		/// <summary>
		/// Resolves only the Image flag of the pane's tab appearance, then turns it into an image
		/// through the manager's ImageList. The result may be null.
		/// </summary>
		private Image GetTabImageFromPane(DockablePaneBase pane)
		{
			if (pane == null)
				return null;

			AppearanceData tabAppData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;
			pane.SettingsResolved.ResolveTabAppearance(ref tabAppData, ref flags);

			return tabAppData.GetImage(this.ImageList);
		}

		/// <summary>
		/// Created on first use, so DisposeFormIconImagesAndStreams checks the field instead of
		/// this property to avoid creating an empty list.
		/// </summary>
		private ArrayList IconImagesAndStreamsList
		{
			get
			{
				if (null == this.iconImagesAndStreamsList)
					this.iconImagesAndStreamsList = new ArrayList();

				return this.iconImagesAndStreamsList;
			}
		}

		#region NavigatorSettings Property

		/// <summary>
		/// Returns the settings object that affect the <see cref="UltraDockManager"/>'s display.
		/// </summary>
		[LocalizedDescription("LD_UltraDockManager_P_NavigatorSettings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NavigatorSettings NavigatorSettings
		{
			// Created on first access, bound to this control, and hooked to
			// SubObjectPropChangeHandler once, so later changes to the settings reach the manager.
			get
			{
				if (this.navigatorSettings == null)
				{
					this.navigatorSettings = new NavigatorSettings();
					this.navigatorSettings.InitControl(this);
					this.navigatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.navigatorSettings;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="NavigatorSettings"/> property is not null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNavigatorSettings
		{
			// Lets callers check for settings without the getter creating them.
			get { return null != this.navigatorSettings; }
		}

		/// <summary>
		/// Called during serialization (Windows Forms designer) to determine whether to persist the <see cref="NavigatorSettings"/> property.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeNavigatorSettings()
		{
			// Reads through the property, so calling this creates the settings object if it does
			// not exist yet.
			return this.NavigatorSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NavigatorSettings"/> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNavigatorSettings()
		{
			// Resets only settings that already exist, so no object is created just to reset it.
			if (this.HasNavigatorSettings)
				this.navigatorSettings.Reset();
		}

		#endregion // NavigatorSettings Property

		#region Form Event Handlers

		/// <summary>
		/// Clears isShowingNavigator first so that CanShowNavigator allows a new navigator. It then
		/// destroys the form, disposes the images its items used, and fires AfterNavigatorClosed
		/// last.
		/// </summary>
		private void OnNavigatorFormClosed(object sender, EventArgs e)
		{
			this.isShowingNavigator = false;
			this.DestroyNavigatorForm();
			this.DisposeFormIconImagesAndStreams();


			FireEvent(DockManagerEventIds.AfterNavigatorClosed, AfterNavigatorClosedEventArgs.Instance);
		}

		/// <summary>
		/// InitializeNavigatorItemDescription fires at most once per item. HasFinalValues is set
		/// only after the event, so handler changes persist. When the description location is None,
		/// nothing fires and HasFinalValues stays false.
		/// </summary>
		private void OnNavigatorFormSelectedIndexChanged(object sender, EventArgs e)
		{
			ValueListItem item = this.navigatorForm.SelectedItem;
			if (item == null)
				return;

			NavigatorItemDescriptionInfo info = item.Tag as NavigatorItemDescriptionInfo;
			if (info == null)
				return;

			if (!info.HasFinalValues && this.NavigatorSettings.ItemDescriptionLocationResolved != NavigatorItemDescriptionLocation.None)
			{
				InitializeNavigatorItemDescriptionEventArgs args = new InitializeNavigatorItemDescriptionEventArgs(item, !this.navigatorForm.IsSelectedItemInPaneList);
				FireEvent(DockManagerEventIds.InitializeNavigatorItemDescription, args);

				// don't set it till after event is fired so they can be changed.
				info.HasFinalValues = true;
			}
		}

		private void OnNavigatorFormSelectedItemActivated(object sender, EventArgs e)
		{
			// get this before the close
			ValueListItem selectedItem = this.navigatorForm.SelectedItem;
			// Both values are read while navigatorForm is still set, because Close raises Closed,
			// and that handler sets the field to null.
			bool isSelectedItemInPaneList = this.navigatorForm.IsSelectedItemInPaneList;

			if (this.navigatorForm != null)
				this.navigatorForm.Close();

			if (this.HostControl != null &&
				this.HostControl.IsHandleCreated == true)
			{
				// Activation is posted through the host's BeginInvoke, so it runs after the close
				// has finished. It is skipped entirely when the host has no window handle.
				this.HostControl.BeginInvoke(new ProcessNavigatorItemActivationHandler(this.ProcessNavigatorItemActivationAsync), new object[] { selectedItem, isSelectedItemInPaneList });
			}
		}

		/// <summary>
		/// Process navigation item activation asynchronously
		/// </summary>
		/// <param name="selectedItem">Selected item.</param>
		/// <param name="isSelectedItemInPaneList">Indicates whether the item is from the pane list.</param>
		private void ProcessNavigatorItemActivationAsync(ValueListItem selectedItem, bool isSelectedItemInPaneList)
		{
			// Checks again that the target still belongs to the manager. A pane is activated only
			// if it is still in ControlPanes, and a form only if it is still a child of the MDI
			// client.
			if (selectedItem == null)
				return;

			if (isSelectedItemInPaneList)
			{
				DockablePaneBase pane = selectedItem.DataValue as DockablePaneBase;
				if (this.ControlPanes.Contains(pane))
					pane.Activate();
			}
			else
			{
				Form form = selectedItem.DataValue as Form;

				MdiClient mdi = UltraDockManager.GetMdiClient(this.HostControl as Form);

				if (mdi != null && mdi.Controls.Contains(form))
				{
					Utilities.ActivateForm(form);

					// Assign the newly activated/selected mdi child to the active control of the mdi
					// form so that when the user switches to another app and back the activation is
					// not lost
					Form mdiForm = this.HostControl as Form;
					if (mdiForm != null)
					{
						Utilities.SetActiveControl(mdiForm, form);

						// When an mdi child is activated while its parent is deactivated, Windows
						// asynchronously activates the child's parent, so activate the MDI form
						// if an owned form became active instead.
						Form activeForm = Form.ActiveForm;
						if (activeForm != null && activeForm != mdiForm && Utilities.GetOwner(activeForm) == mdiForm)
							Utilities.ActivateForm(mdiForm);
					}
				}
			}
		}

		/// <summary>
		/// Mirrors AddMessageFilter: it unregisters only when registered, and the flag is cleared
		/// only after RemoveManager succeeds.
		/// </summary>
		private void RemoveMessageFilter()
		{
			if (this.messageFilterActive == true)
			{
				try
				{
					UltraDockManager.MessageFilterManager.RemoveManager(this);
					this.messageFilterActive = false;
				}
				catch { }// this is called from window message processing and must never throw
			}
		}

		#endregion // Form Event Handlers

		#region ShowNavigator

		/// <summary>
		/// Displays the panes and MDI children in a toolwindow so the user can navigate the UI.
		/// </summary>
		public void ShowNavigator()
		{
			// Public entry point; it passes false for both flags to ShowNavigatorInternal.
			this.ShowNavigatorInternal( false, false );
		}

		#endregion // ShowNavigator

		#endregion // HostFormIcon fix
	}
}
