#region Using directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc.UltraWinDesktopAlert;

#endregion //Using directives

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A <see cref="UltraComponentControlManagerBase"/> derived component that controls the display of <see cref="UltraDesktopAlertWindow"/>s.
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>UltraDesktopAlert</b> component is used to control the display of <see cref="UltraDesktopAlertWindow"/> instances.</p>
    /// <p class="body">The <see cref="AnimationStyleShow"/> property determines how the window is displayed (e.g. fade in or scroll in). This 
    /// defaults to <see cref="AnimationStyle.Default"/> to indicate that the animation style resolves to the corresponding value based on
    /// the <see cref="Style"/> and the current theme.</p>
    /// <p class="body">The <see cref="AnimationStyleAutoClose"/> style determines how windows are closed automatically. This too defaults
    /// to <see cref="AnimationStyle.Default"/> to indicate that the animation style resolves to the corresponding value based on
    /// the <see cref="Style"/> and the current theme.</p>
    /// <p class="body">When a window is automatically closed, never displayed or is otherwise closed other than by <see cref="AnimationStyleAutoClose"/> or
    /// one of the animation values of <see cref="AnimationStyle.SlideIn"/> or <see cref="AnimationStyle.SlideOut"/> this component attempts to determine where the empty space is
    /// within the list of windows so that it can animate the empty space used by the window. Each window is movable by the user unless <see cref="AllowMove"/> is set to false. Moreover
    /// once the user moves one window, the other windows will no longer adjust to accomodate the empty space.</p>
    /// <p class="body">The animation style for the opacity, fade, style are animated using timers and per second defined values and are not dependent upon the user's configuration for animating
    /// the windows.</p>
    /// <seealso cref="UltraDesktopAlertWindow"/>
    /// <seealso cref="UltraDesktopAlertWindowWrapper"/>
    /// <seealso cref="UltraDesktopAlertButton"/>
    /// <seealso cref="UltraDesktopAlertButtonWrapper"/>
    /// <seealso cref="UltraDesktopAlertWindowInfo"/>
    /// <seealso cref="UltraDesktopAlertShowWindowInfo"/>
    /// </remarks>
    [ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraDesktopAlert.png")]
    [ToolboxItem(true)]
    [UltraLicense("UltraDesktopAlert")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [LocalizedDescription("UltraDesktopAlert_Class_Description")]
    [Designer("Infragistics.Win.Misc.UltraWinDesktopAlert.Design.UltraDesktopAlertDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    public partial class UltraDesktopAlert : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, ISupportTouchMetrics
    {
        #region Constructors
        /// <summary>
        /// Creates an instance of an <see cref="UltraDesktopAlert"/> component.
        /// </summary>
        public UltraDesktopAlert() 
        {
            // The license is checked when the component is created, and the result is kept for the
            // licensed-component interface.
            this.license = Utilities.ValidateLicense(typeof(UltraDesktopAlert), this);
        }

        /// <summary>
        /// Creates an instance of an <see cref="UltraDesktopAlert"/> component.
        /// </summary>
        /// <param name="container">The container.</param>
        public UltraDesktopAlert(IContainer container)
            : this()
        {
            // A null container is allowed. The component is then simply not sited.
            if (container != null)
            {
                container.Add(this);
            }
        }
        #endregion //Constructors

            #region Base Overrides

        /// <summary>
        /// Invoked as a result of the <see cref="System.Windows.Forms.Control.Enabled"/> property being
        /// changed on the component's owning <see cref="System.Windows.Forms.Control"/>.
        /// </summary>
        protected override void ChangeControlsEnabledState()
        {
            // no-op
        }

        /// <summary>
        /// Invoked each time its value changes
        /// </summary>
        protected override void ChangeControlsVisibleState()
        {
            // no-op
        }


        /// <summary>
        /// Invoked when a control in its collection changes.
        /// </summary>
        protected override void InvalidateControls()
        {
        }

        /// <summary>
        /// Invalidates child elements derived from the old control (ex. scrollbars, linklabels, etc)
        /// </summary>
        protected override void DirtyChildElements()
        {
            // no-op
        }

        #endregion Base Overrides

            #region Serialization Methods
        #region AlertButtons

        /// <summary>
        /// Returns the collection of buttons displayed in the span on the far right of the window.
        /// </summary>
        [LocalizedDescription("UltraDesktopAlert_P_AlertButtons")]
        [LocalizedCategory("LC_Misc")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DesktopAlertButtonsCollection AlertButtons
        {
            // Created on first access and subscribed once, so button changes reach
            // OnSubObjectPropChanged.
            get
            {
                if (this.alertButtons == null)
                {
                    this.alertButtons = new DesktopAlertButtonsCollection(this);
                    ((SubObjectBase)this.alertButtons).SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.alertButtons;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the collection should be serialized
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeAlertButtons()
        {
            // An untouched collection or an empty one is not serialized.
            return this.alertButtons != null && this.alertButtons.Count > 0;
        }

        /// <summary>
        /// Called during design time to reset the value of the <see cref="AlertButtons"/> collection.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAlertButtons()
        {
            // Clears the buttons but keeps the collection and its subscription.
            if (null != this.alertButtons)
                this.alertButtons.Clear();
        }

        // not serialized - returns all the visible alert buttons from the AlertButtons collection.
        internal DesktopAlertVisibleButtonsNonModifiableCollection VisibleAlertButtons
        {
            // A lazily created view of the buttons. Its contents depend on AlertButtons and are
            // not serialized.
            get
            {
                if (this.visibleAlertButtons == null)
                    this.visibleAlertButtons = new DesktopAlertVisibleButtonsNonModifiableCollection(this);

                return this.visibleAlertButtons;
            }
        }
        #endregion //Alert Buttons

        #region AllowMove

        /// <summary>
        /// Determines whether the user is allowed to move any window.
        /// </summary>
        /// <seealso cref="AllowMoveResolved"/>
        /// <seealso cref="UltraDesktopAlertWindow.AllowMove"/>
        [LocalizedDescription("UltraDesktopAlert_P_AllowMove")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowMove
        {
            get
            {
                return this.allowMove;
            }
            set
            {
                if (this.allowMove != value)
                {
                    this.allowMove = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AllowMove);
                }
            }
        }

        /// <summary>
        /// Returns true if the AllowMove property needs to be persisted.
        /// </summary>
        /// <returns>True if AllowMove property should be persisted</returns>
        protected bool ShouldSerializeAllowMove()
        {
            return this.allowMove != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the AllowMove property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowMove()
        {
            this.AllowMove = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
        /// <remarks>
        /// <p class="body">For the windows movement, the <b>AllowMoveResolved</b> property returns or sets the <see cref="DefaultableBoolean"/> value that specifies whether the user is allowed to move any window. The <b><see cref="AllowMove"/></b> for allowing or preventing the user from moving a window of an <see cref="UltraDesktopAlertWindowWrapper"/> instance, overrides this property. If the value of the <b>AllowMoveResolved</b> property is set to false, then no window instance can be moved in any situation. Any window instance can be moved if the value of the <b><see cref="AllowMove"/></b> property is true. However, if both the <b><see cref="AllowMove"/></b> property and the <b>AllowMoveResolved</b> property are set to false, then no window instance can be moved.</p>
        /// <p>The default value of the <b>AllowMoveResolved</b> property is set to <i>true</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>false</i> for <i>Windows Live Messenger</i>.</p>
        /// </remarks>
        /// <seealso cref="UltraDesktopAlertWindow.AllowMove"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool AllowMoveResolved
		{
			// Default follows the style. For example, the Office 2007 style allows moving and the
			// messenger style does not. Any value outside the enum resolves to false.
			get 
			{ 
				switch (this.AllowMove)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
						if (this.IsOffice2007Style)
							return true;
						else
							return false;
					default:
						return false;
				}
			}
		}
		#endregion //AllowMove

        #region MultipleWindowDisplayStyle

        /// <summary>
        /// Determines whether multiple windows can be displayed and controls how they are displayed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b><see cref="MultipleWindowDisplayStyle"/> </b> property of an <see cref="UltraDesktopAlert"/> instance can be used to switch between tiled and untiled display of windows, when multiple windows are to be displayed. In the tiled display, all the windows would be put in a single list one after the other on the <b>Desktop</b> and would be anchored to the bottom right corner of the work area. The new windows would always be displayed above the older windows. If the newer windows are displayed in the second column, the older windows would shift to the first column and the new windows would be displayed at the bottom of the second column.</p>
        /// <p class="body">In untiled display, each window would be displayed similarly to if that window were tiled, as described above, with the exception that each column of windows would be anchored close to opposite the edge on which the column of windows is adjacent. So, if we are working on the right-most edge of the screen then that column of windows would be anchored to the left edge of the work area of the screen while the screen is anchored along the right edge. The second column of windows would be anchored to the right edge while the screen is anchored along the left edge. If the third column of windows displays on the right edge of the work area of the screen, it would be anchored along the right edge while the screen is anchored along the left edge and so on. In this case, there is no bias in tiling the column of windows.</p>
        /// <p>The default value for this property is set to <i>None</i> for <i>Office 2007</i> and set to <i>Tiled</i> for <i>Windows Live Messenger</i>.</p>
        /// </remarks>
        /// <seealso cref="MultipleWindowDisplayStyleResolved"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        [LocalizedDescription("UltraDesktopAlert_P_MultipleWindowDisplayStyle")]
        [LocalizedCategory("LC_Behavior")]
        public MultipleWindowDisplayStyle MultipleWindowDisplayStyle
        {
            get
            {
                return this.multipleWindowDisplayStyle;
            }
            set
            {
                if (this.multipleWindowDisplayStyle != value)
                {
                    this.multipleWindowDisplayStyle = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.MultipleWindowDisplayStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if the MultipleWindowDisplayStyle property needs to be persisted.
        /// </summary>
        /// <returns>True if MultipleWindowDisplayStyle property should be persisted</returns>
        protected bool ShouldSerializeMultipleWindowDisplayStyle()
        {
            return this.multipleWindowDisplayStyle != MultipleWindowDisplayStyle.Default;
        }

        /// <summary>
        /// Resets the MultipleWindowDisplayStyle property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMultipleWindowDisplayStyle()
        {
            this.MultipleWindowDisplayStyle = MultipleWindowDisplayStyle.Default;
        }

        /// <summary>
        /// Gets the resolved appearance based on the overall style.
        /// </summary>
        /// <remarks>
        /// <p class="body">For multiple windows, the <b>MultipleWindowDisplayStyleResolved</b> property returns or sets the <see cref="MultipleWindowDisplayStyle"/> value that controls the window display. The <b><see cref="MultipleWindowDisplayStyle"/></b> property allows the application to either switch multiple windows to be displayed as a single list anchored at along the bottom of the working area in the right corner, thereby, tiling all the windows irrespective of the number of columns that they form. Alternately, the application can opt to display windows singly in separate columns where each column is anchored along the closest screen edge of the window depending on the column. The value set to the <b>MultipleWindowDisplayStyleResolved</b> property is used to determine whether to tile the window.</p>
        /// <p>The default value of the <b>MultipleWindowDisplayStyleResolved</b> property is set to <i>None</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>Tiled</i> for <i>Windows Live Messenger</i>.</p>
        /// </remarks>
        /// <seealso cref="UltraDesktopAlertWindow.MultipleWindowDisplayStyle"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MultipleWindowDisplayStyle MultipleWindowDisplayStyleResolved
        {
            // An explicit value is returned as is. Default becomes None for the Office 2007 style
            // and Tiled otherwise.
            get
            {
                MultipleWindowDisplayStyle displayStyle = this.MultipleWindowDisplayStyle;

                if (displayStyle != MultipleWindowDisplayStyle.Default)
                    return displayStyle;

                if (this.IsOffice2007Style)
                    return MultipleWindowDisplayStyle.None;

                return MultipleWindowDisplayStyle.Tiled;
            }
        }

        /// <summary>
        /// Any resolved value other than None allows more than one window at a time.
        /// </summary>
        internal bool AllowMultipleWindows
        {
            get
            {
                return this.MultipleWindowDisplayStyleResolved != MultipleWindowDisplayStyle.None;
            }
        }

        /// <summary>
        /// Only the Tiled value tiles. Other values that allow several windows do not.
        /// </summary>
        internal bool TileMultipleWindows
        {
            get
            {
                return this.MultipleWindowDisplayStyleResolved == MultipleWindowDisplayStyle.Tiled;
            }
        }
        #endregion // MultipleWindowDisplayStyle

        #region AnimationSpeed

        /// <summary>
        /// Returns or sets a value that determines the animation speed, which, in turn, determines how long a fade in or out, scroll in or out or slide animation should take.
        /// </summary>
        /// <seealso cref="AnimationSpeedResolved"/>
        /// <seealso cref="UltraDesktopAlertWindow.AnimationSpeed"/>
        [LocalizedDescription("UltraDesktopAlert_P_AnimationSpeed")]
        [LocalizedCategory("LC_Animation")]
        public AnimationSpeed AnimationSpeed
        {
            get
            {
                return this.animationSpeed;
            }
            set
            {
                if (this.animationSpeed != value)
                {
                    this.animationSpeed = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AnimationSpeed);
                }
            }
        }

        /// <summary>
        /// Returns true if the AnimationSpeed property needs to be persisted.
        /// </summary>
        /// <returns>True if AnimationSpeed property should be persisted</returns>
        protected bool ShouldSerializeAnimationSpeed()
        {
            return this.animationSpeed != AnimationSpeed.Default;
        }

        /// <summary>
        /// Resets the AnimationSpeed property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationSpeed()
        {
            this.AnimationSpeed = AnimationSpeed.Default;
        }

        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
        /// <remarks>
        /// <p class="body">For animation, the <b>AnimationSpeedResolved</b> property returns or sets the <see cref="AnimationSpeed"/> value that determines the duration of the fade animations. The <b><see cref="AnimationSpeed"/></b> property sets the desired transition time to fade in or fade out animation. The shorter duration is faster than the longer duration. 
        /// </p>
        /// <p>The default value of the <b>AnimationSpeedResolved</b> property is set to <i>Slow</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>Fast</i> for <i>Windows Live Messenger</i>.</p>
        /// </remarks> 
        /// <seealso cref="UltraDesktopAlertWindow.AnimationSpeed"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AnimationSpeed AnimationSpeedResolved
        {
            // Default resolves to Slow for the Office 2007 style and Fast otherwise.
            get
            {
                AnimationSpeed value = this.AnimationSpeed;

                if (value != AnimationSpeed.Default)
                    return value;

                if (this.IsOffice2007Style)
                    return AnimationSpeed.Slow;

                return AnimationSpeed.Fast;
            }
        }

        #endregion //AnimationSpeed

        #region AnimationScrollDirection

        /// <summary>
        /// Returns or sets a value that determines the direction used when displaying a window via a scroll animation (<see cref="AnimationStyleShowResolved"/> is set to <see cref="AnimationStyle.Scroll"/>.
        /// </summary>
        /// <seealso cref="AnimationScrollDirectionShowResolved"/>
        /// <seealso cref="AnimationScrollDirectionAutoCloseResolved"/>
        [LocalizedDescription("UltraDesktopAlert_P_AnimationScrollDirectionShow")]
        [LocalizedCategory("LC_Animation")]
        public AnimationScrollDirection AnimationScrollDirectionShow
        {
            get
            {
                return this.animationScrollDirectionShow;
            }
            set
            {
                if (this.animationScrollDirectionShow != value)
                {
                    this.animationScrollDirectionShow = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AnimationScrollDirectionShow);
                }
            }
        }

        /// <summary>
        /// Returns true if the AnimationScrollDirectionShow property needs to be persisted.
        /// </summary>
        /// <returns>True if AnimationScrollDirectionShow property should be persisted</returns>
        protected bool ShouldSerializeAnimationScrollDirectionShow()
        {
            return this.animationScrollDirectionShow != AnimationScrollDirection.Default;
        }

        /// <summary>
        /// Resets the AnimationScrollDirectionShow property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationScrollDirectionShow()
        {
            this.AnimationScrollDirectionShow = AnimationScrollDirection.Default;
        }

        /// <summary>
        /// Gets the resolved appearance based on the overall style.
        /// </summary>
        /// <seealso cref="AnimationScrollDirectionShow"/>
        /// <seealso cref="AnimationScrollDirectionAutoCloseResolved"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AnimationScrollDirection AnimationScrollDirectionShowResolved
		{
			// Default resolves to AutoSelect for every style.
			get
			{
				AnimationScrollDirection animationOrientation = this.AnimationScrollDirectionShow;

				if (animationOrientation != AnimationScrollDirection.Default)
					return animationOrientation;

				return AnimationScrollDirection.AutoSelect;
			}
		}
		#endregion // AnimationScrollDirectionShow

        #region AnimationScrollDirectionAutoClose

        /// <summary>
        /// Returns or sets a value that determines the direction used when removing a window via a scroll animation (<see cref="AnimationStyleAutoCloseResolved"/> is set to <see cref="AnimationStyle.Scroll"/>).
        /// </summary>
        /// <seealso cref="AnimationScrollDirectionAutoCloseResolved"/>
        /// <seealso cref="AnimationScrollDirectionShowResolved"/>
        [LocalizedDescription("UltraDesktopAlert_P_AnimationScrollDirectionAutoClose")]
        [LocalizedCategory("LC_Animation")]
        public AnimationScrollDirection AnimationScrollDirectionAutoClose
        {
            get
            {
                return this.animationScrollDirectionAutoClose;
            }
            set
            {
                if (this.animationScrollDirectionAutoClose != value)
                {
                    this.animationScrollDirectionAutoClose = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AnimationScrollDirectionAutoClose);
                }
            }
        }

        /// <summary>
        /// Returns true if the AnimationScrollDirectionAutoClose property needs to be persisted.
        /// </summary>
        /// <returns>True if AnimationScrollDirectionAutoClose property should be persisted</returns>
        protected bool ShouldSerializeAnimationScrollDirectionAutoClose()
        {
            return this.animationScrollDirectionAutoClose != AnimationScrollDirection.Default;
        }

        /// <summary>
        /// Resets the AnimationScrollDirectionAutoClose property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationScrollDirectionAutoClose()
        {
            this.AnimationScrollDirectionAutoClose = AnimationScrollDirection.Default;
        }

        /// <summary>
        /// Gets the resolved appearance based on the overall style.
        /// </summary>
        /// <seealso cref="AnimationScrollDirectionAutoClose"/>
        /// <seealso cref="AnimationScrollDirectionShowResolved"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AnimationScrollDirection AnimationScrollDirectionAutoCloseResolved
		{
			// Default resolves to AutoSelect for every style, the same as the show direction.
			get
			{
				AnimationScrollDirection animationOrientation = this.AnimationScrollDirectionAutoClose;

				if (animationOrientation != AnimationScrollDirection.Default)
					return animationOrientation;

				return AnimationScrollDirection.AutoSelect;
			}
		}
		#endregion // AnimationScrollDirectionAutoClose

        #region AnimationStyleShow

        /// <summary>
        /// Returns or sets a value that determines how a window is made visible.
        /// </summary>
        /// <seealso cref="AnimationStyleAutoClose"/>
        /// <seealso cref="AnimationStyleShowResolved"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        /// <seealso cref="AutoClose"/>
        /// <seealso cref="UltraDesktopAlertWindow.AnimationStyleShow"/>
        /// <seealso cref="UltraDesktopAlertWindow.AnimationStyleAutoClose"/>
        /// <seealso cref="MultipleWindowDisplayStyle"/>
        [LocalizedDescription("UltraDesktopAlert_P_AnimationStyleShow")]
        [LocalizedCategory("LC_Animation")]
        public AnimationStyle AnimationStyleShow
        {
            get
            {
                return this.animationStyleShow;
            }
            set
            {
                if (this.animationStyleShow != value)
                {
                    this.animationStyleShow = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AnimationStyleShow);
                }
            }
        }

        /// <summary>
        /// Returns true if the AnimationStyleShow property needs to be persisted.
        /// </summary>
        /// <returns>True if AnimationStyleShow property should be persisted</returns>
        protected bool ShouldSerializeAnimationStyleShow()
        {
            return this.animationStyleShow != AnimationStyle.Default;
        }

        /// <summary>
        /// Resets the AnimationStyleShow property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationStyleShow()
        {
            this.AnimationStyleShow = AnimationStyle.Default;
        }

        /// <summary>
        /// Gets the resolved appearance based on the overall style.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <b>AnimationStyleShowResolved</b> property returns or sets the
		/// <see cref="AnimationStyle"/>
		/// that determines the animation effect to be displayed when a window appears on the Desktop. The 
		/// <b>
		/// <see cref="AnimationStyleShow"/>
		/// property is used to set <see cref="AnimationStyle.Fade"/> or <see cref="AnimationStyle.Scroll"/> animation style to decide the animation effect. In <see cref="AnimationStyle.Scroll"/> animation style, the window appears to scroll to the Desktop and the scroll direction can be specified with the <see cref="AnimationScrollDirectionShowResolved"/> property. If the <see cref="AnimationStyleShow"/> property is set to <b>AnimationStyle.Fade</b> animation style, the window appears gradually while slowly filling the space. The transition's speed is set with the 
		/// <see cref="AnimationSpeedResolved"/> property to either a <i>Slow</i> or a <i>Fast</i> transition. </p>
		/// <p class="body">If the value set on the 
		/// <b> <see cref="AnimationStyleShow"/>
		/// <see cref="AnimationStyle.SlideIn"/>  </b>
        /// property cannot be resolved,  the 
		/// <b>
		/// <see cref="AnimationStyleShowResolved"/>
		/// <see cref="AnimationStyle.Scroll"/>
		/// </b> property is set.</p>
		/// <p>The default value of the <b>AnimationStyleShowResolved</b> property is set to <i>Fade</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>Scroll</i> for <i>Windows Live Messenger</i>.</p>
		/// <p class="note"><b>Note:</b> In addition to the two appearance style options, the 
		/// <b>
		/// <see cref="AnimationStyleShowResolved"/>
		/// <see cref="AnimationStyle.Fade"/>
		/// </b>
        /// options, a third style, the <see cref="AnimationStyle.SlideIn"/> style option, does not display the window appearing gradually while slowly filling the space or scrolling to the Desktop.</p>
        /// </remarks>
        /// <seealso cref="AnimationSpeedResolved"/>
		/// <seealso cref="AnimationScrollDirectionShowResolved"/>
		/// <seealso cref="AnimationSpeed"/>
		/// <seealso cref="AnimationScrollDirectionShow"/>
		/// <seealso cref="AnimationStyleShow"/>
        /// <seealso cref="UltraDesktopAlertWindow.AnimationStyleShow"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AnimationStyle AnimationStyleShowResolved
        {
            // Default resolves to Fade for the Office 2007 style and Scroll for every other style.
            get
            {
                AnimationStyle resolvedAnimationStyle = this.AnimationStyleShow;

                if (resolvedAnimationStyle != AnimationStyle.Default)
                    return resolvedAnimationStyle;

				if (!this.IsOffice2007Style)
					return AnimationStyle.Scroll;

				return AnimationStyle.Fade;
			}
        }
        #endregion //AnimationStyleShow

        #region AnimationStyleAutoClose

        /// <summary>
        /// Returns or sets a value that determines how a window is removed when it is automatically closed.
        /// </summary>
        /// <seealso cref="AnimationStyleShow"/>
        /// <seealso cref="AnimationStyleAutoCloseResolved"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        /// <seealso cref="AutoClose"/>
        /// <seealso cref="UltraDesktopAlertWindow.AnimationStyleShow"/>
        /// <seealso cref="UltraDesktopAlertWindow.AnimationStyleAutoClose"/>
        /// <seealso cref="MultipleWindowDisplayStyle"/>
        [LocalizedDescription("UltraDesktopAlert_P_AnimationStyleAutoClose")]
        [LocalizedCategory("LC_Animation")]
        public AnimationStyle AnimationStyleAutoClose
        {
            get
            {
                return this.animationStyleAutoClose;
            }
            set
            {
                if (this.animationStyleAutoClose != value)
                {
                    this.animationStyleAutoClose = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AnimationStyleAutoClose);
                }
            }
        }

        /// <summary>
        /// Returns true if the AnimationStyleAutoClose property needs to be persisted.
        /// </summary>
        /// <returns>True if AnimationStyleAutoClose property should be persisted</returns>
        protected bool ShouldSerializeAnimationStyleAutoClose()
        {
            return this.animationStyleAutoClose != AnimationStyle.Default;
        }

        /// <summary>
        /// Resets the AnimationStyleAutoClose property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAnimationStyleAutoClose()
        {
            this.AnimationStyleAutoClose = AnimationStyle.Default;
        }

        /// <summary>
        /// Gets the resolved appearance based on the overall style.
        /// </summary>
        /// <remarks>
        /// <p class="body">For the <see cref="UltraDesktopAlertWindow"/>, window animation effect in and out, the <b>AnimationStyleAutoCloseResolved</b>
		/// property sets 
		/// <see cref="AnimationStyle"/>
		/// order for the <see cref="AnimationSpeedResolved"/> transition and <see cref="AnimationScrollDirectionAutoCloseResolved"/> Down scroll direction for close event. The <b><see cref="AutoClose"/></b>
		/// property specifies whether a window alert closes after the <b><see cref="UltraDesktopAlertWindow.Timeout"/></b>
		/// property expires. If the <b><see cref="AutoClose"/></b>
		/// property is set to a value of <b>True</b>, the 
		/// <b>AnimationStyleAutoCloseResolved</b>
		/// property is set to specifies the style of the closing animation. For <see cref="AnimationStyle.Scroll"/> animation style, the <see cref="AnimationScrollDirectionAutoCloseResolved"/> property is set to <b>Down</b> for the close event to enumerate the window to scroll to the bottom of the Desktop. If the <b><see cref="AnimationStyleShow"/></b> property is set to <b>AnimationStyle.Fade</b> animation style,  the window disappears gradually while still filling the space. The transition's speed is set with the <b><see cref="AnimationSpeedResolved"/></b> property to either a <i>Slow</i> or a <i>Fast</i> transition.</p>
		/// <p>The default value of the <b>AnimationStyleAutoCloseResolved</b> property is set to <i>Fade</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>Scroll</i> for <i>Windows Live Messenger</i>.</p>
		/// <p class="note"><b>Note:</b> In addition to the two animation style options, the <b>AnimationStyleAutoCloseResolved</b> property has a third option to control window appearance and animation. The <see cref="AnimationStyle.SlideOut"/> does not display the closing of the window gradually while filling the space or completely scrolling to the bottom.</p>
        /// </remarks>
        /// <seealso cref="AnimationSpeedResolved"/>
		/// <seealso cref="AnimationScrollDirectionAutoCloseResolved"/>
		/// <seealso cref="AnimationSpeed"/>
		/// <seealso cref="AnimationScrollDirectionAutoClose"/>
		/// <seealso cref="AnimationStyleAutoClose"/>
        /// <seealso cref="UltraDesktopAlertWindow.AnimationStyleShow"/>
        /// <seealso cref="UltraDesktopAlert.Style"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public AnimationStyle AnimationStyleAutoCloseResolved
        {
            // Same rule as for showing: Default resolves to Fade for Office 2007 and Scroll
            // otherwise.
            get
            {
                AnimationStyle resolvedAnimationStyle = this.AnimationStyleAutoClose;

                if (resolvedAnimationStyle != AnimationStyle.Default)
                    return resolvedAnimationStyle;

				if (!this.IsOffice2007Style)
					return AnimationStyle.Scroll;

				return AnimationStyle.Fade;
			}
        }
        #endregion //AnimationStyleAutoClose
        
        #region AutoClose

        /// <summary>
        /// Determines whether a window closes automatically after a certain period of time or must be closed manually by the user.
        /// </summary>
        /// <seealso cref="AutoCloseResolved"/>
        /// <seealso cref="UltraDesktopAlertWindow.AutoClose"/>
        [LocalizedDescription("UltraDesktopAlert_P_AutoClose")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AutoClose
        {
            get
            {
                return this.autoClose;
            }
            set
            {
                if (this.autoClose != value)
                {
                    this.autoClose = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AutoClose);
                }
            }
        }

        /// <summary>
        /// Returns true if the AutoClose property needs to be persisted.
        /// </summary>
        /// <returns>True if AutoClose property should be persisted</returns>
        protected bool ShouldSerializeAutoClose()
        {
            return this.autoClose != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the AutoClose property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoClose()
        {
            this.AutoClose = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
		/// <remarks>
		/// <p class="body">Returns true when <see cref="AutoClose"/> is set to <b>True</b> or left at <b>Default</b>, in which case windows close automatically after <see cref="AutoCloseDelayResolved"/> expires.</p>
		/// </remarks>
		/// <seealso cref="AnimationSpeedResolved"/>
		/// <seealso cref="AnimationScrollDirectionAutoCloseResolved"/>
		/// <seealso cref="AnimationSpeed"/>
		/// <seealso cref="AnimationScrollDirectionAutoClose"/>
		/// <seealso cref="AnimationStyleAutoClose"/>
        /// <seealso cref="UltraDesktopAlertWindow.AutoCloseDelay"/>
		/// <seealso cref="UltraDesktopAlertWindow.AnimationStyleAutoClose"/>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool AutoCloseResolved
		{
			// Default means windows close automatically. Any value outside the enum resolves to
			// false.
			get 
			{ 
				switch (this.AutoClose)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
						return true;
					default:
						return false;
				}
			}
		}
		#endregion //AutoClose

        #region AutoCloseDelay

        /// <summary>
        /// Determines how much time should pass before a window automatically closes if <see cref="AutoClose"/> is set to <b>True</b>.
        /// </summary>
        /// <seealso cref="AutoCloseDelayResolved"/>
        /// <seealso cref="UltraDesktopAlertWindow.AutoCloseDelay"/>
        [LocalizedDescription("UltraDesktopAlert_P_AutoCloseDelay")]
        [LocalizedCategory("LC_Behavior")]
        public int AutoCloseDelay
        {
            get
            {
                return this.autoCloseDelay;
            }
            // The range is 0 to 3,600,000 milliseconds, which is up to one hour. A value out of
            // range throws before the field changes. Setting the same value again skips the check.
            set
            {
                if (this.autoCloseDelay != value)
                {
                    if (value < 0 || value > maxValueAutoCloseDelay)
                        throw new Exception(SR.GetString("UltraDesktopAlert_Exception_AutoCloseDelay"));

                    this.autoCloseDelay = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.AutoCloseDelay);
                }
            }
        }

        /// <summary>
        /// Returns true if the AutoCloseDelay property needs to be persisted.
        /// </summary>
        /// <returns>True if AutoCloseDelay property should be persisted</returns>
        protected bool ShouldSerializeAutoCloseDelay()
        {
            return this.autoCloseDelay != defaultAutoCloseDelay;
        }

        /// <summary>
        /// Resets the AutoCloseDelay property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoCloseDelay()
        {
            this.AutoCloseDelay = defaultAutoCloseDelay;
        }

        /// <summary>
        /// Gets the resolved appearance based on the overall style.
        /// </summary>
		/// <remarks>
		/// <p>If <see cref="AutoCloseResolved"/> is <i>True</i>, the window closes after the time period specified by the <b>AutoCloseDelay</b> property expires.</p>
		/// <p>The default value of the <b>AutoCloseDelayResolved</b> property is set to <i>7 seconds</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>10 seconds</i> for <i>Windows Live Messenger</i>.</p>
		/// </remarks>
		/// <seealso cref="AutoCloseDelay"/>
        /// <seealso cref="AutoCloseResolved"/>
        /// <seealso cref="UltraDesktopAlertWindow.AutoCloseDelay"/>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int AutoCloseDelayResolved
		{
			// Zero is the default value, so it means "use the style default" rather than "close at
			// once". It resolves to 7000 ms for Office 2007 and 10000 ms otherwise, so a zero
			// delay can never be stored as such.
			get 
			{ 
				int value = this.AutoCloseDelay;

				if (value != defaultAutoCloseDelay)
					return value;

				if (this.IsOffice2007Style)
					return 7000;

				return 10000;
			}
		}
		#endregion //AutoCloseDelay

        #region ButtonImageSize

        /// <summary>
        /// Determines the size of the image displayed within the button.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_ButtonImageSize")]
        [LocalizedCategory("LC_Appearance")]
        public Size ButtonImageSize
        {
            get
            {
                return this.buttonImageSize;
            }
            // Negative sizes are rejected. A zero dimension is allowed and is left to the resolved
            // size to handle.
            set
            {
                if (this.buttonImageSize != value)
                {
					if (value.Width < 0 || value.Height < 0)
						throw new Exception(SR.GetString("UltraDesktopAlert_Exception_NegativeSize", "ButtonImageSize"));

                    this.buttonImageSize = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.ButtonImageSize);
                }
            }
        }

        /// <summary>
        /// Returns true if the ButtonImageSize property needs to be persisted.
        /// </summary>
        /// <returns>True if ButtonImageSize property should be persisted</returns>
        protected bool ShouldSerializeButtonImageSize()
        {
            return this.buttonImageSize != defaultButtonImageSize;
        }

        /// <summary>
        /// Resets the ButtonImageSize property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonImageSize()
        {
            this.ButtonImageSize = defaultButtonImageSize;
        }

        /// <summary>
        /// Returns the actual image size
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The <b>ButtonImageSizeResolved</b> property returns the width and height of the image displayed within a button, based on the <see cref="ButtonImageSize"/> property and a minimum size.</p>
        /// </remarks>
        /// <seealso cref="UltraDesktopAlertWindow.Style"/>
        /// <seealso cref="ButtonImageSize"/>
        /// <seealso cref="ImageSizeResolved"/>
        /// <seealso cref="ImageSize"/>
        /// <seealso cref="CaptionAreaImageSizeResolved"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Size ButtonImageSizeResolved
        {
            // The resolved size is derived from the set size and a 4 by 4 minimum through
            // DesktopAlertUtilities.GetResolvedSize.
            get
            {
                Size minimumSize = minimumUISize;
                Size actualSize = this.ButtonImageSize;

                return DesktopAlertUtilities.GetResolvedSize(actualSize, minimumSize);
            }
        }

        #endregion //ButtonImageSize
        
        #region ButtonStyle

        /// <summary>
        /// Returns or sets the button style.
        /// </summary>
        /// <seealso cref="ButtonStyleResolved"/>
        [LocalizedDescription("UltraDesktopAlert_P_ButtonStyle")]
        [LocalizedCategory("LC_Appearance")]
        public UIElementButtonStyle ButtonStyle
        {
            get
            {
                return this.buttonStyle;
            }
            set
            {
                if (this.buttonStyle != value)
                {
                    this.buttonStyle = value;
                    
                    this.NotifyPropChange(DesktopAlertPropertyIds.ButtonStyle);
                }
            }
        }

        /// <summary>
        /// Returns true if the ButtonStyle property needs to be persisted.
        /// </summary>
        /// <returns>True if ButtonStyle property should be persisted</returns>
        protected bool ShouldSerializeButtonStyle()
        {
            return this.buttonStyle != UIElementButtonStyle.Default;
        }

        /// <summary>
        /// Resets the ButtonStyle property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetButtonStyle()
        {
            this.ButtonStyle = UIElementButtonStyle.Default;
        }
        
        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
        /// <remarks>
        /// The <i>ButtonStyleResolved</i> property is resolved from the application style and the <see cref="ButtonStyle"/> property; if neither provides a value it resolves to <i>Flat</i>.
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIElementButtonStyle ButtonStyleResolved
        {
            // Resolves the button style in the order set by the application style. An optional
            // style value comes first, then this control's value, then an optional later style
            // value. If none is set, the result is Flat.
            get
            {
                UltraDesktopAlertRole role = this.ComponentRole as UltraDesktopAlertRole;

                UIElementButtonStyle styleContextValue = role != null ? role.ButtonStyle : UIElementButtonStyle.Default;

                // With no role, only the control's own value is considered.
                ResolutionOrderInfo roi = role == null
                    ? new ResolutionOrderInfo(ResolutionOrder.ControlOnly)
                    : role.GetResolutionOrderInfo();

                bool useStyle = roi.UseStyleBefore;
                bool useControl = roi.UseControlInfo;
                bool useStyleAfter = roi.UseStyleAfter;

                UIElementButtonStyle controlValue = this.ButtonStyle;
                UIElementButtonStyle resolvedValue = UIElementButtonStyle.Default;

                if (useStyle)
                    resolvedValue = styleContextValue;

                // Each later source is used only while the value is still Default. An earlier
                // non-default source always wins.
                if (resolvedValue == UIElementButtonStyle.Default && useControl)
                    resolvedValue = controlValue;

                if (resolvedValue == UIElementButtonStyle.Default && useStyleAfter)
                    resolvedValue = styleContextValue;

                // if otherwise still not resolved, initialize with the default value.				
                if (resolvedValue == UIElementButtonStyle.Default)
                    return UIElementButtonStyle.Flat;

                return resolvedValue;
            }
        }
        #endregion //ButtonStyle

        #region CloseButtonVisible

        /// <summary>
        /// Determines whether a close button is displayed in a window.
        /// </summary>
        /// <seealso cref="DropDownButtonVisible"/>
        /// <seealso cref="CloseButtonVisibleResolved"/>
        /// <seealso cref="DropDownButtonVisibleResolved"/>
        [LocalizedDescription("UltraDesktopAlert_P_CloseButtonVisible")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean CloseButtonVisible
        {
            get
            {
                return this.closeButtonVisible;
            }
            set
            {
                if (this.closeButtonVisible != value)
                {
                    this.closeButtonVisible = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.CloseButtonVisible);
                }
            }
        }

        /// <summary>
        /// Returns true if the CloseButtonVisible property needs to be persisted.
        /// </summary>
        /// <returns>True if CloseButtonVisible property should be persisted</returns>
        protected bool ShouldSerializeCloseButtonVisible()
        {
            return this.closeButtonVisible != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the CloseButtonVisible property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCloseButtonVisible()
        {
            this.CloseButtonVisible = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
        /// <seealso cref="ButtonImageSize"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool CloseButtonVisibleResolved
		{
			// Default shows the close button.
			get 
			{ 
				switch (this.CloseButtonVisible)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
						return true;
					default:
						return false;
				}
			}
		}
		#endregion //CloseButtonVisible

        #region DropDownButtonVisible

        /// <summary>
        /// Determines whether the DropDown button is displayed in the window.
        /// </summary>
        /// <seealso cref="CloseButtonVisible"/>
        /// <seealso cref="CloseButtonVisibleResolved"/>
        /// <seealso cref="DropDownButtonVisibleResolved"/>
        [LocalizedDescription("UltraDesktopAlert_P_DropDownButtonVisible")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DropDownButtonVisible
        {
            get
            {
                return this.dropDownButtonVisible;
            }
            set
            {
                if (this.dropDownButtonVisible != value)
                {
                    this.dropDownButtonVisible = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.DropDownButtonVisible);
                }
            }
        }

        /// <summary>
        /// Returns true if the DropDownButtonVisible property needs to be persisted.
        /// </summary>
        /// <returns>True if DropDownButtonVisible property should be persisted</returns>
        protected bool ShouldSerializeDropDownButtonVisible()
        {
            return this.dropDownButtonVisible != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the DropDownButtonVisible property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownButtonVisible()
        {
            this.DropDownButtonVisible = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
        /// <seealso cref="ButtonImageSize"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool DropDownButtonVisibleResolved
		{
			// Default hides the drop-down button, unlike the close button.
			get 
			{ 
				switch (this.DropDownButtonVisible)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
						return false;
					default:
						return false;
				}
			}
		}
		#endregion //DropDownButtonVisible

        #region FixedSize

        /// <summary>
        /// Determines the initial size of the window.
        /// </summary>
        [LocalizedDescription("UltraDesktopAlert_P_FixedSize")]
        [LocalizedCategory("LC_Behavior")]
        public Size FixedSize
        {
            get
            {
                return this.fixedSize;
            }
            set
            {
                if (this.fixedSize != value)
                {
					if (value.Width < 0 || value.Height < 0)
						throw new Exception(SR.GetString("UltraDesktopAlert_Exception_NegativeSize", "FixedSize"));

                    this.fixedSize = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.FixedSize);
                }
            }
        }

        /// <summary>
        /// Returns true if the FixedSize property needs to be persisted.
        /// </summary>
        /// <returns>True if FixedSize property should be persisted</returns>
        protected bool ShouldSerializeFixedSize()
        {
            return this.fixedSize != defaultFixedSize;
        }

        /// <summary>
        /// Resets the FixedSize property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetFixedSize()
        {
            this.FixedSize = defaultFixedSize;
        }

        /// <summary>
        /// Returns the fixed window size, enlarged to the minimum window size where a dimension is set.
        /// </summary>
        internal Size FixedSizeResolved
        {
            // A zero dimension stays zero, so it is left unfixed. A non-zero dimension is raised
            // to the minimum window size. For example, with a minimum of 100 by 50, a size of (80,
            // 0) resolves to (100, 0).
            get
            {
                Size initialSize = this.FixedSize;
                Size promposedSize = DesktopAlertMetricsBase.minimumWindowSize;

                int width = initialSize.Width == 0
                    ? 0
                    : Math.Max(initialSize.Width, promposedSize.Width);
                int height = initialSize.Height == 0
                    ? 0
                    : Math.Max(initialSize.Height, promposedSize.Height);
                return new Size(width, height);
            }
        }

        #endregion //FixedSize

        #region ImageSize

        /// <summary>
        /// Determines the size of the image displayed within the window.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_ImageSize")]
        [LocalizedCategory("LC_Appearance")]
        public Size ImageSize
        {
            get
            {
                return this.imageSize;
            }
            set
            {
                if (this.imageSize != value)
                {
					if (value.Width < 0 || value.Height < 0)
						throw new Exception(SR.GetString("UltraDesktopAlert_Exception_NegativeSize", "ImageSize"));

                    this.imageSize = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.ImageSize);
                }
            }
        }

        /// <summary>
        /// Returns true if the ImageSize property needs to be persisted.
        /// </summary>
        /// <returns>True if ImageSize property should be persisted</returns>
        protected bool ShouldSerializeImageSize()
        {
            return this.imageSize != defaultImageSize;
        }

        /// <summary>
        /// Resets the ImageSize property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageSize()
        {
            this.ImageSize = defaultImageSize;
        }

        /// <summary>
        /// Returns the actual image size
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Size ImageSizeResolved
        {
            get
            {
                Size minimumSize = minimumUISize;
                Size actualSize = this.ImageSize;

                return DesktopAlertUtilities.GetResolvedSize(actualSize, minimumSize);
            }
        }

        #endregion //ImageSize

        #region MainImageAreaBorderColor

        /// <summary>
        /// Returns or sets a color value used to draw the border of the area that contains the window's main image.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_MainImageAreaBorderColor")]
        [LocalizedCategory("LC_Appearance")]
        public Color MainImageAreaBorderColor
        {
            get
            {
                return this.mainImageAreaBorderColor;
            }
            set
            {
                if (this.mainImageAreaBorderColor != value)
                {
                    this.mainImageAreaBorderColor = value;
                    
                    this.NotifyPropChange(DesktopAlertPropertyIds.MainImageAreaBorderColor);
                }
            }
        }

        /// <summary>
        /// Returns true if the MainImageAreaBorderColor property needs to be persisted.
        /// </summary>
        /// <returns>True if MainImageAreaBorderColor property should be persisted</returns>
        protected bool ShouldSerializeMainImageAreaBorderColor()
        {
            return this.mainImageAreaBorderColor != System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Resets the MainImageAreaBorderColor property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMainImageAreaBorderColor()
        {
            this.MainImageAreaBorderColor = System.Drawing.Color.Empty;
        }

        /// <summary>
        /// Gets the resolved appearance based on the overall style.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Color MainImageAreaBorderColorResolved
		{
			get 
			{ 
				// An explicit color wins. Next comes the application style's value, then
				// Transparent for the Office 2007 style. After that comes the border color
				// resolved for the window's control borders, and finally a fixed messenger color.
				Color color = this.MainImageAreaBorderColor;

				if (!color.IsEmpty)
					return color;

				color = this.MainImageAreaBorderColor;

				UltraDesktopAlertRole role = this.ComponentRole as UltraDesktopAlertRole;

				// The role can supply a value for this property. Only a non-empty Color is
				// accepted. Any other result falls through to the style-based defaults.
				object value = role.GetPropertyValue( UltraDesktopAlertApplicationStylingCustomProperty.MainImageAreaBorderColor, color );

				if (value is Color && !((Color)value).IsEmpty)
					return (Color)value;

				if (this.IsOffice2007Style)
					return System.Drawing.Color.Transparent;

				Infragistics.Win.AppearanceData data = new AppearanceData();
	            AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor;

				// The flags mark which properties are still wanted. Only the border color is
				// requested, and an empty result means nothing supplied one.
				AppearanceManager.ResolveWindowAppearance(DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ControlBorders, ref data, ref requestedProps);

                if (!data.BorderColor.IsEmpty)
                    return data.BorderColor;

				return DesktopAlertAppearanceManager.WindowsLiveMessengerColors.ControlOuterBorderColor;
			}
		}

		#endregion //MainImageAreaBorderColor

        #region Style

        /// <summary>
        /// Determines the style used to display the window.
        /// </summary>
        /// <seealso cref="StyleResolved"/>
        /// <seealso cref="UltraDesktopAlertWindow.Style"/>
		[LocalizedDescription("UltraDesktopAlert_P_Style")]
        [LocalizedCategory("LC_Behavior")]
        public DesktopAlertStyle Style
        {
            get
            {
                return this.style;
            }
            set
            {
                if (this.style != value)
                {
                    this.style = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.Style);
                }
            }
        }

        /// <summary>
        /// Returns true if the Style property needs to be persisted.
        /// </summary>
        /// <returns>True if Style property should be persisted</returns>
        protected bool ShouldSerializeStyle()
        {
            return this.style != DesktopAlertStyle.Default;
        }

        /// <summary>
        /// Resets the Style property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStyle()
        {
            this.Style = DesktopAlertStyle.Default;
        }

        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
		/// <remarks>
		/// <p class="body">For the window style, the <b>StyleResolved</b> property returns the style of the window using a <see cref="DesktopAlertStyle"/> enumeration value to specify the style type for decorating the window. The <b>Style</b> property allows setting the appearance of a window. The application can use the window style that is used by <i>Office 2007</i> or the style that is used by the <i>Windows Live Messenger</i>. The <b><see cref="StyleResolved"/></b> property controls the several appearance style properties of <see cref="UltraDesktopAlertWindow"/> instance. The default value for the property is set to <b>Office 2007</b>.</p>
        /// </remarks>
        /// <seealso cref="UltraDesktopAlertWindow.Style"/>
        /// <seealso cref="MainImageAreaBorderColorResolved"/>
        /// <seealso cref="AnimationSpeedResolved"/>
        /// <seealso cref="AnimationStyleAutoCloseResolved"/>
        /// <seealso cref="AnimationStyleShowResolved"/>
        /// <seealso cref="ButtonImageSize"/>
        /// <seealso cref="OpacityResolved"/>
        /// <seealso cref="AllowMoveResolved"/>
        /// <seealso cref="MultipleWindowDisplayStyleResolved"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DesktopAlertStyle StyleResolved
		{
			// A value from the application style overrides the Style property entirely, whatever
			// it is set to.
			get 
			{ 
				DesktopAlertStyle value = this.Style;

				UltraDesktopAlertRole role = this.ComponentRole as UltraDesktopAlertRole;
				object styleObj = role.GetPropertyValue( UltraDesktopAlertApplicationStylingCustomProperty.Style, value );

				// Any DesktopAlertStyle the role returns other than Default is used as is.
				if (styleObj is DesktopAlertStyle && (DesktopAlertStyle)styleObj != DesktopAlertStyle.Default)
					return (DesktopAlertStyle)styleObj;

                // Apart from WindowsLiveMessenger, every value, including Default, resolves to
                // Office2007.
                if (value == DesktopAlertStyle.WindowsLiveMessenger)
                    return DesktopAlertStyle.WindowsLiveMessenger;

                return DesktopAlertStyle.Office2007;
            }
        }
        #endregion //Style

        #region Opacity

        /// <summary>
        /// Returns or sets a value that specifies level of the window's translucency.
        /// </summary>
        /// <seealso cref="OpacityResolved"/>
		[LocalizedDescription("UltraDesktopAlert_P_Opacity")]
        [LocalizedCategory("LC_Appearance")]
        public float Opacity
        {
            get
            {
                return this.opacity;
            }
            // Must be between 0 and 1, or it throws.
            set
            {
                if (this.opacity != value)
                {
                    if (value < 0 || value > 1)
						throw new Exception(SR.GetString("UltraDesktopAlert_Exception_Opacity"));

                    this.opacity = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.Opacity);
                }
            }
        }

        /// <summary>
        /// Returns true if the Opacity property needs to be persisted.
        /// </summary>
        /// <returns>True if Opacity property should be persisted</returns>
        protected bool ShouldSerializeOpacity()
        {
            return this.opacity != defaultOpacity;
        }

        /// <summary>
        /// Resets the Opacity property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOpacity()
        {
            this.Opacity = defaultOpacity;
        }

        /// <summary>
        /// Returns the resolved value based on the overall style.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public float OpacityResolved
		{
			// Zero is the default value, so a fully transparent window cannot be requested. Zero
			// resolves to 0.8 for Office 2007 and 1.0 otherwise.
			get 
			{ 
				float value = this.Opacity;

				if (value != defaultOpacity)
					return value;

				if (this.IsOffice2007Style)
					return 0.8f;

				return 1.0f;
			}
		}
		#endregion //Opacity

        #region IsOffice2007Style

        /// <summary>
        /// Most resolved properties branch on this. It goes through StyleResolved, so the
        /// application style can change their defaults.
        /// </summary>
        internal bool IsOffice2007Style
        {
            get
            {
                return this.StyleResolved == DesktopAlertStyle.Office2007;
            }
        }
        #endregion //IsOffice2007Style
        
        #region Appearance

        /// <summary>
        /// Provides access to the control's <see cref="Infragistics.Win.Appearance"/>.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get { return this.GetAppearance(APPEARANCE_INDEX); }
            // A notification is raised only when the holder reports the reference actually
            // changed. The other appearance setters follow the same pattern.
            set
            {
                bool changed = this.SetAppearance(APPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.Appearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="Appearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasAppearance"/> property to determine if the control's <see cref="Appearance"/> has been set, and use the <see cref="ResetAppearance"/> method to return the control's <see cref="Appearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get 
			{
				int propCat = APPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="Appearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			int propCat = APPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="Appearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			int propCat = APPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //Appearance

        #region ButtonAppearance

        /// <summary>
        /// Returns or sets a <see cref="Infragistics.Win.Misc.UltraWinDesktopAlert.ButtonAppearance"/> object that defines the appearance settings of a button displayed in a window's image area.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_ButtonAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ButtonAppearance
        {
            get { return this.GetAppearance(BUTTONAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(BUTTONAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.ButtonAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="ButtonAppearance"/> property has been set.
        /// </summary>
        /// <remarks>
        /// <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasButtonAppearance"/> property to determine if the control's <see cref="ButtonAppearance"/> has been set, and use the <see cref="ResetButtonAppearance"/> method to return the control's <see cref="ButtonAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        /// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonAppearance
		{
			get 
			{
				int propCat = BUTTONAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="ButtonAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeButtonAppearance()
		{
			int propCat = BUTTONAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="ButtonAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance()
		{
			int propCat = BUTTONAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //ButtonAppearance

        #region ButtonHotTrackAppearance
        
        /// <summary>
		/// Returns or sets an object controlling the settings of a button's appearance to in its hot state.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="ButtonHotTrackAppearance"/> object controls the appearance of an button when it has the hot state. The state  occurs when the mouse cursor hovers over the button.</p>
		/// <p class="body">The <b>ButtonHotTrackAppearance</b> property enables the changing of the appearance of an in image area button when the mouse cursor passes over it.</p></remarks>
		[LocalizedDescription("UltraDesktopAlert_P_ButtonHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ButtonHotTrackAppearance
        {
            get { return this.GetAppearance(BUTTONHOTTRACKAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(BUTTONHOTTRACKAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.ButtonHotTrackAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="ButtonHotTrackAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">If <see cref="ButtonHotTrackAppearance"/> hasn't been set then its settings are those of the control <see cref="UltraDesktopAlertWindow.ImageArea"/></p>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasButtonHotTrackAppearance"/> property to determine if the control's <see cref="ButtonHotTrackAppearance"/> has been set, and use the <see cref="ResetButtonHotTrackAppearance"/> method to return the control's <see cref="ButtonHotTrackAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonHotTrackAppearance
		{
			get 
			{
				int propCat = BUTTONHOTTRACKAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonHotTrackAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="ButtonHotTrackAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeButtonHotTrackAppearance()
		{
			int propCat = BUTTONHOTTRACKAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="ButtonHotTrackAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonHotTrackAppearance()
		{
			int propCat = BUTTONHOTTRACKAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //ButtonHotTrackAppearance

	    #region ButtonPressedAppearance
        
        /// <summary>
        /// Returns or sets an object controlling the settings of a button's appearance when it is pressed.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="ButtonPressedAppearance"/> object controls the appearance of an button when it has the pressed state.</p>
        /// <p class="body">The <b>ButtonPressedAppearance</b> property enables the changing of the appearance of an button when it is pressed.</p></remarks>
		[LocalizedDescription("UltraDesktopAlert_P_ButtonPressedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ButtonPressedAppearance
        {
            get { return this.GetAppearance(BUTTONPRESSEDAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(BUTTONPRESSEDAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.ButtonPressedAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="ButtonPressedAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">If <see cref="ButtonPressedAppearance"/> hasn't been set then its settings are those of the control <see cref="UltraDesktopAlertWindow.ImageArea"/></p>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasButtonPressedAppearance"/> property to determine if the control's <see cref="ButtonPressedAppearance"/> has been set, and use the <see cref="ResetButtonPressedAppearance"/> method to return the control's <see cref="ButtonPressedAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonPressedAppearance
		{
			get 
			{
				int propCat = BUTTONPRESSEDAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonPressedAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="ButtonPressedAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeButtonPressedAppearance()
		{
			int propCat = BUTTONPRESSEDAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="ButtonPressedAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonPressedAppearance()
		{
			int propCat = BUTTONPRESSEDAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //ButtonPressedAppearance

	    #region CaptionAreaAppearance

		/// <summary>
        /// Gets/sets the caption area's Appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="CaptionAreaAppearance"/> object controls the appearance of the <see cref="UltraDesktopAlertWindow.CaptionArea"/> used to display the window's caption and text. The caption and text area forms the central region of the Desktop window. It also has an image area and a grip area. The size of the image displayed in the image area has the size set in <b>CaptionAreaImage</b></p>
        /// <p class="body">The <B>CaptionAreaAppearance</B> property enables the changing of the appearance of the caption and text area.</p>
		/// <p class="body">Note: The a view of this kind of area can be obtained in Outlook 2003 by showing the alert for a new email message.</p>
		/// </remarks>
		[LocalizedDescription("UltraDesktopAlert_P_CaptionAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase CaptionAreaAppearance
        {
            get { return this.GetAppearance(CAPTIONAREAAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(CAPTIONAREAAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.CaptionAreaAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="CaptionAreaAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasCaptionAreaAppearance"/> property to determine if the control's <see cref="CaptionAreaAppearance"/> has been set, and use the <see cref="ResetCaptionAreaAppearance"/> method to return the control's <see cref="CaptionAreaAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCaptionAreaAppearance
		{
			get 
			{
				int propCat = CAPTIONAREAAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CaptionAreaAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="CaptionAreaAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCaptionAreaAppearance()
		{
			int propCat = CAPTIONAREAAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="CaptionAreaAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionAreaAppearance()
		{
			int propCat = CAPTIONAREAAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //CaptionAreaAppearance

        #region CaptionAreaImageSize

        /// <summary>
        /// Returns or sets a <see cref="Size"/> structure where width and height determine the size of the image in the window's caption area.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="CaptionAreaImageSize"/> object controls the size of the image displayed in the <see cref="UltraDesktopAlertWindow.CaptionArea"/>. The area forms the central region of the Desktop window, where the image text are located. It also has an image area and a grip area.</p>
        /// <p class="body">The <B>CaptionAreaImageSize</B> property enables the changing of the size of the image displayed in the caption and text area.</p>
		/// <p class="body">Note: A view of this type can be obtained in Outlook 2003 by showing the alert for a new email message.</p></remarks>
		[LocalizedDescription("UltraDesktopAlert_P_CaptionAreaImageSize")]
        [LocalizedCategory("LC_Appearance")]
        public Size CaptionAreaImageSize
        {
            get
            {
                return this.captionAreaImageSize;
            }
            set
            {
                if (this.captionAreaImageSize != value)
                {
					if (value.Width < 0 || value.Height < 0)
						throw new Exception(SR.GetString("UltraDesktopAlert_Exception_NegativeSize", "CaptionAreaImageSize"));

                    this.captionAreaImageSize = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.CaptionAreaImageSize);
                }
            }
        }

        /// <summary>
        /// Returns true if the CaptionAreaImageSize property needs to be persisted.
        /// </summary>
        /// <returns>True if CaptionAreaImageSize property should be persisted</returns>
        protected bool ShouldSerializeCaptionAreaImageSize()
        {
            return this.captionAreaImageSize != defaultCaptionAreaImageSize;
        }

        /// <summary>
        /// Resets the CaptionAreaImageSize property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCaptionAreaImageSize()
        {
            this.CaptionAreaImageSize = defaultCaptionAreaImageSize;
        }

        /// <summary>
        /// Returns the actual image size
        /// </summary>
        /// <remarks>
        /// <p class="body">For the window alerts, the <B>CaptionAreaImageSizeResolved</B> property controls the width and height of the image displayed within an alert in the window's image area. </p>
		/// <p class="body">The actual image size of the <b>CaptionAreaImageSize</b> property to be displayed within a window is set to <i>16x16</i> pixels.</p>
        /// </remarks>
        /// <seealso cref="UltraDesktopAlertWindow.Style"/>
        /// <seealso cref="CaptionAreaImageSize"/>
        /// <seealso cref="CaptionAreaImageSizeResolved"/>
        /// <seealso cref="ButtonImageSizeResolved"/>
        /// <seealso cref="ImageSizeResolved"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public Size CaptionAreaImageSizeResolved
        {
            get
            {
                Size minimumSize = minimumUISize;
                Size actualSize = this.CaptionAreaImageSize;

                return DesktopAlertUtilities.GetResolvedSize(actualSize, minimumSize);
            }
        }

        #endregion //CaptionAreaImageSize

        #region GripAreaAppearance
        
        /// <summary>
        /// Returns or sets an object controlling the settings of an image area appearance.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="GripAreaAppearance"/> object controls the appearance of the <see cref="UltraDesktopAlertWindow.ImageArea"/> used to display the window's image. The image area forms the grip area of the Desktop window. 
        /// </p>
        /// <p class="body">The <B>GripAreaAppearance</B> property enables the changing of the appearance of the image area.</p>
        /// <p class="body">Note: A view of this area can be obtained in Outlook 2003 by shortly moving the cursor over the alert for a new <i>e-mail</i> message.</p>
        /// </remarks>
		[LocalizedDescription("UltraDesktopAlert_P_GripAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase GripAreaAppearance
        {
            get { return this.GetAppearance(GRIPAREAAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(GRIPAREAAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.GripAreaAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="GripAreaAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasGripAreaAppearance"/> property to determine if the control's <see cref="GripAreaAppearance"/> has been set, and use the <see cref="ResetGripAreaAppearance"/> method to return the control's <see cref="GripAreaAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasGripAreaAppearance
		{
			get 
			{
				int propCat = GRIPAREAAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="GripAreaAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="GripAreaAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeGripAreaAppearance()
		{
			int propCat = GRIPAREAAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="GripAreaAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGripAreaAppearance()
		{
			int propCat = GRIPAREAAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //GripAreaAppearance

	    #region CaptionAppearance
        
        /// <summary>
        /// Returns or sets a <see cref="Infragistics.Win.Misc.UltraWinDesktopAlert.ImageAppearance"/> object that defines the appearance settings of the window's caption displayed in the window's image area.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_CaptionAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase CaptionAppearance
        {
            get { return this.GetAppearance(CAPTIONAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(CAPTIONAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.CaptionAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="CaptionAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasCaptionAppearance"/> property to determine if the control's <see cref="CaptionAppearance"/> has been set, and use the <see cref="ResetCaptionAppearance"/> method to return the control's <see cref="CaptionAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCaptionAppearance
		{
			get 
			{
				int propCat = CAPTIONAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CaptionAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="CaptionAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCaptionAppearance()
		{
			int propCat = CAPTIONAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="CaptionAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionAppearance()
		{
			int propCat = CAPTIONAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //CaptionAppearance

        #region CaptionHotTrackAppearance
        
        /// <summary>
        /// Returns or sets an object controlling the settings of a Caption's appearance to its hot state.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="CaptionHotTrackAppearance"/> object controls the appearance of an image when it has the hot state. The  state occurs when the mouse cursor hovers over the link.</p>
		/// <p class="body">The <b>CaptionHotTrackAppearance</b> property enables the changing of the Caption's appearance to its hot state.</p></remarks>
		[LocalizedDescription("UltraDesktopAlert_P_CaptionHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase CaptionHotTrackAppearance
        {
            get { return this.GetAppearance(CAPTIONHOTTRACKAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(CAPTIONHOTTRACKAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.CaptionHotTrackAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="CaptionHotTrackAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">If <see cref="CaptionHotTrackAppearance"/> hasn't been set then its settings are those of the control <see cref="UltraDesktopAlertWindow.CaptionArea"/></p>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasCaptionHotTrackAppearance"/> property to determine if the control's <see cref="CaptionHotTrackAppearance"/> has been set, and use the <see cref="ResetCaptionHotTrackAppearance"/> method to return the control's <see cref="CaptionHotTrackAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasCaptionHotTrackAppearance
		{
			get 
			{
				int propCat = CAPTIONHOTTRACKAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CaptionHotTrackAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="CaptionHotTrackAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCaptionHotTrackAppearance()
		{
			int propCat = CAPTIONHOTTRACKAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="CaptionHotTrackAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCaptionHotTrackAppearance()
		{
			int propCat = CAPTIONHOTTRACKAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //CaptionHotTrackAppearance

	    #region TextAppearance
        
        /// <summary>
        /// Returns or sets a <see cref="Infragistics.Win.Misc.UltraWinDesktopAlert.MessageAppearance"/> object that defines the appearance settings of the window's Text displayed in the window's image area.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_TextAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase TextAppearance
        {
            get { return this.GetAppearance(TEXTAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(TEXTAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.TextAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="TextAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasTextAppearance"/> property to determine if the control's <see cref="TextAppearance"/> has been set, and use the <see cref="ResetTextAppearance"/> method to return the control's <see cref="TextAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTextAppearance
		{
			get 
			{
				int propCat = TEXTAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TextAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="TextAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextAppearance()
		{
			int propCat = TEXTAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="TextAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextAppearance()
		{
			int propCat = TEXTAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //TextAppearance

        #region TextHotTrackAppearance
        
        /// <summary>
        /// Returns or sets an object controlling the settings of a message's appearance to in its hot state.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="TextHotTrackAppearance"/> object controls the appearance of an Text when it has the hot state. The  state occurs when the mouse cursor hovers over the link.</p>
		/// <p class="body">The <b>TextHotTrackAppearance</b> property enables the changing of the Text appearance to its hot state.</p></remarks>
		[LocalizedDescription("UltraDesktopAlert_P_TextHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase TextHotTrackAppearance
        {
            get { return this.GetAppearance(TEXTHOTTRACKAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(TEXTHOTTRACKAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.TextHotTrackAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="TextHotTrackAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">If <see cref="TextHotTrackAppearance"/> hasn't been set then its settings are those of the control <see cref="UltraDesktopAlertWindow.TextArea"/></p>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasTextHotTrackAppearance"/> property to determine if the control's <see cref="TextHotTrackAppearance"/> has been set, and use the <see cref="ResetTextHotTrackAppearance"/> method to return the control's <see cref="TextHotTrackAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasTextHotTrackAppearance
		{
			get 
			{
				int propCat = TEXTHOTTRACKAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="TextHotTrackAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="TextHotTrackAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeTextHotTrackAppearance()
		{
			int propCat = TEXTHOTTRACKAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="TextHotTrackAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextHotTrackAppearance()
		{
			int propCat = TEXTHOTTRACKAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //TextHotTrackAppearance

	    #region FooterTextAppearance
        
        /// <summary>
        /// Returns or sets a <see cref="Infragistics.Win.Misc.UltraWinDesktopAlert.FooterAppearance"/> object that defines the appearance settings of the window's Footer displayed in the window's image area.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_FooterTextAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase FooterTextAppearance
        {
            get { return this.GetAppearance(FOOTERTEXTAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(FOOTERTEXTAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.FooterTextAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="FooterTextAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasFooterTextAppearance"/> property to determine if the control's <see cref="FooterTextAppearance"/> has been set, and use the <see cref="ResetFooterTextAppearance"/> method to return the control's <see cref="FooterTextAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFooterTextAppearance
		{
			get 
			{
				int propCat = FOOTERTEXTAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="FooterTextAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="FooterTextAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeFooterTextAppearance()
		{
			int propCat = FOOTERTEXTAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="FooterTextAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFooterTextAppearance()
		{
			int propCat = FOOTERTEXTAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
		#endregion //FooterTextAppearance

        #region FooterTextHotTrackAppearance
        
        /// <summary>
        /// Returns or sets an object controlling the settings of a message's appearance to in its hot state.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="FooterTextHotTrackAppearance"/> object controls the appearance of an Footer when it has the hot state. The  state occurs when the mouse cursor hovers over the link.</p>
		/// <p class="body">The <b>FooterTextHotTrackAppearance</b> property enables the changing of the Footer appearance to its hot state.</p></remarks>
		[LocalizedDescription("UltraDesktopAlert_P_FooterTextHotTrackAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase FooterTextHotTrackAppearance
        {
            get { return this.GetAppearance(FOOTERTEXTHOTTRACKAPPEARANCE_INDEX); }
            set
            {
                bool changed = this.SetAppearance(FOOTERTEXTHOTTRACKAPPEARANCE_INDEX, value);

                if (changed)
                    this.NotifyPropChange(DesktopAlertPropertyIds.FooterTextHotTrackAppearance);
            }
        }

        /// <summary>
        /// Returns a boolean indicating whether the <see cref="FooterTextHotTrackAppearance"/> property has been set.
        /// </summary>
        ///  <remarks>
        ///  <p class="body">If <see cref="FooterTextHotTrackAppearance"/> hasn't been set then its settings are those of the control <see cref="UltraDesktopAlertWindow.FooterText"/></p>
        ///  <p class="body">The control's appearance object is not created until it is needed. This way, if it is not customized, no appearance object is created. Use the <see cref="HasFooterTextHotTrackAppearance"/> property to determine if the control's <see cref="FooterTextHotTrackAppearance"/> has been set, and use the <see cref="ResetFooterTextHotTrackAppearance"/> method to return the control's <see cref="FooterTextHotTrackAppearance"/> object back to its initial state (and destroy AppearanceObject Object).</p>
        ///  </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFooterTextHotTrackAppearance
		{
			get 
			{
				int propCat = FOOTERTEXTHOTTRACKAPPEARANCE_INDEX;
				return this.GetHasAppearance(propCat);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="FooterTextHotTrackAppearance"/> property needs to be persisted.
		/// </summary>
		/// <returns>True if <see cref="FooterTextHotTrackAppearance"/> property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeFooterTextHotTrackAppearance()
		{
			int propCat = FOOTERTEXTHOTTRACKAPPEARANCE_INDEX;
			return this.GetShouldSerializeAppearance(propCat);
		}

		/// <summary>
		/// Resets <see cref="FooterTextHotTrackAppearance"/> to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFooterTextHotTrackAppearance()
		{
			int propCat = FOOTERTEXTHOTTRACKAPPEARANCE_INDEX;
			this.ResetAppearance(propCat);
		}
        #endregion //FooterTextHotTrackAppearance

        #region Appearances
        /// <summary>
        /// Returns a collection of named <see cref="Infragistics.Win.Appearance"/> objects.
        /// </summary>
		[LocalizedDescription("UltraDesktopAlert_P_Appearances")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearancesCollection Appearances
        {
            // Created on first access. The null image list provider means the named appearances
            // have no image list of their own. The handler is attached once, when the collection
            // is created.
            get
            {
                if (this.appearances == null)
                {
                    this.appearances = new AppearancesCollection(null as IImageListProvider);

                    ((SubObjectBase)this.appearances).SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearances;
            }
        }
        /// <summary>
        /// Returns true if the <see cref="Appearances"/> property needs to be persisted
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAppearances()
        {
            return null != this.appearances && 0 < this.appearances.Count;
        }

        /// <summary>
        /// Resets the <see cref="Appearances"/> property so that it will no
        /// longer be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetAppearances()
        {
            // The handler is detached before the collection is dropped, so the old collection no
            // longer notifies this component. Holders linked earlier still refer to the old
            // collection.
            if (null != this.appearances)
            {                
                ((SubObjectBase)this.appearances).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearances = null;
            }
        }        
        #endregion //Appearances

            #endregion //Serialization Methods

            #region Protected/Internal Properties
        #region SubObjectPropChangeHandler

        /// <summary>
        /// Provides the <see cref="SubObjectPropChangeEventHandler"/> for all appearance instances.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            // Cached so that every subscribe and unsubscribe uses the same delegate instance. A
            // new delegate each time would make unsubscribing from the events fail.
            get
            {
                if (this.subObjectPropChangeHandler == null)
                    this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

                return this.subObjectPropChangeHandler;
            }
        }
        #endregion //SubObjectPropChangeHandler
        
        #region ImageManager

        /// <summary>
        /// Created on first use for this component type.
        /// </summary>
        internal DesktopAlertImageManager ImageManager
        {
            get
            {
                if (this.imageManager == null)
                    this.imageManager = new DesktopAlertImageManager(typeof(UltraDesktopAlert));

                return this.imageManager;
            }
        }
        #endregion //ImageManager
        
        #region WindowInfoManager
        
        /// <summary>
        /// Created on first use, which happens even from read-only members such as OpenWindows and
        /// IsOpen.
        /// </summary>
        internal DesktopAlertWindowInfoManager WindowInfoManager
        {
            get
            {
                if (null == this.windowInfoManager)
                    this.windowInfoManager = new DesktopAlertWindowInfoManager(this);

                return this.windowInfoManager;
            }
        }
        #endregion //WindowInfoManager

        #region AppearanceManager

        internal DesktopAlertAppearanceManager AppearanceManager
        {
            get
            {
                if (null == this.appearanceManager)
                    this.appearanceManager = new DesktopAlertAppearanceManager(this);

                return this.appearanceManager;
            }
        }
        #endregion //AppearanceManager

            #endregion //Protected/Internal Properties

            #region Public Properties

        #region EventManager

        /// <summary>
        /// Returns the control's <see cref="EventManager"/>
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraDesktopAlertEventManager EventManager
		{
			// Created on first use and tied to this component.
			get
			{
                if ( this.eventManager == null )
                    this.eventManager = new UltraDesktopAlertEventManager(this);

				return this.eventManager;
			}
        }
        #endregion //EventManager

        #region HasOpenWindows

        /// <summary>
        /// Indicates whether this component has open windows.
        /// </summary>
        /// <value><c>true</c> if open windows exist, otherwise <c>false</c></value>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasOpenWindows
        {
            get
            {
                // In the designer or during BeginInit/EndInit this always reports false. This
                // holds even if the manager exists.
                if (this.DesignMode || this.IsInitializing)
                    return false;

                // Uses the field rather than the WindowInfoManager property. A query does not
                // create a manager when none was ever needed.
                return this.windowInfoManager != null && this.windowInfoManager.HasOpenWindows;
            }
        }
        #endregion //HasOpenWindows

        #region TreatCaptionAsLink

        /// <summary>
        /// Returns or sets a value that specifies whether the <see cref="UltraDesktopAlertWindow"/> is treated as a link.
        /// </summary>
        /// <remarks>
        /// <p class="body">For the caption area link and image area link, the <b>TreatCaptionAsLinkResolved</b> property returns or sets whether the window is treated as a link and would respond to the <see cref="UIElementSelectionType"/> in appropriate manners. Setting the value of the <b>TreatCaptionAsLinkResolved</b> property specifies whether the window is considered as a link in the caption area image and caption area itself.</p>
		/// <p>Set the <see cref="StyleResolved"/> property to <i>Office 2007</i> and the <see cref="UltraDesktopAlertWindow.Text"/> property to <i>Click&lt;link&gt;here&lt;/link&gt;</i>. The <i>&lt;link&gt;...&lt;/link&gt;</i> design syntax identifies whether the window is treated as a link. The <i>here</i> text between the design syntax is the caption area and text area link.</p>
		/// <p>The default value of the <b>TreatCaptionAsLinkResolved</b> property is set to <i>True</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>False</i> for <i>Windows Live Messenger</i>.</p>
		/// <p class="note"><b>Note:</b> This topic requires understanding of syntax knowledge of the <i>&lt;bc&gt;</i> <i>FormattedLinkLabel</i> <i>&lt;ec&gt;</i> control. </p>
		/// <p class="body">See Also 
		/// <see cref="TreatCaptionAsLinkResolved"/>
		/// <see cref="TreatFooterTextAsLink"/> ,  
		/// <see cref="FormattedLinkLabel"/>
		/// , <see cref="FormattedLinkLabel.LinkClickedEventArgs"/>
		/// , <see cref="UIElementSelectionType"/>
		/// , <see cref="UltraDesktopAlert.Style"/>
		/// , <see cref="UltraDesktopAlertWindow.Style"/>
		/// , <see cref="UltraDesktopAlertWindow.IconImage"/>
		/// , <see cref="UltraDesktopAlertWindow.Caption"/>
		/// , <see cref="UltraDesktopAlertWindow.Text"/> and <see cref="UltraDesktopAlertWindow.Caption"/></p>
		/// </remarks>
		[LocalizedDescription("UltraDesktopAlert_P_TreatCaptionAsLink")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean TreatCaptionAsLink
        {
            get
            {
                return this.treatCaptionAsLink;
            }
            set
            {
                if (this.treatCaptionAsLink != value)
                {
                    this.treatCaptionAsLink = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.TreatCaptionAsLink);
                }
            }
        }

        /// <summary>
        /// Returns true if the TreatCaptionAsLink property needs to be persisted.
        /// </summary>
        /// <returns>True if TreatCaptionAsLink property should be persisted</returns>
        protected bool ShouldSerializeTreatCaptionAsLink()
        {
            return this.treatCaptionAsLink != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the TreatCaptionAsLink property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTreatCaptionAsLink()
        {
            this.TreatCaptionAsLink = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved appearance based on the overall style.
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool TreatCaptionAsLinkResolved
		{
			get 
			{ 
				switch (this.TreatCaptionAsLink)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
						return this.IsOffice2007Style;
					default:
						return false;
				}
			}
		}
		#endregion //TreatCaptionAsLink
        
        #region TreatFooterTextAsLink

        /// <summary>
        /// Returns or sets a value that specifies whether the <see cref="UltraDesktopAlertWindow"/> messages display as a link.
        /// </summary>
        /// <remarks>
        /// <p class="body">For the FooterText area link, the <b>TreatFooterTextAsLinkResolved</b> property returns or sets whether the window is treated as a link and would respond to the <see cref="UIElementSelectionType"/> in appropriate manners. Setting the value of the <b>TreatFooterTextAsLinkResolved</b> property specifies whether the window has a FooterText link.</p>
        /// <p>Set the <see cref="StyleResolved"/> property to <i>Office 2007</i> and the <see cref="UltraDesktopAlertWindow.Text"/> property to <i>Click&lt;link&gt;here&lt;/link&gt;</i>. The <i>&lt;link&gt;...&lt;/link&gt;</i> design syntax identifies whether the window has a link in the FooterText. The <i>here</i> text between the design syntax is the FooterText link.</p>
        /// <p>The default value of the <b>TreatFooterTextAsLinkResolved</b> property is <i>True</i> for every <see cref="UltraDesktopAlertWindow.Style"/>.</p>
        /// <p class="note"><b>Note:</b> This topic requires understanding of syntax knowledge of the <i>&lt;bc&gt;</i> <i>FormattedLinkLabel</i> <i>&lt;ec&gt;</i> control. </p>
        /// <p class="body">See Also 
        /// <see cref="TreatFooterTextAsLinkResolved"/>
        /// <see cref="TreatCaptionAsLinkResolved"/> ,  
        /// <see cref="FormattedLinkLabel"/>
        /// , <see cref="FormattedLinkLabel.LinkClickedEventArgs"/>
        /// , <see cref="UIElementSelectionType"/>
        /// , <see cref="UltraDesktopAlert.Style"/>
        /// , <see cref="UltraDesktopAlertWindow.Style"/>
        /// , <see cref="UltraDesktopAlertWindow.IconImage"/>
        /// , <see cref="UltraDesktopAlertWindow.Caption"/>
        /// , <see cref="UltraDesktopAlertWindow.Text"/> and <see cref="UltraDesktopAlertWindow.Caption"/></p>
        /// </remarks>
		[LocalizedDescription("UltraDesktopAlert_P_TreatFooterTextAsLink")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean TreatFooterTextAsLink
        {
            get
            {
                return this.treatFooterTextAsLink;
            }
            set
            {
                if (this.treatFooterTextAsLink != value)
                {
                    this.treatFooterTextAsLink = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.TreatFooterTextAsLink);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="TreatFooterTextAsLink"/> property needs to be persisted.
        /// </summary>
        /// <returns>True if <see cref="TreatFooterTextAsLink"/> property should be persisted</returns>
        protected bool ShouldSerializeTreatFooterTextAsLink()
        {
            return this.treatFooterTextAsLink != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the <see cref="TreatFooterTextAsLink"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTreatFooterTextAsLink()
        {
            this.TreatFooterTextAsLink = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved appearance based on the overall style.
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool TreatFooterTextAsLinkResolved
		{
			get 
			{ 
				switch (this.TreatFooterTextAsLink)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
						return true;
					default:
						return false;
				}
			}
		}
		#endregion //TreatFooterTextAsLink

        #region TreatTextAsLink

        /// <summary>
        /// Returns or sets a value that specifies whether the <see cref="UltraDesktopAlertWindow"/> is treated as a link.
        /// </summary>
        /// <remarks>
        /// <p class="body">For Text area link, the <b>TreatTextAsLinkResolved</b> property returns or sets whether the window is treated as a link and would respond to the <see cref="UIElementSelectionType"/> in appropriate manners. Setting the value of the <b>TreatTextAsLinkResolved</b> property specifies whether the window has a Text link.</p>
        /// <p>Set the <see cref="StyleResolved"/> property to <i>Office 2007</i> and the <see cref="UltraDesktopAlertWindow.Text"/> property to <i>Click&lt;link&gt;here&lt;/link&gt;</i>. The <i>&lt;link&gt;...&lt;/link&gt;</i> design syntax identifies whether the window has a link in the Text. The <i>here</i> text between the design syntax is the Text link.</p>
        /// <p>The default value of the <b>TreatTextAsLinkResolved</b> property is set to <i>True</i> in the <see cref="UltraDesktopAlertWindow.Style"/> property for <i>Office 2007</i> and is set to <i>False</i> for <i>Windows Live Messenger</i>.</p>
        /// <p class="note"><b>Note:</b> This topic requires understanding of syntax knowledge of the <i>&lt;bc&gt;</i> <i>FormattedLinkLabel</i> <i>&lt;ec&gt;</i> control. </p>
        /// <p class="body">See Also 
        /// <see cref="TreatTextAsLinkResolved"/>
        /// <see cref="TreatCaptionAsLinkResolved"/> ,  
        /// <see cref="FormattedLinkLabel"/>
        /// , <see cref="FormattedLinkLabel.LinkClickedEventArgs"/>
        /// , <see cref="UIElementSelectionType"/>
        /// , <see cref="UltraDesktopAlert.Style"/>
        /// , <see cref="UltraDesktopAlertWindow.Style"/>
        /// , <see cref="UltraDesktopAlertWindow.IconImage"/>
        /// , <see cref="UltraDesktopAlertWindow.Caption"/>
        /// , <see cref="UltraDesktopAlertWindow.Text"/> and <see cref="UltraDesktopAlertWindow.Caption"/></p>
        /// </remarks>
		[LocalizedDescription("UltraDesktopAlert_P_TreatTextAsLink")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean TreatTextAsLink
        {
            get
            {
                return this.treatTextAsLink;
            }
            set
            {
                if (this.treatTextAsLink != value)
                {
                    this.treatTextAsLink = value;

                    this.NotifyPropChange(DesktopAlertPropertyIds.TreatTextAsLink);
                }
            }
        }

        /// <summary>
        /// Returns true if the TreatTextAsLink property needs to be persisted.
        /// </summary>
        /// <returns>True if TreatTextAsLink property should be persisted</returns>
        protected bool ShouldSerializeTreatTextAsLink()
        {
            return this.treatTextAsLink != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the TreatTextAsLink property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTreatTextAsLink()
        {
            this.TreatTextAsLink = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Returns the resolved appearance based on the overall style.
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool TreatTextAsLinkResolved
		{
			get 
			{ 
				switch (this.TreatTextAsLink)
				{
					case DefaultableBoolean.True:
						return true;
					case DefaultableBoolean.False:
						return false;
					case DefaultableBoolean.Default:
						return this.IsOffice2007Style;
					default:
						return false;
				}
			}
		}
		#endregion //TreatTextAsLink

        #region OpenWindows

        /// <summary>
        /// Returns a collection of keys for any open windows.
        /// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ReadOnlyCollection<UltraDesktopAlertWindowInfo> OpenWindows
        {
            get
            {
                // Goes through the lazy property, so reading the list creates the manager if it
                // does not exist yet. The list is a read-only wrapper around the manager's list,
                // so it changes as windows open and close.
                return this.WindowInfoManager.OpenWindowsList.AsReadOnly();
            }
        }
        #endregion //OpenWindows
		
            #endregion // Public Properties

            #region Private/Internal  Methods

        #region AppearanceHelpers

        /// <summary>
        /// Returns the appearance for one of the twelve slots, creating the holder on first use. An
        /// index outside 0 to 11 returns null instead of throwing.
        /// </summary>
        private AppearanceBase GetAppearance(int index)
        {
            if (index < 0 || index >= UltraDesktopAlert.APPEARANCE_PROPERTY_COUNT)
                return null;

            // The holder array is created lazily, so a component whose appearances are never
            // touched allocates none.
            if (appearanceHolder == null) 
                appearanceHolder = new AppearanceHolder[UltraDesktopAlert.APPEARANCE_PROPERTY_COUNT];

			if ( this.appearanceHolder[ index ] == null )
            {
				this.appearanceHolder[ index ]                          = new AppearanceHolder();
				// Each holder forwards its changes to OnSubObjectPropChanged through the one
				// cached handler. Using the same delegate instance lets it be removed later.
				this.appearanceHolder[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // Linking the holder to the shared Appearances collection lets a slot refer to a named
            // appearance in that collection. Reading Appearances here creates the collection if
            // needed.
            if (this.appearanceHolder[index].Collection == null)
                this.appearanceHolder[index].Collection = this.Appearances;
            
            // Reading Appearance may create an appearance object in the holder. After that,
            // HasAppearance can report true even though the user never set anything.
            return this.appearanceHolder[index].Appearance;
        }
        
        /// <summary>
        /// Prepares the holder the same way as GetAppearance, then assigns the value. It returns
        /// true only when the reference actually changed, so the property setters raise a
        /// notification only then.
        /// </summary>
        private bool SetAppearance(int index, AppearanceBase value)
        {
            if (index < 0 || index >= UltraDesktopAlert.APPEARANCE_PROPERTY_COUNT)
                return false;

			if ( this.appearanceHolder == null )
				this.appearanceHolder = new AppearanceHolder[ UltraDesktopAlert.APPEARANCE_PROPERTY_COUNT ];

			if ( this.appearanceHolder[ index ] == null )
			{
				this.appearanceHolder[ index ]                          = new AppearanceHolder();
				this.appearanceHolder[ index ].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( this.appearanceHolder[ index ].Collection == null )
				this.appearanceHolder[ index ].Collection = this.Appearances;

			if ( value != this.appearanceHolder[ index ].Appearance )
            {
                this.appearanceHolder[index].Appearance = value;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Never creates anything. A slot that was never touched reports false.
        /// </summary>
        private bool GetHasAppearance(int index)
        {
            if (index < 0 || index >= UltraDesktopAlert.APPEARANCE_PROPERTY_COUNT)
                return false;
            
            return null != this.appearanceHolder &&
                null != this.appearanceHolder[index] &&
                this.appearanceHolder[index].HasAppearance;
        }

        /// <summary>
        /// Serialization needs both an existing appearance and the holder's own judgement that it
        /// holds data worth saving.
        /// </summary>
        private bool GetShouldSerializeAppearance(int index)
        {
            if (index < 0 || index >= UltraDesktopAlert.APPEARANCE_PROPERTY_COUNT)
                return false;

            return this.GetHasAppearance(index) &&
                this.appearanceHolder[index].ShouldSerialize();
        }

        /// <summary>
        /// Resets only a slot that has an appearance, so resetting an untouched slot does not
        /// create a holder.
        /// </summary>
        private void ResetAppearance(int index)
        {
            if (index < 0 || index >= UltraDesktopAlert.APPEARANCE_PROPERTY_COUNT)
                return;

            if (this.GetHasAppearance(index))
                this.appearanceHolder[index].Reset();
        }

        /// <summary>
        /// Disposes only appearances the holders actually own. The array itself is kept, and its
        /// slots are set to null so a later access starts fresh.
        /// </summary>
        private void DisposeAppearances()
        {
            if (appearanceHolder != null)
            {
                int count = appearanceHolder.Length;

                for (int i = 0; i < count; i++) 
                {
                    AppearanceHolder holder = appearanceHolder[i];
                    if (holder != null)
                    {
                        holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        if (holder.HasAppearance)
                            holder.Appearance.Dispose();

                        appearanceHolder[i] = null;
                    }
                }
            }
        }
        #endregion //AppearanceHelpers

		#region Dispose

		/// <summary>
        /// Releases the unmanaged resources used by the UltraDesktopAlert and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The windows are released first, because open windows may still resolve appearances
			// and images that are released after them.
			if (disposing) 
			{
                if (this.windowInfoManager != null)
                {
                    // The field is set to null after disposal, so HasOpenWindows reports false
                    // afterwards instead of querying a disposed manager.
                    this.windowInfoManager.Dispose();
                    this.windowInfoManager = null;
                }

                // Unhooks the change handler from each appearance holder before the appearances
                // are disposed. Disposing them then raises no notifications back into this
                // component.
                this.DisposeAppearances();

                if (null != this.imageManager)
                    ((IDisposable)this.imageManager).Dispose();

                // The button collection is unhooked before it is disposed, for the same reason,
                // and set to null. A later read of AlertButtons would then create a fresh, empty
                // collection.
                if (this.alertButtons != null)
                {
                    ((SubObjectBase)this.alertButtons).SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.alertButtons.Dispose();
                    this.alertButtons = null;
                }
			}

			// Base disposal runs whether disposing is true or false. Only managed cleanup is tied
			// to disposing.
			base.Dispose(disposing);
		}
		
		#endregion Dispose

		#region OnSubObjectPropChanged

		/// <summary>
        /// Invoked when a sub object's property has changed.
		/// </summary>
		/// <param name="propChange"></param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            // Maps a change from a sub object to the id this component reports. If the source is
            // not recognised, the id stays Undefined and nothing is raised.
            DesktopAlertPropertyIds propId = DesktopAlertPropertyIds.Undefined;

            // Only the first six appearance slots are matched here. A change in the caption, text
            // or footer appearances, or in their hot-track appearances, leaves the id Undefined,
            // so those changes do not raise a notification from this method.
            if (this.appearanceHolder != null)
            {
                // if the sub object is the control's appearance object then notify 
                // the listeners of the appearance change
                if (this.appearanceHolder[APPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[APPEARANCE_INDEX].RootAppearance)
                    propId = DesktopAlertPropertyIds.Appearance;
                else if (this.appearanceHolder[BUTTONAPPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[BUTTONAPPEARANCE_INDEX].RootAppearance)
                    propId = DesktopAlertPropertyIds.ButtonAppearance;
                else if (this.appearanceHolder[BUTTONHOTTRACKAPPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[BUTTONHOTTRACKAPPEARANCE_INDEX].RootAppearance)
                    propId = DesktopAlertPropertyIds.ButtonHotTrackAppearance;
                else if (this.appearanceHolder[BUTTONPRESSEDAPPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[BUTTONPRESSEDAPPEARANCE_INDEX].RootAppearance)
                    propId = DesktopAlertPropertyIds.ButtonPressedAppearance;
                else if (this.appearanceHolder[CAPTIONAREAAPPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[CAPTIONAREAAPPEARANCE_INDEX].RootAppearance)
                    propId = DesktopAlertPropertyIds.CaptionAreaAppearance;
                else if (this.appearanceHolder[GRIPAREAAPPEARANCE_INDEX] != null && propChange.Source == this.appearanceHolder[GRIPAREAAPPEARANCE_INDEX].RootAppearance)
                    propId = DesktopAlertPropertyIds.GripAreaAppearance;
            }

            // if the sub object is the AlertButtons collection then notify the listeners
            // of the corresponding change
            if (this.alertButtons != null && propChange.Source == this.alertButtons)
            {
                // A change from the AlertButtons collection keeps the collection's own property
                // id, cast to this enum. This means the collection must raise ids that exist in
                // DesktopAlertPropertyIds, such as AlertButtonAdded. This check runs after the
                // appearance checks, so it wins if both match.
                propId = (DesktopAlertPropertyIds)propChange.PropId;
            }

            // The original change is passed on as the inner change. OnPropertyChanged can then
            // find the real trigger through FindTrigger.
            if (propId != DesktopAlertPropertyIds.Undefined)
                this.NotifyPropChange(propId, propChange);
        }

        #endregion // OnSubObjectPropChanged	
       
		#region OnPropertyChanged

        /// <summary>
        /// Called after an appearance property has been added, removed or set to a different value
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {       
			// respond to (before) change by our owner control into this control
            this.OnPropertyChanged(e.ChangeInfo);
            
            // call base class notifying listeners of this change (after)
            base.OnPropertyChanged(e);
        }

		/// <summary>
		/// Handles a change notification by looking at its trigger, the innermost change that
		/// started the chain. When there is no trigger, the id falls back to Undefined and no case
		/// runs.
		/// </summary>
		internal void OnPropertyChanged( PropChangeInfo propChange )
		{
			PropChangeInfo trigger   = propChange.FindTrigger( null );
            DesktopAlertPropertyIds           triggerId = trigger              != null
                                                  ? (DesktopAlertPropertyIds)trigger.PropId
                                                : DesktopAlertPropertyIds.Undefined;

			// Only the listed ids cause work here. Every other id passes through, and
			// base.OnPropertyChanged still notifies listeners afterwards.
			switch ( triggerId )
			{
                // A Visible change on a button alters which buttons count as visible. Bumping the
                // collection version makes anything that tracks the version rebuild its view of
                // the buttons.
                case DesktopAlertPropertyIds.Visible:
                    this.AlertButtons.BumpCollectionVersion();
                    break;

                // Style and MainImageAreaBorderColor both feed values the component role resolves.
                // Clearing its cache stops StyleResolved and MainImageAreaBorderColorResolved from
                // returning a value computed before the change.
                case DesktopAlertPropertyIds.Style:
                case DesktopAlertPropertyIds.MainImageAreaBorderColor:
                    this.ComponentRole.ClearCachedPropertyValues();
                    break;

                // Adding, removing or clearing buttons changes the collection's contents. Bumping
                // the version marks any view built from it as stale.
                case DesktopAlertPropertyIds.AlertButtonAdded:
                case DesktopAlertPropertyIds.AlertButtonRemoved:
                case DesktopAlertPropertyIds.AlertButtonsCleared:
                    this.AlertButtons.BumpCollectionVersion();
                    break;

            }
		}

        #endregion //OnPropertyChanged

        #region OnButtonClick

        /// <summary>
        /// Routes a button click in a window. Alert buttons ask the handler whether to close, the
        /// close button always closes, and the drop-down button never closes.
        /// </summary>
        internal void OnButtonClick(DesktopAlertButtonType buttonType, UltraDesktopAlertButton button, UltraDesktopAlertWindowInfo windowInfo, Rectangle clientRect)
        {
            // The default is true, so a button type not named in the switch closes the window with
            // the reason Undefined.
            bool closeWindow = true;
            DesktopAlertCloseReason closeReason = DesktopAlertCloseReason.Undefined;

            switch (buttonType)
            {
                case DesktopAlertButtonType.AlertButton:
                    // The last argument makes the event argument's CloseWindow start as true. A
                    // handler must set it to false to keep the window open.
                    AlertButtonClickedEventArgs e1 = new AlertButtonClickedEventArgs(button, windowInfo, true);

                    this.EventManager.FireEvent(DesktopAlertEventIds.AlertButtonClicked, e1);

                    closeReason = DesktopAlertCloseReason.AlertButtonClicked;
                    closeWindow = e1.CloseWindow;
                    break;
                case DesktopAlertButtonType.CloseButton:
                    closeReason = DesktopAlertCloseReason.CloseButtonClicked;
                    closeWindow = true;
                    break;
                case DesktopAlertButtonType.DropDownButton:
                    // Raising the drop-down event needs windowInfo.DesktopAlertWindow to be
                    // non-null. The client rectangle is converted to screen coordinates so a
                    // handler can place a menu there. For example, client (10,20) in a window at
                    // screen (800,600) becomes (810,620).
                    Control window = windowInfo.DesktopAlertWindow;
                    Rectangle screenRect = window.RectangleToScreen(clientRect);

                    DropDownButtonClickedEventArgs e3 = new DropDownButtonClickedEventArgs(windowInfo, screenRect);
                    this.EventManager.FireEvent(DesktopAlertEventIds.DropDownButtonClicked, e3);

                    closeWindow = false;
                    break;
            }

            // Closing goes through BeforeCloseHelper with a reason, so closing listeners see why
            // the window is closing.
            if (closeWindow)
                windowInfo.BeforeCloseHelper(closeReason);
        }
        #endregion //OnButtonClick

        #region OnLinkClick

        /// <summary>
        /// Raises the link event first. The window is then closed only if the argument's
        /// CloseWindow, which starts as true, is still true.
        /// </summary>
        internal void OnLinkClick(DesktopAlertLinkType linkType, UltraDesktopAlertWindowInfo windowInfo, Infragistics.Win.FormattedLinkLabel.LinkClickedEventArgs linkClickedArgs)
        {
            DesktopAlertLinkClickedEventArgs args = new DesktopAlertLinkClickedEventArgs(
                windowInfo, linkClickedArgs, linkType, true);

            this.EventManager.FireEvent(DesktopAlertEventIds.DesktopAlertLinkClicked, args);

            if (args.CloseWindow)
                windowInfo.BeforeCloseHelper(DesktopAlertCloseReason.LinkClicked);
        }
        #endregion //OnLinkClick

        #endregion //Private/Internal  Methods

        #region Public Methods

        #region Show

        /// <summary>
        /// Displays a window using the settings of the specified <see cref="UltraDesktopAlertShowWindowInfo"/>.
        /// </summary>
        /// <param name="windowInfo">The settings of the window to display.</param>
        /// <returns>The <see cref="UltraDesktopAlertWindowInfo"/> that represents the displayed window.</returns>
        public UltraDesktopAlertWindowInfo Show(UltraDesktopAlertShowWindowInfo windowInfo)
        {
            // A null key or an empty key skips the duplicate check, so several windows can be
            // shown without keys. A non-empty key must not already belong to an open window.
            if (windowInfo == null)
                throw new ArgumentNullException("windowInfo");

            string key = windowInfo.Key;

            if (key != null && key.Length > 0)
                this.WindowInfoManager.VerifyKeyDoesNotExist(key);

            UltraDesktopAlertWindowInfo openWindowInfo = new UltraDesktopAlertWindowInfo(this, windowInfo);
            openWindowInfo.Show();
            return openWindowInfo;
        }

        /// <summary>
        /// Displays a window with the specified caption and text.
        /// </summary>
        /// <param name="caption">The caption of the window.</param>
        /// <param name="text">The text of the window.</param>
        /// <returns>The <see cref="UltraDesktopAlertWindowInfo"/> that represents the displayed window.</returns>
        public UltraDesktopAlertWindowInfo Show(string caption, string text)
        {
            // These overloads build an info object from the caption and text. They do not run the
            // key check from the overload above.
            UltraDesktopAlertShowWindowInfo showWindowInfo = new UltraDesktopAlertShowWindowInfo(caption, text);
            UltraDesktopAlertWindowInfo openWindowInfo = new UltraDesktopAlertWindowInfo(this, showWindowInfo);
            openWindowInfo.Show();
            return openWindowInfo;
        }

        /// <summary>
        /// Displays a window with the specified caption, text and image.
        /// </summary>
        /// <param name="caption">The caption of the window.</param>
        /// <param name="text">The text of the window.</param>
        /// <param name="image">The image displayed in the window.</param>
        /// <returns>The <see cref="UltraDesktopAlertWindowInfo"/> that represents the displayed window.</returns>
        public UltraDesktopAlertWindowInfo Show(string caption, string text, Image image)
        {
            UltraDesktopAlertShowWindowInfo showWindowInfo = new UltraDesktopAlertShowWindowInfo(caption, text, image);
            UltraDesktopAlertWindowInfo openWindowInfo = new UltraDesktopAlertWindowInfo(this, showWindowInfo);
            openWindowInfo.Show();
            return openWindowInfo;
        }
        #endregion //Show

        #region Close

        /// <summary>
        /// Closes the specified open window.
        /// </summary>
        /// <param name="windowInfo">The window to close.</param>
        public void Close(UltraDesktopAlertWindowInfo windowInfo)
        {
            // Throws ArgumentNullException for null. It throws a plain exception if the window is
            // no longer open, for example after it has already closed.
            if (windowInfo == null)
                throw new ArgumentNullException("windowInfo");

            DesktopAlertWindowInfoManager manager = this.WindowInfoManager;

            if (!manager.Exists(windowInfo))
                throw new Exception(SR.GetString("UltraDesktopAlert_Exception_WindowNotOpen"));

            manager.Close(windowInfo);
        }

        /// <summary>
        /// Closes the open window with the specified key.
        /// </summary>
        /// <param name="key">The key of the window to close.</param>
        public void Close(string key)
        {
            // Looks up the window by key through the manager's indexer. A key with no open window
            // throws instead of doing nothing.
            DesktopAlertWindowInfoManager manager = this.WindowInfoManager;
            UltraDesktopAlertWindowInfo windowInfo = manager[key];

            if (windowInfo == null)
                throw new Exception(SR.GetString("UltraDesktopAlert_Exception_WindowNotOpen"));

            manager.Close(windowInfo);
        }

        /// <summary>
        /// Closes all open windows.
        /// </summary>
        public void CloseAll()
        {
            // Closes every open window through the manager. There is no per-window check, so this
            // is safe to call when no windows are open.
            this.WindowInfoManager.CloseAll();
        }
        #endregion //Close

        #region GetWindowInfo

        /// <summary>
        /// Returns the open window with the specified key or <b>null</b> if there is none.
        /// </summary>
        /// <param name="key">The key of the window.</param>
        /// <returns>The matching <see cref="UltraDesktopAlertWindowInfo"/> or <b>null</b>.</returns>
        public UltraDesktopAlertWindowInfo GetWindowInfo(string key)
        {
            // Returns null when no open window has the key, unlike Close(string), which throws.
            return this.WindowInfoManager[key];
        }
        #endregion //GetWindowInfo

        #region IsOpen

        /// <summary>
        /// Indicates whether the specified window is open.
        /// </summary>
        /// <param name="windowInfo">The window to check.</param>
        /// <returns>True if the window is open.</returns>
        public bool IsOpen(UltraDesktopAlertWindowInfo windowInfo)
        {
            return this.WindowInfoManager.Exists(windowInfo);
        }

        /// <summary>
        /// Indicates whether a window with the specified key is open.
        /// </summary>
        /// <param name="key">The key of the window.</param>
        /// <returns>True if a window with the key is open.</returns>
        public bool IsOpen(string key)
        {
            return this.WindowInfoManager.Exists(key);
        }
        #endregion //IsOpen

        #region ResolveAppearance

		/// <summary>
        /// Resolves an appearance for an UltraDesktopAlert.
		/// </summary>
		/// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        /// <remarks>
        /// <p class="body">
        /// Collects the appearance attributes from all aspects of the object and merges them into a single <see cref="AppearanceData"/> object. Developer passes in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate what appearance attributes to collect.
        /// </p>
        /// </remarks>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.AppearanceManager.ResolveWindowAppearance(DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.All, ref appearance, ref requestedProps);
        }

        #region ResolveAlertButtonAppearance

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for an alert button.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        public void ResolveAlertButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ButtonUIState state)
        {
            this.AppearanceManager.ResolveAlertButtonAppearance(null, ref appearance, ref requestedProps, state);
        }

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for an alert button.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        public void ResolveAlertButtonAppearance(UltraDesktopAlertButton button, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ButtonUIState state)
        {
            this.AppearanceManager.ResolveAlertButtonAppearance(button, ref appearance, ref requestedProps, state);
        }
        #endregion //ResolveAlertButtonAppearance

        #region ResolveCloseButtonAppearance

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for a close button.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveCloseButtonAppearance</b> method is to collect the appearance attributes from all aspects of the close button and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected.
        /// </p>
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        public void ResolveCloseButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ButtonUIState state)
        {
            this.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, state, DesktopAlertButtonType.CloseButton);
        }
        #endregion //ResolveCloseButtonAppearance

        #region ResolveDropDownButtonAppearance

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for a DropDown button.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveDropDownButtonAppearance</b> method is to collect the appearance attributes from all aspects of the DropDown button and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected.
        /// </p>
        /// </remarks>
        public void ResolveDropDownButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, ButtonUIState state)
        {
            this.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, state, DesktopAlertButtonType.DropDownButton);
        }
        #endregion //ResolveDropDownButtonAppearance

        #region ResolveCaptionAppearance

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the caption link.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveCaptionAppearance</b> method is to collect the appearance attributes from all aspects of the stock caption link and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected. The <see cref="UIElementSelectionType"/> value of the <i>state</i> specifies whether the message displays as a link.
        /// </p>
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        public void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            this.ResolveCaptionAppearance(ref appearance, ref requestedProps, state, FormattedTextLinkStatus.IsLink);
        }

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the caption link.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveCaptionAppearance</b> method is to collect the appearance attributes from all aspects of the stock caption link and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected. The <see cref="UIElementSelectionType"/> value of the <i>state</i> and the <see cref="FormattedTextLinkStatus"/> enumeration of the <i>linkStatus</i> together specifies whether the message displays as a link.
        /// </p>
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        /// <param name="linkStatus">Used to specify how the text should display,
        /// when selected.</param>
        public void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, FormattedTextUIState state, FormattedTextLinkStatus linkStatus)
        {
            this.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Caption, linkStatus, ref appearance, ref requestedProps, state, true, true, false);
        }
        #endregion // ResolveCaptionAppearance

        #region ResolveTextAppearance

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the message link.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveTextAppearance</b> method is to collect the appearance attributes from all aspects of the stock text link and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected. The <see cref="UIElementSelectionType"/> value of the <i>state</i> specifies whether the message displays as a link.
        /// </p>
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        public void ResolveTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            this.ResolveTextAppearance(ref appearance, ref requestedProps, state, FormattedTextLinkStatus.IsLink);
        }
        
        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the message link.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveTextAppearance</b> method is to collect the appearance attributes from all aspects of the stock text link and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected. The <see cref="UIElementSelectionType"/> value of the <i>state</i> and the <see cref="FormattedTextLinkStatus"/> enumeration of the <i>linkStatus</i> together specifies whether the message displays as a link.
        /// </p>
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        /// <param name="linkStatus">Used to specify how the text should display,
        /// when selected.</param>
        public void ResolveTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, FormattedTextUIState state, FormattedTextLinkStatus linkStatus)
        {
            this.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Text, linkStatus, ref appearance, ref requestedProps, state, true, true, false);
        }
        #endregion // ResolveTextAppearance

        #region ResolveFooterTextAppearance

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the footer text link.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveFooterTextAppearance</b> method is to collect the appearance attributes from all aspects of the stock footer text link and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected. The <see cref="UIElementSelectionType"/> value of the <i>state</i> specifies whether the message displays as a link.
        /// </p>
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        public void ResolveFooterTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, FormattedTextUIState state)
        {
            this.ResolveFooterTextAppearance(ref appearance, ref requestedProps, state, FormattedTextLinkStatus.IsLink);
        }

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the footer text link.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The use of the <b>ResolveFooterTextAppearance</b> method is to collect the appearance attributes from all aspects of the stock footer text link and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected. The <see cref="UIElementSelectionType"/> value of the <i>state</i> and the <see cref="FormattedTextLinkStatus"/> enumeration of the <i>linkStatus</i> together specifies whether the message displays as a link.
        /// </p>
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        /// <param name="state">The element's state used to resolve the appropriate state specific 
        /// appearance.</param>
        /// <param name="linkStatus">Used to specify how the text should display,
        /// when selected.</param>
        public void ResolveFooterTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, FormattedTextUIState state, FormattedTextLinkStatus linkStatus)
        {
            this.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Footer, linkStatus, ref appearance, ref requestedProps, state, true, true, false);
        }
        #endregion // ResolveFooterTextAppearance

        #region ResolveCaptionAreaAppearance

        /// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the caption area.
        /// </summary>
        /// <remarks>
        /// The use of the <b>ResolveCaptionAreaAppearance</b> method is to collect the appearance attributes from all aspects of the window's caption area and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected.
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        public void ResolveCaptionAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.AppearanceManager.ResolveCaptionAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion //ResolveCaptionAreaAppearance

        #region ResolveGripAreaAppearance

		/// <summary>
        /// Resolves the <see cref="AppearanceData"/> for the grip area.
		/// </summary>
        /// <remarks>
        /// The use of the <b>ResolveGripAreaAppearance</b> method is to collect the appearance attributes from all aspects of the window's image area and merge them into a single <see cref="AppearanceData"/> object. The developer must pass in an <see cref="AppearancePropFlags"/> enumeration in the variable <i>requestedProps</i> to indicate the appearance attributes that need to be collected.
        /// </remarks>
        /// <param name="appearance">The <see cref="AppearanceData"/> to resolve.</param>
        /// <param name="requestedProps">The properties in which the trigger is interested.</param>
        public void ResolveGripAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.AppearanceManager.ResolveGripAreaAppearance(ref appearance, ref requestedProps);
        }

        #endregion //ResolveGripAreaAppearance

		#endregion //ResolveAppearance

            #endregion //Public Methods

            #region Events
		#region AlertButtonClicked

		/// <summary>
		/// Event that is fired in response to clicking stock buttons in a window's metrics.
		/// </summary>
		/// <seealso cref="AlertButtonClicked"/>
		[LocalizedDescription("UltraDesktopAlert_E_AlertButtonClicked")]
		public event AlertButtonClickedHandler AlertButtonClicked
		{
            add
            {
                this.Events.AddHandler( UltraDesktopAlertEventManager.AlertButtonClicked_Event, value );
            }
            remove 
            {
                this.Events.RemoveHandler( UltraDesktopAlertEventManager.AlertButtonClicked_Event, value );
            }
                }

		/// <summary>
		/// Raises the <see cref="AlertButtonClicked"/> event.
		/// </summary>
		/// <param name="e"></param>
        /// <include file='.\doc\Culture\UltraDesktopAlertControllerGlobalDocs.xml' path='//T[@id="OnAlertButtonClicked"]/*'/>
		protected internal virtual void OnAlertButtonClicked(AlertButtonClickedEventArgs e)
		{
			// Reads the handler from the shared event list each time, so handlers added or removed
			// between raises are honoured. If no handler is attached, nothing happens.
			AlertButtonClickedHandler eDelegate = (AlertButtonClickedHandler)( this.Events[UltraDesktopAlertEventManager.AlertButtonClicked_Event] );

			if (eDelegate != null)
            {
	           eDelegate.Invoke(this, e);
            }
        }

    
		#endregion //AlertButtonClicked

		#region DesktopAlertClosing

		/// <summary>
		/// Event that is fired in response to <see cref="UltraDesktopAlert.Close(UltraDesktopAlertWindowInfo)"/>, <see cref="UltraDesktopAlert.CloseAll"/>, the image button clicked, the auto close, the <b>Close</b> button clicked, the username link clicked and the upload picture link clicked to the window.
		/// </summary>
		/// <seealso cref="DesktopAlertClosing"/>
        /// <seealso cref="DesktopAlertClosingHandler"/>
		/// <seealso cref="DesktopAlertClosedHandler"/>
        /// <seealso cref="UltraDesktopAlertWindow.BeforeCloseFadeAnimation"/>
		[LocalizedDescription("UltraDesktopAlert_E_DesktopAlertClosing")]
		public event DesktopAlertClosingHandler DesktopAlertClosing
		{
            add
            {
                this.Events.AddHandler( UltraDesktopAlertEventManager.DesktopAlertClosing_Event, value );
            }
            remove 
            {
                this.Events.RemoveHandler( UltraDesktopAlertEventManager.DesktopAlertClosing_Event, value );
            }
                }

		/// <summary>
		/// Raises the <see cref="DesktopAlertClosing"/> event.
		/// </summary>
		/// <param name="e"></param>
        /// <include file='.\doc\Culture\UltraDesktopAlertControllerGlobalDocs.xml' path='//T[@id="OnDesktopAlertClosing"]/*'/>
		protected internal virtual void OnDesktopAlertClosing(DesktopAlertClosingEventArgs e)
		{
			DesktopAlertClosingHandler eDelegate = (DesktopAlertClosingHandler)( this.Events[UltraDesktopAlertEventManager.DesktopAlertClosing_Event] );

			if (eDelegate != null)
            {
	           eDelegate.Invoke(this, e);
            }
        }

    
		#endregion //DesktopAlertClosing
        
		#region DesktopAlertClosed

		/// <summary>
		/// Event that is fired in response to a <see cref="UltraDesktopAlert"/> successfully closing the window.
		/// </summary>
		/// <seealso cref="DesktopAlertClosed"/>
        /// <seealso cref="DesktopAlertClosedHandler"/>
        /// <seealso cref="DesktopAlertClosing"/>
        /// <seealso cref="DesktopAlertClosingHandler"/>
        /// <seealso cref="UltraDesktopAlertWindow.AfterClose"/>
		[LocalizedDescription("UltraDesktopAlert_E_DesktopAlertClosed")]
		public event DesktopAlertClosedHandler DesktopAlertClosed
		{
            add
            {
                this.Events.AddHandler( UltraDesktopAlertEventManager.DesktopAlertClosed_Event, value );
            }
            remove 
            {
                this.Events.RemoveHandler( UltraDesktopAlertEventManager.DesktopAlertClosed_Event, value );
            }
                }

		/// <summary>
		/// Raises the <see cref="DesktopAlertClosed"/> event.
		/// </summary>
		/// <param name="e"></param>
        /// <include file='.\doc\Culture\UltraDesktopAlertControllerGlobalDocs.xml' path='//T[@id="OnDesktopAlertClosed"]/*'/>
		protected internal virtual void OnDesktopAlertClosed(DesktopAlertClosedEventArgs e)
		{
			DesktopAlertClosedHandler eDelegate = (DesktopAlertClosedHandler)( this.Events[UltraDesktopAlertEventManager.DesktopAlertClosed_Event] );

			if (eDelegate != null)
            {
	           eDelegate.Invoke(this, e);
            }
        }

    
		#endregion //DesktopAlertClosed

		#region DropDownButtonClicked

		/// <summary>
		/// Event that is raised in response to the click of the dropdown button found in the bottom right corner 
        /// of the <see cref="UltraDesktopAlertWindow"/>.
		/// </summary>
		/// <seealso cref="DropDownButtonClicked"/>
        /// <seealso cref="UltraDesktopAlertWindow.DropDownMenu"/>
		[LocalizedDescription("UltraDesktopAlert_E_DropDownButtonClicked")]
		public event DropDownButtonClickedHandler DropDownButtonClicked
		{
            add
            {
                this.Events.AddHandler( UltraDesktopAlertEventManager.DropDownButtonClicked_Event, value );
            }
            remove 
            {
                this.Events.RemoveHandler( UltraDesktopAlertEventManager.DropDownButtonClicked_Event, value );
            }
                }

		/// <summary>
		/// Raises the <see cref="DropDownButtonClicked"/> event.
		/// </summary>
		/// <param name="e"></param>
        /// <include file='.\doc\Culture\UltraDesktopAlertControllerGlobalDocs.xml' path='//T[@id="OnDropDownButtonClicked"]/*'/>
		protected internal virtual void OnDropDownButtonClicked(DropDownButtonClickedEventArgs e)
		{
			DropDownButtonClickedHandler eDelegate = (DropDownButtonClickedHandler)( this.Events[UltraDesktopAlertEventManager.DropDownButtonClicked_Event] );

			if (eDelegate != null)
            {
	           eDelegate.Invoke(this, e);
            }
        }

    
		#endregion //DropDownButtonClicked
 
        #region DesktopAlertLinkClicked

        /// <summary>
        /// Event that is raised in response to a mouse click on the name  or picture links found in text in the central text area of the <see cref="UltraDesktopAlertWindow"/>.
        /// </summary>
        /// <seealso cref="DesktopAlertLinkClicked"/>
        [LocalizedDescription("UltraDesktopAlert_E_DesktopAlertLinkClicked")]
        public event DesktopAlertLinkClickedHandler DesktopAlertLinkClicked
        {
            add
            {
                this.Events.AddHandler(UltraDesktopAlertEventManager.DesktopAlertLinkClicked_Event, value);
            }
            remove
            {
                this.Events.RemoveHandler(UltraDesktopAlertEventManager.DesktopAlertLinkClicked_Event, value);
            }
        }

        /// <summary>
        /// Raises the <see cref="DesktopAlertLinkClicked"/> event.
        /// </summary>
        /// <param name="e"></param>
        /// <include file='.\doc\Culture\UltraDesktopAlertControllerGlobalDocs.xml' path='//T[@id="OnDesktopAlertLinkClicked"]/*'/>
        protected internal virtual void OnDesktopAlertLinkClicked(DesktopAlertLinkClickedEventArgs e)
        {
            DesktopAlertLinkClickedHandler eDelegate = (DesktopAlertLinkClickedHandler)(this.Events[UltraDesktopAlertEventManager.DesktopAlertLinkClicked_Event]);

            if (eDelegate != null)
            {
                eDelegate.Invoke(this, e);
            }
        }


        #endregion //DesktopAlertLinkClicked

            #endregion //Events
        
        #region About
        [DesignOnly(true), LocalizedDescription("LD_UltraDesktopAlert_About")]
        [LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ParenthesizePropertyName(true), Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [MergableProperty(false)]
        public object About
        {
            // Always null. The property exists only to open the about editor in the designer.
            get { return null; }
        } 
        #endregion //About

            #region IUltraLicensedComponent Members

        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

            #endregion //IUltraLicensedComponent Members

        #region CreateComponentRole
        /// <summary>
        /// This method is called when the theme gets set on the form.
        /// </summary>
        /// <returns></returns>
        protected override ComponentRole CreateComponentRole()
        {
            // The role is what the application style reads from. StyleResolved,
            // ButtonStyleResolved and MainImageAreaBorderColorResolved all depend on it.
            return new UltraDesktopAlertRole(this);
        }
        #endregion //CreateComponentRole

            #region ISupportInitialize
        /// <summary>
        /// Sent before initialization of the component
        /// </summary>
        /// <seealso cref="System.ComponentModel.ISupportInitialize.BeginInit"/>
        void ISupportInitialize.BeginInit()
        {
            // Set before OnBeginInit so overrides already see the component as initializing.
            this.isInitializing = true;

            this.OnBeginInit();
        }

        /// <summary>
        /// Sent after the initialization of the component
        /// </summary>
        /// <seealso cref="System.ComponentModel.ISupportInitialize.EndInit"/>
        void ISupportInitialize.EndInit()
        {
            // OnEndInit runs while the flag is still true, so an override that touches open
            // windows still sees the component as initializing.
            this.OnEndInit();

            this.isInitializing = false;
        }

        /// <summary>
        /// Invoked before initialization of the owning form
        /// </summary>
        /// <seealso cref="ISupportInitialize"/>
        protected virtual void OnBeginInit()
        {
            // No-Op
        }

        /// <summary>
        /// Invoked after initialization of the owning form
        /// </summary>
        /// <seealso cref="ISupportInitialize"/>
        protected virtual void OnEndInit()
        {
            // No-Op
        }
        #endregion //ISupportInitialize
        
        #region IsInitializing
        /// <summary>
        /// Indicates whether the control is within it's BeginInit/EndInit sequence
        /// </summary>
        internal bool IsInitializing
        {
            get { return this.isInitializing; }
        }
        #endregion //IsInitializing

        #region ParsedFormattedText
        
        /// <summary>
        /// Returns a <see cref="ParsedFormattedTextValue"/> object created from the formatted text passed
        /// in or <b>null</b> if the text is plain.
        /// </summary>
        /// <param name="text">The source text</param>
        /// <param name="exception">Outputs any exception that was raised during the parse</param>
        /// <returns>A new <see cref="ParsedFormattedTextValue"/> object representing the formatted text 
        /// value or <b>null</b> if the text is plain.</returns>
        public static ParsedFormattedTextValue ParsedFormattedText(string text, out Exception exception)
        {
            // Uses the ReturNullIfPlain mode. Plain text yields null with no exception, while
            // malformed markup is reported through the out parameter.
            return ParsedFormattedTextValue.Parse(
                text, ParsedFormattedTextValue.ValueType.FormattedText, out exception);
        }
        #endregion // ParsedFormattedText
        
        #region VerifyFormattedText

        /// <summary>
        /// Turns text into valid formatted text in place. Text that already parses as formatted
        /// text is left unchanged.
        /// </summary>
        internal static void VerifyFormattedText(ref string text)
        {
            Exception exception = null;
            ParsedFormattedTextValue spanValue = UltraDesktopAlert.ParsedFormattedText(text, out exception);

            // A null result means the text is plain. It is then re-encoded as plain text so that
            // characters the formatted-text parser treats as markup are displayed literally.
            if (null == spanValue)
            {
                spanValue = ParsedFormattedTextValue.Parse(
                    text, 
                    ParsedFormattedTextValue.ValueType.Raw,
                    out exception);
                
                // If encoding also fails, the text becomes empty rather than keeping input that
                // cannot be displayed.
                text = null != spanValue 
                    ? spanValue.ToString()
                    : string.Empty;
            }
        }
        #endregion //VerifyFormattedText

        #region TouchMetricsEnabled
        internal bool TouchMetricsEnabled
        {
            get
            {
                // Follows the touch setting of the container this component was added to.
                return Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this.Container);
            }
        }
        #endregion // TouchMetricsEnabled

        #region AdjustForTouchMode

        internal Size AdjustForTouchMode(Size size, UltraDesktopAlertWindowInfo windowInfo)
        {
            // Uses the window's own touch setting, not the component's. The size is adjusted only
            // when that window has touch metrics enabled.
            return Infragistics.Win.Touch.TouchUtilities.AdjustForTouchMode(windowInfo.TouchMetricsEnabled, size);
        }
        #endregion // AdjustForTouchMode
        
        #region ISupportTouchMetrics Members
        void ISupportTouchMetrics.OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        { }
        void ISupportTouchMetrics.OnTouchProviderStateChange(bool invalidate)
        { }
        #endregion //ISupportTouchMetrics Members

        #region Private Vars

        private DesktopAlertButtonsCollection alertButtons;

		private DefaultableBoolean allowMove = 				DefaultableBoolean.Default;
        private MultipleWindowDisplayStyle multipleWindowDisplayStyle = MultipleWindowDisplayStyle.Default;
        private AnimationSpeed animationSpeed =                AnimationSpeed.Default;
        private AnimationStyle animationStyleShow = AnimationStyle.Default;
        private AnimationStyle animationStyleAutoClose = AnimationStyle.Default;
		private AnimationScrollDirection animationScrollDirectionShow =			AnimationScrollDirection.Default;
		private AnimationScrollDirection animationScrollDirectionAutoClose =		AnimationScrollDirection.Default;
		private DefaultableBoolean autoClose = 				DefaultableBoolean.Default;
		private int    autoCloseDelay =                        defaultAutoCloseDelay;
		private Size   buttonImageSize =                       defaultButtonImageSize;
        private UIElementButtonStyle buttonStyle = 			UIElementButtonStyle.Default;
		private DefaultableBoolean closeButtonVisible = 		DefaultableBoolean.Default;
		private DefaultableBoolean dropDownButtonVisible =		DefaultableBoolean.Default;
		private Size    captionAreaImageSize =                defaultCaptionAreaImageSize;
		private Size   fixedSize =                          defaultFixedSize;
		private Size   imageSize =                          defaultImageSize;
		private Color  mainImageAreaBorderColor =           System.Drawing.Color.Empty;
        private DesktopAlertStyle     style = 							DesktopAlertStyle.Default;
		private float  opacity =                            UltraDesktopAlert.defaultOpacity;

		private AppearanceHolder[]          appearanceHolder;
        private AppearancesCollection       appearances;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        private DesktopAlertImageManager imageManager;
		private DesktopAlertWindowInfoManager windowInfoManager;
        private DesktopAlertAppearanceManager appearanceManager;
        private DesktopAlertVisibleButtonsNonModifiableCollection visibleAlertButtons;

        private UltraDesktopAlertEventManager eventManager;

        // license for the licensed control
		private UltraLicense license;

        // true while within the BeginInit/EndInit sequence
        private bool isInitializing;

		private DefaultableBoolean treatCaptionAsLink = 			DefaultableBoolean.Default;
		private DefaultableBoolean treatFooterTextAsLink = 			DefaultableBoolean.Default;
		private DefaultableBoolean treatTextAsLink = 			DefaultableBoolean.Default;

		private static readonly Size defaultImageSize = new Size(32, 32);
		private static readonly Size defaultButtonImageSize = new Size(16, 16);
		private static readonly Size defaultCaptionAreaImageSize = new Size(16, 16);
        private static readonly Size defaultFixedSize = Size.Empty;
		/// <summary>
		/// Zero doubles as "not set", which is why AutoCloseDelayResolved treats it as a request
		/// for the style default.
		/// </summary>
		private static readonly int  defaultAutoCloseDelay = 0; 
        /// <summary>
        /// Zero doubles as "not set", which is why OpacityResolved swaps it for a style default.
        /// </summary>
        private static readonly float defaultOpacity = 0.0F;

        private static readonly int APPEARANCE_INDEX = 0;
        private static readonly int BUTTONAPPEARANCE_INDEX = 1;
        private static readonly int BUTTONHOTTRACKAPPEARANCE_INDEX = 2;
        private static readonly int BUTTONPRESSEDAPPEARANCE_INDEX = 3;
        private static readonly int CAPTIONAREAAPPEARANCE_INDEX = 4;
        private static readonly int GRIPAREAAPPEARANCE_INDEX = 5;
        private static readonly int CAPTIONAPPEARANCE_INDEX = 6;
        private static readonly int TEXTAPPEARANCE_INDEX = 7;
        private static readonly int FOOTERTEXTAPPEARANCE_INDEX = 8;
        private static readonly int CAPTIONHOTTRACKAPPEARANCE_INDEX = 9;
        private static readonly int TEXTHOTTRACKAPPEARANCE_INDEX = 10;
        private static readonly int FOOTERTEXTHOTTRACKAPPEARANCE_INDEX = 11;

		/// <summary>
		/// Must equal the number of slot indexes above, 0 to 11. A larger index is ignored by every
		/// helper.
		/// </summary>
		private static readonly int APPEARANCE_PROPERTY_COUNT = 12;
        /// <summary>
        /// The smallest image size handed to GetResolvedSize, 4 by 4 pixels.
        /// </summary>
        internal static readonly Size minimumUISize = new Size(4, 4);
        /// <summary>
        /// One hour in milliseconds, 60 × 60 × 1000.
        /// </summary>
        private static readonly int maxValueAutoCloseDelay = 3600000;
        #endregion //Private Vars
    }
}
