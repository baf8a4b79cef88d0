using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Configuration;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Reflection;

using Infragistics.Win;
using System.Security.Permissions;

using Infragistics.Win.AppStyling; 
using Infragistics.Win.AppStyling.Runtime;
using System.IO;
using System.Security;
using System.Xml;

using Infragistics.Win.Layout;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.Touch;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
	/// A control that allows you to display a list of folders at the top of the control and a list of items below.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>UltraExplorerBar</b> is a user control that allows you to group items. If more items exist than allowed by the size of the control, scrollbars are automatically added.</p>
	/// </remarks>
	public partial class UltraExplorerBar 
		: 
		UltraControlBase,

		IUltraLicensedComponent,
		IImageListProvider,

		System.ComponentModel.ISupportInitialize, 
		Infragistics.Shared.Serialization.ICodeDomSerializableEX,
		Infragistics.Shared.Serialization.ICodeDomSerializable,
		Infragistics.Win.ISelectionManager,
		IItemContainer,
		System.Configuration.IPersistComponentSettings,  
        IValidatorClient,
        Infragistics.Win.Touch.IGestureConsumer,

		Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{

        #region Accessibility

        /// <summary>
        /// Finds the item's position among the control's accessible children by comparing
        /// references. Returns -1 when the item's accessible object is not a direct child.
        /// </summary>
        private Int32 GetAccessibleIndex(UltraExplorerBarItem item)
        {
            Int32 childCnt = base.AccessibilityObject.GetChildCount();

            for (Int32 i = 0; i < childCnt; i++)
            {
                // Compare the references
                if (base.AccessibilityObject.GetChild(i) == item.AccessibilityObject)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns -1 when the quick customize button has no accessible object, including in every
        /// style other than OutlookNavigationPane.
        /// </summary>
        private Int32 GetQuickCustomizeAccessibleIndex()
        {
            Int32 childCnt = base.AccessibilityObject.GetChildCount();

            for (Int32 i = 0; i < childCnt; i++)
            {
                // Compare the references
                if (base.AccessibilityObject.GetChild(i) == QuickCustomizeButtonAccessibleObject)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Notifications are skipped once the control is disposed or has no handle. Focus events
        /// are sent only while the control holds focus, so accessibility clients are not told about
        /// focus it does not have.
        /// </summary>
        internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, Int32 childID)
        {
            // Return if the control is disposed or disposing or if the handle isn't created
            if (this.IsDisposed || this.Disposing || !this.IsHandleCreated)
                return;

            //If the AccessibleEvent is labelled as a Focus event, then we can only fire 
            //notification if the Form, and in turn the control is focused
            if (accEvent == AccessibleEvents.Focus && this.Focused == false)
                return;

            base.AccessibilityNotifyClients(accEvent, childID);
        }

        /// <summary>
        /// Creates an UltraExplorerBar.ExplorerBarAccessibleObject that implements System.Windows.Forms.AccessibleObject.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new ExplorerBarAccessibleObject(this);
        }

        /// <summary>
        /// Creates an UltraExplorerBarItem.ExplorerBarItemAccessibleObject that implements System.Windows.Forms.AccessibleObject.
        /// </summary>
        /// <param name="item">The <see cref="UltraExplorerBarItem"/></param>
        protected internal virtual AccessibleObject CreateExplorerBarItemAccessibilityInstance(UltraExplorerBarItem item)
        {
            return new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem.ExplorerBarItemAccessibleObject(item).AccessibleObject;
        }

        /// <summary>
        /// Provides access to an instance of AccessibleObject that can be used by accessibility application
        /// programs to provide accessibility information for the quick customize button
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject QuickCustomizeButtonAccessibleObject
        {
            // The object is created once and cached. Create may return null while the button
            // element does not exist yet, and a null result is not cached, so creation is retried
            // on the next access.
            get
            {
                // no customize button in this style
                if (this.Style != UltraExplorerBarStyle.OutlookNavigationPane)
                    return null;

                if (this.quickCustomizeButtonAccessibleObject == null)
                {
                    this.quickCustomizeButtonAccessibleObject = this.CreateQuickCustomizeButtonAccessibilityInstance();
                }

                return this.quickCustomizeButtonAccessibleObject;
            }
        }

        /// <summary>
        /// Creates an UltraExplorerBar.NavigationQuickCustomizeButtonAccessibleObject that implements System.Windows.Forms.AccessibleObject.
        /// </summary>
        protected internal virtual AccessibleObject CreateQuickCustomizeButtonAccessibilityInstance()
        {
            // get the NavigationOverflowQuickCustomizeButtonUIElement
            NavigationOverflowQuickCustomizeButtonUIElement buttonUIElement = (NavigationOverflowQuickCustomizeButtonUIElement)this.UIElement.GetDescendant(typeof(NavigationOverflowQuickCustomizeButtonUIElement));

            // avoid Nullref
            if (buttonUIElement == null)
                return null;

            return new NavigationQuickCustomizeButtonAccessibleObject(buttonUIElement).AccessibleObject;
        }

        /// <summary>
        /// Provides access to an instance of AccessibleObject that can be used by accessibility application
        /// programs to provide accessibility information for the Infragistics.Win.UltraWinExplorerBar.NavigationSplitterBarAccessibleObject
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject SplitterBarAccessibleObject
        {
            // As with the quick customize button, a null result from an element not yet built is
            // retried on each access.
            get
            {
                // no splitter bar in this style
                if (this.Style != UltraExplorerBarStyle.OutlookNavigationPane)
                    return null;

                if (this.splitterBarAccessibleObject == null)
                {
                    this.splitterBarAccessibleObject = this.CreateSplitterBarAccessibilityInstance();
                }

                return this.splitterBarAccessibleObject;
            }
        }
        /// <summary>
        /// Creates an NavigationSplitterBarAccessibleObject that implements System.Windows.Forms.AccessibleObject.
        /// </summary>
        protected internal virtual AccessibleObject CreateSplitterBarAccessibilityInstance()
        {
            UltraExplorerBarUIElement ctrlUIElement = this.UIElement;

            // avoid Nullref. If we don't have a ctrlUIElement, return
            if (ctrlUIElement == null)
                return null;

            NavigationSplitterBarUIElement splitterBarUIElement = (NavigationSplitterBarUIElement)ctrlUIElement.GetDescendant(typeof(NavigationSplitterBarUIElement));

            // avoid Nullref
            if (splitterBarUIElement == null)
                return null;
            
            return new NavigationSplitterBarAccessibleObject(splitterBarUIElement).AccessibleObject;
        }

        /// <summary>
        /// Creates an ExplorerBarScrollBarAccessibleObject that implements System.Windows.Forms.AccessibleObject.
        /// </summary>
        protected internal virtual AccessibleObject CreateScrollBarAccessibilityInstance()
        {
            if (this.scrollBar != null)
                return this.ScrollBar.CreateAccessibilityInstance();

            return null;
        }

        /// <summary>
        /// Provides access to an instance of AccessibleObject that can be used by accessibility application
        /// programs to provide accessibility information for the UltraExplorerBar
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject ScrollBarAccessibleObject
        {
            // Created only for the ExplorerBar style. Returns null until a scrollbar exists, and
            // retries on later access.
            get
            {
                // don't create an instance if othe style than Explorer
                if (this.Style != UltraExplorerBarStyle.ExplorerBar)
                    return null;

                if (this.scrollBarAccessibleObject == null)
                {
                    this.scrollBarAccessibleObject = this.CreateScrollBarAccessibilityInstance();
                }

                return this.scrollBarAccessibleObject;
            }
        }

        #endregion // Accessibility

		#region SettingsKey

		#region LoadComponentSettings
		/// <summary>
		/// Used to load the previously saved settings for the component.
		/// </summary>
		public void LoadComponentSettings()
		{
			// settings already loaded flag. 
			// Will either match on binary or xml or nothing will match.
			bool settingsLoaded = false;
			// These flags record which formats have already been tried, so the fallback pass below
			// never parses the same data twice.
			bool binaryLoaded = false;
			bool xmlLoaded = false;

			// If loads fail, we need both attempts to fail...check flags at loop end, and
			// exit if either load is successful.
	
			switch (this.saveSettingsFormat)
			{
				case SaveSettingsFormat.Binary:
				{
					binaryLoaded = true;

					byte[] binaryData = this.Settings.BinaryData;

					// if binary data is present
					//
					if (binaryData != null && binaryData.Length > 0)
					{
						// The byte array is copied into a stream and rewound to 0 because
						// LoadFromBinary reads from the current position.
						using (MemoryStream memoryStream = new MemoryStream())
						{
							memoryStream.Write(binaryData, 0, binaryData.Length);
							memoryStream.Position = 0;
									
							try
							{
								this.LoadFromBinary( memoryStream );

								settingsLoaded = true;
							}
							catch{}
						}
					}
				} 
				break;

				case SaveSettingsFormat.Xml:
				{
					xmlLoaded = true;

					string xmlData = this.Settings.XmlData;

					// if xml data is present
					//
					if (xmlData != null && xmlData.Length > 0)
					{		
						using (MemoryStream memoryStream = new MemoryStream())
						{
							// The StreamWriter is not disposed because disposing it would also
							// close memoryStream before it is read. It writes in its default
							// encoding, which the XML loader must be able to read.
							StreamWriter sw = new StreamWriter(memoryStream);
							sw.Write(xmlData);
							sw.Flush();
							// Flush pushes the buffered text into the stream before it is rewound,
							// otherwise the loader would see an empty or truncated document.
							memoryStream.Position = 0;

							try
							{
								this.LoadFromXml( memoryStream );

								settingsLoaded = true;
							}
							catch{}
						}
					}
				} 
				break;
			}

			// If we haven't loaded settings for either type, try Xml or Binary (Opposite pending)
			if (!settingsLoaded)
			{
				switch (this.saveSettingsFormat)
				{
					case SaveSettingsFormat.Binary:
						
						// Check for already loaded before attempting or it will run twice total
						if (!xmlLoaded)
						{
							xmlLoaded = true;

							string xmlData = this.Settings.XmlData;

							// if xml data is present
							//
							if (xmlData != null && xmlData.Length > 0)
							{		
								using (MemoryStream memoryStream1 = new MemoryStream())
								{
									StreamWriter sw = new StreamWriter(memoryStream1);
									sw.Write(xmlData);
									sw.Flush();
									memoryStream1.Position = 0;

									try
									{
										this.LoadFromXml( memoryStream1 );

										settingsLoaded = true;
									}
									catch{}
								}
							}
						}
						
						break;

					case SaveSettingsFormat.Xml:

						// Check for already loaded before attempting or it will run twice total
						if (!binaryLoaded)
						{
							binaryLoaded = true;

							byte[] binaryData = this.Settings.BinaryData;

							// if binary data is present
							//
							if (binaryData != null && binaryData.Length > 0)
							{
								using(MemoryStream memoryStream = new MemoryStream())
								{
									memoryStream.Write(binaryData, 0, binaryData.Length);
									memoryStream.Position = 0;
									
									try
									{
										this.LoadFromBinary( memoryStream );

										settingsLoaded = true;
									}
									catch{}
								}
							}
						}
						
						break;
				}
			}
		}
		#endregion // LoadComponentSettings

		#region ResetComponentSettings
		
		/// <summary>
		/// Resets the component
		/// </summary>
		public void ResetComponentSettings()
		{
			this.Settings.Reset();
		}
		#endregion // ResetComponentSettings

		#region SaveComponentSettings
		/// <summary>
		/// Used to save the serializable properties of the component.
		/// </summary>
		public void SaveComponentSettings()
		{
			// Only the configured format is written. The other format's stored data is left
			// untouched, so LoadComponentSettings can still fall back to it.
			using (MemoryStream memoryStream = new MemoryStream())
			{
				switch (this.saveSettingsFormat)
				{
					case SaveSettingsFormat.Binary:
					{
						this.SaveAsBinary(memoryStream);
						// The stream is rewound after writing so the full content can be copied
						// out from the start.
						memoryStream.Position = 0;

						byte[] binaryData = new byte[memoryStream.Length];

						// The (int) cast assumes the saved layout is under 2 GB. A MemoryStream
						// returns the full requested count in one Read.
						memoryStream.Read(binaryData, 0, (int)memoryStream.Length);

						this.Settings.BinaryData = binaryData;
						this.Settings.Save();
					}
						break;
					case SaveSettingsFormat.Xml:
					{
						this.SaveAsXml(memoryStream);
						memoryStream.Position = 0;
						StreamReader streamReader = new StreamReader(memoryStream);

						this.Settings.XmlData = streamReader.ReadToEnd();
						this.Settings.Save();
					}
						break;
				}
			}
		}
		#endregion // SaveComponentSettings

		#region SaveSettings
		/// <summary>
		/// Gets or sets a value indicating whether the component's data members and other immediate components are persisted.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraExplorerBar_P_SaveSettings")]
		public bool SaveSettings
		{
			get
			{
				return saveSettings;
			}

			set
			{
				this.saveSettings = value;
			}
		}
		#endregion // SaveSettings
		
		#region SettingsKey
		/// <summary>
		/// Gets or sets the subkey (or key) under the application's settings base registry key where the component's data is to be persisted. 
		/// </summary>
		[LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraExplorerBar_P_SettingsKey")]

		public string SettingsKey
		{
			get
			{
				return this.settingsKey;
			}

			set
			{
				this.settingsKey = value;
			}
		}
		#endregion // SettingsKey

		#endregion // SettingsKey

		#region Private Methods

		#region IsLeftMouseButtonDown

		internal bool IsLeftMouseButtonDown 
		{
			get 
			{ 
				// If this form has been deactivated, then return false. This is to guard against all
				// these editor drop downs that track the mouse even though the window has been deactivated.
				//
				if ( ! Utilities.IsControlOnActiveForm( this ) )
					return false;

				return ( System.Windows.Forms.Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left; 
			}
		}

		#endregion // IsLeftMouseButtonDown		

		#region LastHotTrackItem


		internal UltraExplorerBarItem LastHotTrackItem
		{
			get{return this.lastHotTrackItem;}
			set{this.lastHotTrackItem = value;}
		}


		#endregion		

		#region BeginUpdate
		/// <summary>
		/// Suspends control Layout
		/// </summary>
		public override void BeginUpdate()
		{
			base.BeginUpdate( );

			// Visible-group verification is suspended until EndUpdate, so batched changes are
			// recalculated once instead of after every change.
			this.VisibleGroupsManager.SuspendVisibleGroupVerification = true;
		}
		#endregion //BeginUpdate

		#region EndUpdate
		/// <summary>
		/// Resumes control Layout.
		/// </summary>
		/// <param name="invalidate">Invalidates the control.</param>
		public override void EndUpdate(bool invalidate)
		{
			// Verification is re-enabled before DirtyEverything, since DirtyEverything calls
			// VerifyVisibleGroups, which may be skipped while verification is suspended.
			this.VisibleGroupsManager.SuspendVisibleGroupVerification = false;

			this.DirtyEverything( false );

			base.EndUpdate (invalidate);
		}
		#endregion // EndUpdate

		#region DirtyEverything

		/// <summary>
		/// The visible-group pass runs twice. Resetting the scrollbar metrics can change the space
		/// available to groups, so visible groups are recalculated against the new metrics before
		/// child elements are dirtied.
		/// </summary>
		internal void DirtyEverything( bool invalidate )
		{
			VisibleGroupsManager vgm = this.VisibleGroupsManager;

			UltraExplorerBarUIElement ctrlUIElem = this.UIElement;

			vgm.GroupPositionsDirty = true;
			vgm.VisibleGroupsDirty = true;
			vgm.VerifyVisibleGroups( );
			this.ResetScrollbarMetrics( );
			vgm.VisibleGroupsDirty = true;
			vgm.VerifyVisibleGroups( );
			ctrlUIElem.DirtyChildElements( invalidate );
		}

		#endregion // DirtyEverything

		#region CreateComponentRole
		/// <summary>
		/// Creates a new role for the component
		/// </summary>
		/// <returns>A new UltraExplorerBarRole for this control.</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraExplorerBarRole(this);
		}
		#endregion // CreateComponentRole
        

		#region OnApplicationStyleChanged

		internal void OnApplicationStyleChanged()
		{
			this.VisibleGroupsManager.GroupPositionsDirty = true;

			this.VisibleGroupsManager.VisibleGroupsDirty = true;

			this.VisibleGroupsManager.VerifyVisibleGroups();

			this.UIElement.DirtyChildElements( true );
		}

		#endregion // OnApplicationStyleChanged

		#region GetNavigationPaneExpansionButtonImage

		/// <summary>
		/// Two bitmaps are loaded lazily and cached: index 0 is the left chevron and index 1 the
		/// right chevron. The source streams are stored with the bitmaps because a Bitmap made from
		/// a stream needs that stream kept open for its lifetime.
		/// </summary>
		internal System.Drawing.Bitmap GetNavigationPaneExpansionButtonImage( bool expanded )
		{
            if (navigationPaneExpansionButtonImages == null)
			{
				navigationPaneExpansionButtonImages = new System.Drawing.Bitmap[2]; // expanded/collapsed
				navigationPaneExpansionButtonImageStreams = new System.IO.Stream[2]; // expanded/collapsed
			}

			//begin load the default image			
			System.Type t = typeof(UltraExplorerBar);

            Bitmap image = null;

            // In right-to-left layout the arrow direction is mirrored by swapping which image is
            // chosen.
            if (this.RightToLeft == RightToLeft.Yes)
                expanded = !expanded;

            if (expanded == true)
            {
                if (null == navigationPaneExpansionButtonImages[0])
                {
                    navigationPaneExpansionButtonImageStreams[0] = t.Module.Assembly.GetManifestResourceStream(t, "chevron_left.bmp");
                    navigationPaneExpansionButtonImages[0] = System.Drawing.Image.FromStream(navigationPaneExpansionButtonImageStreams[0]) as System.Drawing.Bitmap;
                }

                image = navigationPaneExpansionButtonImages[0];
            }
            else
            {
                if (null == navigationPaneExpansionButtonImages[1])
                {
                    navigationPaneExpansionButtonImageStreams[1] = t.Module.Assembly.GetManifestResourceStream(t, "chevron_right.bmp");
                    navigationPaneExpansionButtonImages[1] = System.Drawing.Image.FromStream(navigationPaneExpansionButtonImageStreams[1]) as System.Drawing.Bitmap;
                }

                image = navigationPaneExpansionButtonImages[1];
            }
		    //end load the default image

		    return image;
		}

        #endregion // GetNavigationPaneExpansionButtonImage

		#region VerifyNavigationPaneExpandedState

		/// <summary>
		/// NotExpandable always makes the pane expanded, and the stored state is forced to Expanded
		/// so a later change of mode does not bring back a collapsed state.
		/// </summary>
		private void VerifyNavigationPaneExpandedState()
		{
			NavigationPaneExpansionManager expansionManager = this.NavigationPaneExpansionManager;

            Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState state = this.NavigationPaneExpansionMode == NavigationPaneExpansionMode.None ?
                Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded : this.NavigationPaneExpandedState;

			bool expanded = state == Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;

			expansionManager.ExpandNavigationPane( expanded );

			// verify the state when the expansion mode resets.
			//
			if ( this.navigationPaneExpansionMode == NavigationPaneExpansionMode.None )
                this.navigationPaneExpandedState = Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
		}

		#endregion // VerifyNavigationPaneExpandedState

		#endregion // Private Methods

		#region IItemContainer Members

		UltraExplorerBarGroup IItemContainer.GroupFromPoint(Point point)
		{
			return this.GroupFromPoint(point);
		}

		UltraExplorerBarItem IItemContainer.ItemFromPoint(Point point)
		{
			return this.ItemFromPoint(point);
		}

		/// <summary>
		/// While the navigation pane is collapsed, hit testing goes to the flyout when there is
		/// one. Otherwise it falls back to the control itself.
		/// </summary>
		internal IItemContainer ItemContainer
		{
			get
			{
				if (false == this.IsNavigationPaneCollapsed)
					return this;
				else
					return this.NavigationPaneExpansionManager.FlyoutContainerControl ?? (IItemContainer)this;
			}
		}

		#endregion

        #region ToolTipDisplayStyle
        /// <summary>
        /// Only the Office2007 view style gets Office2007 tooltips. Every other view style uses
        /// Standard.
        /// </summary>
        internal ToolTipDisplayStyle ToolTipDisplayStyle
        {
            get
            {
				if ( this.ViewStyleResolved != UltraExplorerBarViewStyle.Office2007 )
					return ToolTipDisplayStyle.Standard;

				return ToolTipDisplayStyle.Office2007;
            }
        }
        #endregion // ToolTipDisplayStyle

		#region OnGroupsCollectionCleared

		/// <summary>
		/// Active and selected references are cleared so they do not point at groups or items that
		/// have been removed.
		/// </summary>
		internal void OnGroupsCollectionCleared()
		{
			this.activeItem = null;
			this.selectedGroup = null;
			this.activeGroup = null;
		}

		#endregion // OnGroupsCollectionCleared	
	
		#region IValidatorClient Members

		bool IValidatorClient.IsValidatorSupported
		{
			get { return true; }
		}



		#endregion


		#region Private/Internal/Protected

		#region Animation Related

		#region StopAnimation





		/// <summary>
		/// The early return avoids the ArgumentException that EndAnimation would otherwise raise. A
		/// pending animation is dropped so it does not start once this one ends.
		/// </summary>
		private void StopAnimation()
		{
			// Suppress an ArgumentException by testing if the animation
			// is currently active.
			if ( false == this.IsAnimationActive )
				return;

			// Get rid of the pending animation.
			//
			if ( this.IsAnimationPending )
				this.animationPending = false;
			this.EndAnimation( true );
		}

		#endregion //StopAnimation

		#region EndAnimation



		/// <summary>
		/// Listbar animations restore the selected group's container control, which is hidden while
		/// the slide runs. Explorer bar animations put back the scrollbar setting that was changed
		/// for the animation and let the resize coordinator size the container control again. When
		/// cleanup is true the step counters are also reset to 0 and the animation state is
		/// released.
		/// </summary>
		private void EndAnimation( bool cleanup )
		{
			switch( this.animationType )
			{				
				case AnimationTypes.ListbarSlideUp :
				case AnimationTypes.ListbarSlideDown :
					this.PerformListbarPostAnimationTasks();
					// restore visible of containerControl to True
					this.SelectedGroup.SetContainerControlVisibleStatus(true);
					break;

				case AnimationTypes.ExplorerBarExpand :
				case AnimationTypes.ExplorerBarCollapse :

					// Restore the scroll bars value we changed.
					//
					if ( this.animationScrollbarsValueChanged )
					{
						// The scrollbars field is written directly rather than through a property.
						// Group positions are marked dirty by hand so the layout reflects the
						// restored value.
						this.scrollbars = this.animationScrollbarsValueOriginal;
						this.VisibleGroupsManager.GroupPositionsDirty = true;
					}

					this.PerformExplorerBarPostAnimationTasks( this.animationGroup );

					// Since the group's container control will no longer be re-positioned
					// in the middle of the animation, we need to re-enable the ability for resize coordinator
					// to operate on the container control size.
					//
					if ( this.animationGroup.IsControlContainer )
						this.animationGroup.IgnoreContainerControlResize = false;
					
					break;

				case AnimationTypes.None :
				default :
					// don't need to do anything when type is none
					break;
			}

			// The type is reset in every case, so a second EndAnimation call runs none of the
			// post-animation tasks again.
			this.animationType = AnimationTypes.None;

			if (cleanup)
			{
				this.animationStepCurrent = 0;
				this.animationStepsInitial = 0;
				this.animationStepsTotal = 0;
				
				this.AnimationCleanup();
			}
		}

		#endregion //EndAnimation

		#region BeginEndCacheGraphics

        /// <summary>
        /// The counter tracks how many caching sessions this caller opened. An end request with the
        /// counter at 0 is ignored, so caching is never ended more times than it was begun.
        /// expectedCount is not read.
        /// </summary>
        private static void BeginEndCacheGraphics( bool begin, ref int counter, int? expectedCount = null )
        {
            if ( begin )
            {
                DrawUtility.BeginGraphicsCaching();
                counter++;
            }
            else if ( counter > 0 )
            {
                DrawUtility.EndGraphicsCaching();
                counter--;
            }
        }

		#endregion // BeginEndCacheGraphics

		#endregion // Animation Related

		#region AdjustForTouchMode

		internal int AdjustForTouchMode( int extent )
		{
			return this.AdjustForTouchMode( extent, 0 );
		}




		internal int AdjustForTouchMode( int extent, int padding )
		{
			return this.AdjustForTouchMode( extent, true, padding );
		}

		/// <summary>
		/// With no UIElement the touch adjustment is skipped and only the padding is added.
		/// </summary>
		internal int AdjustForTouchMode( int extent, bool adjustByWidth = true, int padding = 0 )
		{
			ControlUIElementBase ctrlUIElement = this.UIElement;
			return null != ctrlUIElement ? ctrlUIElement.AdjustForTouchMode( extent, adjustByWidth, padding ) : extent + padding;
		}

		internal System.Drawing.Size AdjustForTouchMode( System.Drawing.Size size )
		{
			ControlUIElementBase ctrlUIElement = this.UIElement;
			return null != ctrlUIElement ? ctrlUIElement.AdjustForTouchMode( size ) : size;
		}

		internal bool AreTouchMetricsEnabled
		{
			get
			{
				ControlUIElementBase ctrlUIElement = this.UIElement;
				return null != ctrlUIElement && ctrlUIElement.AreTouchMetricsEnabled;
			}
		}

		#endregion // AdjustForTouchMode

		#region OnTouchProviderRegistrationChanged

		/// <summary>
		/// Called when <see cref="Infragistics.Win.Touch.ITouchProvider"/> instances have been registered or unregistered from the control.
		/// </summary>
		/// <param name="touchProvider">The source <see cref="Infragistics.Win.Touch.ITouchProvider"/> responsible for the action taken. Will be null for actions other than CLear and ResetAdded.</param>
		/// <param name="touchProviderListVersion">The version number of the list of registered <see cref="Infragistics.Win.Touch.ITouchProvider"/> instances.</param>
		/// <remarks>
		/// Override this method to be notified when <see cref="Infragistics.Win.Touch.ITouchProvider"/> instances have been registered or unregistered from the control.
		/// </remarks>
		protected internal override void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
			// Touch mode changes element metrics, so the whole layout is rebuilt before the base
			// handler runs.
			this.DirtyEverything( true );

			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		#endregion // OnTouchProviderRegistrationChanged

		#region OnTouchProviderStateChange

		/// <summary>
		/// Method called when something visual is set on the control that requires that all the elements be re-synchronized and redrawn.
		/// </summary>
		/// <param name="invalidate">If true will call <see cref="System.Windows.Forms.Control.Invalidate()"/> on the control.</param>
		protected internal override void OnTouchProviderStateChange( bool invalidate )
		{
			this.DirtyEverything( true );

			base.OnTouchProviderStateChange( invalidate );
		}

		#endregion // OnTouchProviderStateChange

		#region DirtyChildElementRecursive

		private void DirtyChildElementRecursive( UIElement element )
		{
			element.DirtyChildElements(); 

			foreach ( UIElement childElement in element.ChildElements )
				this.DirtyChildElementRecursive( childElement );
		}

		#endregion // DirtyChildElementRecursive

		#region NavigationPaneExpansionButtonUIElementSize

		internal System.Drawing.Size NavigationPaneExpansionButtonUIElementSize
		{
			get
			{
				return this.AdjustForTouchMode( global::Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionButtonUIElement.ElementSize );
			}
		}

		#endregion //NavigationPaneExpansionButtonUIElementSize

		#region IgnoreTouchMode

		internal bool IgnoreTouchMode
		{
			get { return this.ignoreTouchMode; }
			set { this.ignoreTouchMode = value; }
		}

		#endregion // IgnoreTouchMode

		#endregion // Private/Internal/Protected

		#region IGestureConsumer implementation
		#region IGestureConsumer.ConvertItemsToScrollUnits
		/// <summary>
		/// Called when the gesture processor is converting to items to panning units so that the gesture consumer can take into consideration the logical size of the items.
		/// </summary>
		/// <param name="containerElement">The container <see cref="Infragistics.Win.UIElement">UI element</see></param>
		/// <param name="orientation">The <see cref="System.Windows.Forms.Orientation">orientation</see>.</param>
		/// <param name="items">The number of items to convert into panning units.</param>
		int Infragistics.Win.Touch.IGestureConsumer.ConvertItemsToScrollUnits( UIElement containerElement, Orientation orientation, int items )
		{
			return GestureConsumer.ConvertItemsToScrollUnits( containerElement, orientation, items );
		}
		#endregion //IGestureConsumer.ConvertItemsToScrollUnits

		#region IGestureConsumer.ConvertPixelsToScrollUnits
		/// <summary>
		/// Called when the gesture processor is converting pixels to panning units so that the gesture consumer can take into consideration the logical size of the items.
		/// </summary>
		/// <param name="containerElement">The container <see cref="Infragistics.Win.UIElement">UI element</see></param>
		/// <param name="orientation">The <see cref="System.Windows.Forms.Orientation">orientation</see>.</param>
		/// <param name="pixels">The number of pixels to convert into panning units.</param>
		int Infragistics.Win.Touch.IGestureConsumer.ConvertPixelsToScrollUnits( UIElement containerElement, Orientation orientation, int pixels )
		{
			return GestureConsumer.ConvertPixelsToScrollUnits( containerElement, orientation, pixels );
		}
		#endregion //IGestureConsumer.ConvertPixelsToScrollUnits

		#region IGestureConsumer.GetGestureInfo
		/// <summary>
		/// Resolves a <see cref="Infragistics.Win.Touch.GestureInfo"/> object based on the specified point.
		/// </summary>
		/// <param name="clientPos">The element relative location.</param>
		/// <returns>The <see cref="Infragistics.Win.Touch.GestureInfo"/> represents the item under the specified point.</returns>
		Infragistics.Win.Touch.GestureInfo Infragistics.Win.Touch.IGestureConsumer.GetGestureInfo( Point clientPos )
		{
			return GestureConsumer.GetGestureInfo( this, clientPos );
		}
		#endregion //IGestureConsumer.GetGestureInfo

		#region IGestureConsumer.StartDragSelection
		/// <summary>
		/// Raised to start a drag selection when the gesture processor starts a rubber band action on the specified <see cref="UIElement"/>.
		/// </summary>
		/// <param name="containerElement">The <see cref="Infragistics.Win.UIElement">UIElement</see> which is the container of the items to be selected.</param>
		bool Infragistics.Win.Touch.IGestureConsumer.StartDragSelection( UIElement containerElement, Keys modifierKeys, out System.Collections.Generic.IEnumerable<Infragistics.Shared.ISelectableItem> initialSelection, out Type selectableItemType )
		{
			return GestureConsumer.StartDragSelection( containerElement, modifierKeys, out initialSelection, out selectableItemType );
		}
		#endregion //IGestureConsumer.StartDragSelection

		#region IGestureConsumer.GesturesEnabled
		bool IGestureConsumer.GesturesEnabled
		{
			get { return base.Enabled && this.GesturesEnabledResolved; }
		}
		#endregion //IGestureConsumer.GesturesEnabled

		#region IGestureConsumer.SupportsPressAndHold
		bool IGestureConsumer.SupportsPressAndHold( Point clientPos )
		{
			return GestureConsumer.SupportsPressAndHold( this, clientPos );
		}
		#endregion //IGestureConsumer.SupportsPressAndHold

		#region IGestureConsumer.GetSupportedPanningActions
		SupportedPanningActions IGestureConsumer.GetSupportedPanningActions( UIElement containerElement, Point clientPos )
		{
			return GestureConsumer.GetSupportedPanningActions( containerElement, clientPos );
		}
		#endregion //IGestureConsumer.GetSupportedPanningActions

		#region IGestureConsumer.PerformDefaultAction
		bool IGestureConsumer.PerformDefaultAction( GestureEventArgs eventArgs )
		{
			return GestureConsumer.PerformDefaultAction( eventArgs );
		}
		#endregion //IGestureConsumer.PerformDefaultAction

		#region IGestureConsumer.StartGesture
		void IGestureConsumer.StartGesture( Gesture gesture )
		{
			GestureConsumer.StartGesture( this, gesture );
		}
		#endregion //IGestureConsumer.StartGesture

		#region IGestureConsumer.RaiseEvent
		void IGestureConsumer.RaiseEvent( GestureEventIds eventId, EventArgs eventArgs )
		{
			this.RaiseGestureEventInternal( eventId, eventArgs );
		}
		#endregion //IGestureConsumer.RaiseEvent

		#region OnGestureQueryStatus

		/// <summary>
		/// Called when gestures are being processed (if the control is enabled) to get the control's <see cref="Infragistics.Win.Touch.TouchCapabilities">Touch Capabilities</see>. This method is only called when the control is hosted in a Windows 7 or higher Operating System (indicated by the <see cref="Infragistics.Win.Utilities.Win7OrLater"/> property).
		/// </summary>
		/// <param name="e">A <see cref="GestureQueryStatusEventArgs"/> containing the event data.</param> 
		protected internal override void OnGestureQueryStatus( GestureQueryStatusEventArgs e )
		{
			// Each gesture override calls the base only when that event is enabled in the
			// EventManager, so disabled events are not raised.
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.GestureQueryStatus ) )
				base.OnGestureQueryStatus( e );
		}
		#endregion //OnGestureQueryStatus

		#region OnGestureStarting

		/// <summary>
		/// Called when the <see cref="Infragistics.Win.Touch.Gesture"/> is starting at which time the owner can cancel the pending gesture to prevent the gesture from being processed.
		/// </summary>
		/// <param name="e">A <see cref="GestureStartingEventArgs"/> containing the event data.</param>
		protected internal override void OnGestureStarting( GestureStartingEventArgs e )
		{
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.GestureStarting ) )
				base.OnGestureStarting( e );

			// The reference point is cleared on every gesture start so a stale point from an
			// earlier gesture cannot drive the scroll. It is set again only when the touch begins
			// inside the selected group's item area.
			prevTouchPoint = null;

			UltraExplorerBarStyle style = this.Style;
			// ExplorerBar and VisualStudio2005Toolbox leave the point null, so DoTouchScroll does
			// nothing for them.
			switch ( style )
			{
				// for EB, don't support gestures
				case UltraExplorerBarStyle.ExplorerBar:
				case UltraExplorerBarStyle.VisualStudio2005Toolbox:
					break;

				case UltraExplorerBarStyle.Listbar:
				case UltraExplorerBarStyle.Toolbox:
				case UltraExplorerBarStyle.OutlookNavigationPane:
					UltraExplorerBarGroup selectedGroup = this.SelectedGroup;
					if ( null != selectedGroup )
					{
						UIElement groupGestureContainerElement = this.GetGroupGestureContainerUIElement( selectedGroup );
						if ( null != groupGestureContainerElement && groupGestureContainerElement.Rect.Contains( e.Location ) )
							prevTouchPoint = e.Location;
					}
					break;
			}
		}
		#endregion //OnGestureStarting

		#region OnGestureCompleted

		/// <summary>
		/// Called when the <see cref="Infragistics.Win.Touch.Gesture"/> is completed.
		/// </summary>
		/// <param name="e">A <see cref="GestureCompletedEventArgs"/> containing the event data.</param>
		protected internal override void OnGestureCompleted( GestureCompletedEventArgs e )
		{
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.GestureCompleted ) )
				base.OnGestureCompleted( e );
		}
		#endregion //OnGestureCompleted

		#region OnPanGesture
		/// <summary>
		/// Called when a <see cref="PanGestureEventArgs">'Pan Gesture'</see> occurs.
		/// </summary>
		/// <param name="e">A <see cref="PanGestureEventArgs"/> containing the event data.</param>
		protected internal override void OnPanGesture( PanGestureEventArgs e )
		{
			// The base handler runs only when the event is enabled, and a handler may set Handled
			// to block the built-in scroll that follows.
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.PanGesture ) )
				base.OnPanGesture( e );

			// if not handled, then do pan
			if ( e.Handled )
				return;

			this.DoTouchScroll( e );
		}
		
		/// <summary>
		/// Scrolls the selected group by one item for each pan step whose vertical travel reaches
		/// the height of the group's first item, measured from the last point that caused a scroll.
		/// Example: with 20-pixel items, a drag from Y=100 to Y=75 gives a delta of 25, which is at
		/// least 20, so the group scrolls one item down and the reference point moves to Y=75.
		/// </summary>
		private void DoTouchScroll( Infragistics.Win.Touch.PanGestureEventArgs e )
		{

			// No reference point means the gesture began outside the selected group's item area or
			// in a style without touch scrolling, so the pan is left to other handlers.
			if ( !prevTouchPoint.HasValue )
				return;

			Point currentPoint = e.Location;
			// A positive delta means the finger moved up, which maps to SmallIncrement, so content
			// follows the finger.
			int verticalDelta = prevTouchPoint.Value.Y - currentPoint.Y;
			int absVerticalDelta = Math.Abs( verticalDelta );

			// scroll by one item once the movement reaches the height of an item
			int scrollItems = 0;
			UltraExplorerBarGroup selectedGroup = this.SelectedGroup;
			// With no items the unit is Int32.MaxValue, so no delta can reach it and nothing
			// scrolls. Only the first item's height is used, so groups with mixed item heights
			// scroll by that one height.
			int scrollUnit = ( selectedGroup.Items.Count > 0 ) ? selectedGroup.Items[ 0 ].Height : Int32.MaxValue;
			// The division yields only -1 or +1, so each pan event scrolls at most one item
			// however far the finger moved.
			if ( absVerticalDelta > 0 && absVerticalDelta >= scrollUnit )
				scrollItems = verticalDelta / absVerticalDelta;

			if ( scrollItems != 0 )
			{
				// The reference point is updated only after a scroll, so small movements add up
				// across pan events until they reach one item height.
				ScrollEventType scrollEvent = scrollItems < 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
				selectedGroup.DoVerticalScroll_Listbar( scrollEvent );

				// set the new point
				prevTouchPoint = currentPoint;

				// set so that no other gesture will handle this
				e.Handled = true;

				// verify the UIElements or we get a display issue
				selectedGroup.UIElement.VerifyChildElements();
			}

		}

		/// <summary>
		/// The group parameter is not used here; the lookup always goes through the selectedGroup
		/// field. The item area inside the group's element is where a touch must begin for the pan
		/// to scroll.
		/// </summary>
		private UIElement GetGroupGestureContainerUIElement( UltraExplorerBarGroup group )
		{
			UIElement groupUIElement = this.selectedGroup.UIElementForEditing;
			if ( null != groupUIElement )
				groupUIElement = groupUIElement.GetDescendant( typeof( ItemAreaInnerUIElement ) );
			return groupUIElement;
		}
		#endregion //OnPanGesture

		#region OnZoomGesture
		/// <summary>
		/// Called when a <see cref="ZoomGestureEventArgs">'Zoom Gesture'</see> occurs
		/// </summary>
		/// <param name="e">A <see cref="ZoomGestureEventArgs"/> containing the event data.</param>
		protected internal override void OnZoomGesture( ZoomGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.ZoomGesture ) )
				base.OnZoomGesture( e );
		}
		#endregion //OnZoomGesture

		#region OnRotateGesture
		/// <summary>
		/// Called when an <see cref="RotateGestureEventArgs">'Rotate Gesture'</see> occurs.
		/// </summary>
		/// <param name="e">A <see cref="RotateGestureEventArgs"/> containing the event data.</param>
		protected internal override void OnRotateGesture( RotateGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.RotateGesture ) )
				base.OnRotateGesture( e );
		}
		#endregion //OnRotateGesture

		#region OnPressAndTapGesture

		/// <summary>
		/// Called when a <see cref="PressAndTapGestureEventArgs">'Press And Tap Gesture'</see> occurs.
		/// </summary>
		/// <param name="e">A <see cref="PressAndTapGestureEventArgs"/> containing the event data.</param>
		protected internal override void OnPressAndTapGesture( PressAndTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.PressAndTapGesture ) )
				base.OnPressAndTapGesture( e );
		}
		#endregion //OnPressAndTapGesture

		#region OnTwoFingerTapGesture

		/// <summary>
		/// Called when a <see cref="TouchGestures.TwoFingerTap">'Two Finger Tap Gesture'</see> occurs.
		/// </summary>
		/// <param name="e">A <see cref="TwoFingerTapGestureEventArgs"/> containing the event data.</param>
		protected internal override void OnTwoFingerTapGesture( TwoFingerTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.TwoFingerTapGesture ) )
				base.OnTwoFingerTapGesture( e );
		}
		#endregion //OnTwoFingerTapGesture

		#region OnPressAndHoldGesture

		/// <summary>
		/// Called when a <see cref="PressAndHoldGestureEventArgs">'Press And Hold Gesture'</see> occurs.
		/// </summary>
		/// <param name="e">A <see cref="PressAndHoldGestureEventArgs"/> containing the event data.</param>
		protected internal override void OnPressAndHoldGesture( PressAndHoldGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( UltraExplorerBarEventIds.PressAndHoldGesture ) )
				base.OnPressAndHoldGesture( e );
		}
		#endregion //OnPressAndHoldGesture

        #region RaiseGestureEventInternal
		/// <summary>
		/// Routes each gesture id to its matching On* method. An id not listed here is ignored. The
		/// `as` cast gives null when the args type does not match the id.
		/// </summary>
		internal void RaiseGestureEventInternal( Infragistics.Win.Touch.GestureEventIds eventId, System.EventArgs eventArgs )
		{
			switch ( eventId )
			{
				case Infragistics.Win.Touch.GestureEventIds.GestureQueryStatus:
					this.OnGestureQueryStatus( eventArgs as Infragistics.Win.Touch.GestureQueryStatusEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.GestureStarting:
					this.OnGestureStarting( eventArgs as Infragistics.Win.Touch.GestureStartingEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.GestureCompleted:
					this.OnGestureCompleted( eventArgs as Infragistics.Win.Touch.GestureCompletedEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.PanGesture:
					this.OnPanGesture( eventArgs as Infragistics.Win.Touch.PanGestureEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.ZoomGesture:
					this.OnZoomGesture( eventArgs as Infragistics.Win.Touch.ZoomGestureEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.RotateGesture:
					this.OnRotateGesture( eventArgs as Infragistics.Win.Touch.RotateGestureEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.PressAndTapGesture:
					this.OnPressAndTapGesture( eventArgs as Infragistics.Win.Touch.PressAndTapGestureEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.TwoFingerTapGesture:
					this.OnTwoFingerTapGesture( eventArgs as Infragistics.Win.Touch.TwoFingerTapGestureEventArgs );
					break;

				case Infragistics.Win.Touch.GestureEventIds.PressAndHoldGesture:
					this.OnPressAndHoldGesture( eventArgs as Infragistics.Win.Touch.PressAndHoldGestureEventArgs );
					break;
			}
		}
        #endregion //RaiseGestureEventInternal

        #region GesturesEnabled

		/// <summary>
		/// Returns or sets whether the control responds to <see cref="Gesture">Gestures</see> such as panning and zooming.
		/// </summary>
		/// <remarks>
		/// <para class="body">Gestures that involve multiple touch points such as <see cref="TouchGestures.Pan">Panning</see>, <see cref="TouchGestures.Zoom">Zooming</see> and <see cref="TouchGestures.Rotate">Rotating</see>
		/// work independent of this property because touching with multiple touch points causes the user to scroll multifocus elements such as the MapControl even if the control is not normally focused.</para>
		/// </remarks>
		[LocalizedCategory( "LC_Touch" )]
		[LocalizedDescription( "LD_UltraGrid_P_GesturesEnabled" )]
		public DefaultableBoolean GesturesEnabled
		{
			get
			{
				return this.gesturesEnabled;
			}
			set
			{
				if ( value != this.gesturesEnabled )
				{
					// Values are checked only when they differ from the current one. Undefined
					// values throw before any state changes.
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "GesturesEnabled", (int)value, typeof( DefaultableBoolean ) );

					this.gesturesEnabled = value;

					this.NotifyPropChange( PropertyIds.GesturesEnabled );
				}
			}
		}

		/// <summary>
		/// Returns whether the <see cref="GesturesEnabled"/> property is not empty.
		/// </summary>
		/// <returns>True if a value has been set for the property.</returns>
		/// <seealso cref="GesturesEnabled"/>
		protected bool ShouldSerializeGesturesEnabled()
		{
			return this.gesturesEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the GesturesEnabled property to it's default value.
		/// </summary>
		/// <seealso cref="GesturesEnabled"/>
		public void ResetGesturesEnabled()
		{
			this.GesturesEnabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns whether the touch gestures are enabled.
		/// </summary>
		/// <remarks>
		/// <para class="body">Indicates whether the control responds to <see cref="Gesture">Gestures</see> such as panning and zooming based on the <see cref="GesturesEnabled"/> property and the application-level <see cref="UltraControlBase.GesturesEnabled"/> setting.</para>
		/// <para class="body">Gestures that involve multiple touch points such as <see cref="TouchGestures.Pan">Panning</see>, <see cref="TouchGestures.Zoom">Zooming</see> and <see cref="TouchGestures.Rotate">Rotating</see>
		/// work independent of this property because touching with multiple touch points causes the user to scroll multifocus elements such as the MapControl even if the control is not normally focused.</para>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool GesturesEnabledResolved
		{
			get
			{
				DefaultableBoolean val = this.gesturesEnabled;
				// Default defers to the application-wide UltraControlBase.GesturesEnabled. True or
				// False overrides it for this control.
				return DefaultableBoolean.Default != val ? DefaultableBoolean.True == val : UltraControlBase.GesturesEnabled;
			}
		}

        #endregion //GesturesEnabled
		#endregion // IGestureConsumer implementation

		#region NavigationOverflowQuickCustomizeImageRightToLeft

		/// <summary>
		/// The flipped copy is made once and cached. It is not rebuilt if
		/// NavigationOverflowQuickCustomizeImage changes later.
		/// </summary>
		private System.Drawing.Image NavigationOverflowQuickCustomizeImageRightToLeft
		{
			get
			{
				if ( this.navigationOverflowQuickCustomizeImageRightToLeft == null )
				{
					this.navigationOverflowQuickCustomizeImageRightToLeft =
						(Image)this.NavigationOverflowQuickCustomizeImage.Clone( );
					this.navigationOverflowQuickCustomizeImageRightToLeft.RotateFlip( RotateFlipType.RotateNoneFlipX );
				}

				return this.navigationOverflowQuickCustomizeImageRightToLeft;
			}
		}

		#endregion // NavigationOverflowQuickCustomizeImageRightToLeft

		#region NavigationOverflowQuickCustomizeImageResolved

		internal System.Drawing.Image NavigationOverflowQuickCustomizeImageResolved
		{
			get
			{
				return this.RightToLeft == RightToLeft.Yes
					? this.NavigationOverflowQuickCustomizeImageRightToLeft
					: this.NavigationOverflowQuickCustomizeImage;
			}
		}

		#endregion // NavigationOverflowQuickCustomizeImageResolved

		#region NotificationBadgeSettings

		/// <summary>
		/// Returns or sets a <see cref="Infragistics.Win.Notifications.NotificationBadgeSettings"/> object providing access to notification badge settings.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// /// <para class="note"><b>Note:</b> The <see cref="Infragistics.Win.Notifications.NotificationBadgeSettings"/> object represents a set of properties that control the appearance of the notification badge. For more information, see <see cref="Infragistics.Win.Notifications.NotificationBadgeSettings"/>.</para>
		/// </para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.Notifications.NotificationBadgeSettings"/>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_NotificationBadgeSettings" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public NotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				if ( this.notificationBadgeSettings == null )
				{
					this.notificationBadgeSettings = new NotificationBadgeSettings();
					this.notificationBadgeSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.notificationBadgeSettings;
			}

			// The change handler is moved from the old settings object to the new one, so the
			// control stops listening to an object it no longer holds.
			set
			{
				if ( this.notificationBadgeSettings != value )
				{
					if ( this.notificationBadgeSettings != null )
						this.notificationBadgeSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.notificationBadgeSettings = value;

					if ( this.notificationBadgeSettings != null )
						this.notificationBadgeSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.NotifyPropChange( PropertyIds.NotificationBadgeSettings );
				}
			}
		}

		/// <summary>
		/// Returns a boolean value indicating whether <see cref="NotificationBadgeSettings"/> object has been allocated.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Use HasNotificationBadgeSettings property to find out whether <see cref="NotificationBadgeSettings"/> object has been allocated. HasNotificationBadgeSettings returns true if the object has been allocated and false otherwise.
		/// <seealso cref="NotificationBadgeSettings"/>
		/// </para>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasNotificationBadgeSettings
		{
			get
			{
				return this.notificationBadgeSettings != null;
			}
		}

		/// <summary>
		/// Returns true if any of the settings are not in their default or unset states and serialization should persist them.
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets all the settings in the <see cref="NotificationBadgeSettings"/> object.
		/// </summary>
		public void ResetNotificationBadgeSettings()
		{
			// Setting null detaches the handler. The next get creates fresh default settings.
			this.NotificationBadgeSettings = null;
		}

		#endregion // NotificationBadgeSettings
    }
}
