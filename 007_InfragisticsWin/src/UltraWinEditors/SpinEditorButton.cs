using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Touch;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// A specialized <see cref="EditorButton"/> object which has spinbutton functionality.
    /// </summary>
	/// <remarks>
	/// <para class="body"><see cref="SpinEditorButton"/> displays and allows the user to <see cref="OnSpinButtonClick">edit</see> values by decrementing or incrementing values within a set of values.</para>
	/// <para class="note"><b>Note: </b>You must handle the <see cref="UltraWinEditors.Editor.EditorButtonClick"/> event of the control to spin based on the buttons that have been specified by the <see cref="SpinButtonType"/> property.</para>
	/// </remarks>
	/// <seealso cref="SpinEditorButton()"/>
	/// <seealso cref="SpinEditorButton(String)"/>
	/// <seealso cref="SpinButtonTypes"/>
    public class SpinEditorButton : EditorButtonBase
    {
        #region Private Members

        private const int InitialDelayDefault = 250;
        private const int IntervalDefault = 100;
        private const bool CanSpinDefault = true;
        private const Orientation OrientationDefault = Orientation.Vertical;
        private const SpinButtonTypes SpinButtonTypeDefault = SpinButtonTypes.NextOrPreviousItem;

        private int initialDelay = SpinEditorButton.InitialDelayDefault;
        private int interval = SpinEditorButton.IntervalDefault;

        private SpinButtonClickEventHandler	spinButtonClickDelegate;

        private bool canSpinNextItem	 = SpinEditorButton.CanSpinDefault;
		private bool canSpinPreviousItem = SpinEditorButton.CanSpinDefault;
		private bool canSpinNextPage	 = SpinEditorButton.CanSpinDefault;
		private bool canSpinPreviousPage = SpinEditorButton.CanSpinDefault;
		private bool canSpinFirst		 = SpinEditorButton.CanSpinDefault;
		private bool canSpinLast		 = SpinEditorButton.CanSpinDefault;

        private Orientation	orientation = SpinEditorButton.OrientationDefault;

        private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
        private SpinButtonTypes spinButtonType = SpinButtonTypeDefault;

        private int accelerationThreshold = 5;
        private int acceleratedInterval = 1;
        private bool accelerationEnabled;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SpinEditorButton"/> class.
        /// </summary>
        /// <remarks>
        /// <p class="body">When a new instance of the <see cref="SpinEditorButton"/> is created, the following properties are initialized to the values listed in the following table.</p>
        /// <p class="body">For a complete list of <b>Microsoft Windows Forms</b> Button properties and their initial values, see the Button class in the .NET Framework Class Library.</p>
        /// <list type="table">
        /// <listheader>
        /// <term>Property</term>
        /// <description>Value</description>
        /// </listheader>
        /// <item>
        /// <term><see cref="EditorButtonBase.Key"/></term>
        /// <description>String.Empty</description>
        /// </item>
        /// <item>
        /// <term><see cref="InitialDelay"/></term>
        /// <description>250</description>
        /// </item>
        /// <item>
        /// <term><see cref="Interval"/></term>
        /// <description>100</description>
        /// </item>
        /// <item>
        /// <term><see cref="CanSpinFirst"/></term>
        /// <description>true</description>
        /// </item>
        /// <item>
        /// <term><see cref="CanSpinLast"/></term>
        /// <description>true</description>
        /// </item>
        /// <item>
        /// <term><see cref="CanSpinNextPage"/></term>
        /// <description>true</description>
        /// </item>
        /// <item>
        /// <term><see cref="CanSpinPreviousPage"/></term>
        /// <description>true</description>
        /// </item>
        /// <item>
        /// <term><see cref="CanSpinNextItem"/></term>
        /// <description>true</description>
        /// </item>
        /// <item>
        /// <term><see cref="CanSpinPreviousItem"/></term>
        /// <description>true</description>
        /// </item>
        /// <item>
        /// <term><see cref="Orientation"/></term>
        /// <description>Vertical</description>
        /// </item>
        /// <item>
        /// <term><see cref="SpinButtonType"/></term>
        /// <description>NextOrPreviousItem</description>
        /// </item>
        /// </list>
        /// </remarks>
        /// <seealso cref="SpinEditorButton(String)"/>
		/// <seealso cref="SpinButtonTypes"/>
        public SpinEditorButton() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpinEditorButton"/> class.
        /// </summary>
        /// <param name="key">A string that is used to identify the an <see cref="EditorButtonBase"/></param>
        /// <remarks>
        /// <p class="body">You can use <see cref="EditorButtonBase.Key"/> to retrieve or reference the <see cref="SpinEditorButton"/> object in any of its <see cref="EditorButtonsCollection"/>. The <see cref="EditorButtonsCollection.Resolve"/> method of the <see cref="EditorButtonsCollection"/> can also be used to <see cref="EditorButtonsCollection.Resolve"/> the <see cref="EditorButtonBase"/> for a specified <b>Key</b>.</p>
        /// </remarks>		
		/// <seealso cref="EditorButtonBase.Key"/>
		/// <seealso cref="EditorButtonsCollection.Resolve"/>
		/// <seealso cref="SpinEditorButton()"/>
		/// <seealso cref="SpinButtonTypes"/>
        public SpinEditorButton(string key) : base(key) { }

        #endregion Constructors

        #region Events

        /// <summary>
        /// Occurs when a <see cref="SpinEditorButton"/> object in the <see cref="UltraWinEditors.Editor.LeftButtons"/> or <see cref="UltraWinEditors.Editor.LeftButtons"/> <see cref="EditorButtonsCollection"/> has been clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">You should check the <see cref="SpinEditorButton.SpinButtonType"/> property to determine which values to increment/decrement.</para>
        /// <para class="body">You can use this event to perform steps (such as setting the <see cref="UltraTextEditor.Value"/> or <see cref="UltraTextEditor.Text"/> properties) to increment or decrement the <see cref="UltraWinEditors.Editor.Value"/>/<see cref="UltraWinEditors.Editor.Text"/> of the editor.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.SpinButtonType"/>  
        /// <seealso cref="SpinEditorButton.CanSpinNextPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinPreviousPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinNextItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousItem"/>
        /// <seealso cref="SpinEditorButton.CanSpinFirst"/>   
        /// <seealso cref="SpinEditorButton.CanSpinLast"/>  
		/// <seealso cref="SpinButtonClickEventArgs"/>
		/// <seealso cref="SpinButtonClickEventHandler"/>
		/// <seealso cref="UltraTextEditor.Value"/>
		/// <seealso cref="UltraTextEditor.Text"/>
        [Shared.LocalizedDescription("LD_SpinEditorButton_E_SpinButtonClick")]
        public event SpinButtonClickEventHandler SpinButtonClick
        {
            add 
            {
                // The delegate field starts out null, and removing the last handler sets it back
                // to null. OnSpinButtonClick relies on that null check.
                if (this.spinButtonClickDelegate == null)
                    this.spinButtonClickDelegate = value;
                else
                    this.spinButtonClickDelegate += value; 
            }
			remove 
			{
				// Removing a handler when none are attached is ignored.
				if (this.spinButtonClickDelegate != null)
					this.spinButtonClickDelegate -= value;
			}
        }
        #endregion Events

		#region Properties

        #region Public Properties

        #region InitialDelay

        /// <summary>
        /// Returns or sets the amount of time to wait before the start repeating.
        /// </summary>
        /// <remarks>
        /// <para class="body"><see cref="InitialDelay"/> allows you to set the amount of time to wait before starting to repeat the <see cref="EditorButtonPropertyId.InitialDelay"/> message.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.Interval"/> 
        [DefaultValue(SpinEditorButton.InitialDelayDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_InitialDelay")]	
		[Shared.LocalizedCategory("LC_Behavior")]
        public int InitialDelay
        {
            get { return this.initialDelay; }

            set
            {
                // Setting the same value raises no property change notification. This holds for
                // every setter in this class.
                if (this.initialDelay == value)
                    return;

                // Zero is allowed and means no wait before repeating starts. Negative values
                // throw.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("InitialDelay", Shared.SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_InitialDelay"));

                this.initialDelay = value;
                this.NotifyPropChange(EditorButtonPropertyId.InitialDelay);
            }
        }

        #endregion InitialDelay

        #region Interval

        /// <summary>
        /// Returns or sets the amount of time between repeated messages.
        /// </summary>
        /// <remarks>
        /// <para class="body"><see cref="EditorButtonPropertyId.Interval"/> allows you to set the amount of time between repeated messages.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.InitialDelay"/> 
        [DefaultValue(IntervalDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_Interval")]	
		[Shared.LocalizedCategory("LC_Behavior")]
        public int Interval
        {
            get { return this.interval; }

            set
            {
                if (this.interval == value)
                    return;

                // -1 is the lowest accepted value. Anything below it throws.
                if (value < -1)
                    throw new ArgumentOutOfRangeException("Interval", Shared.SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_Interval"));

                this.interval = value;
                this.NotifyPropChange(EditorButtonPropertyId.Interval);
            }
        }

        #endregion Interval

        #region AccelerationEnabled
		/// <summary>
		/// Controls whether the rate at which repeating messages are generated is increased after a certain number of messages.
		/// </summary>
		/// <remarks>
		/// <para class="body">If set to <b>true</b>, <see cref="AccelerationEnabled"/> will allow the repeating of messages to accelerate the rate at which repeating messages are generated after a certain number of messages as set by <see cref="AccelerationThreshold"/>. <see cref="AcceleratedInterval"/> sets the duration, in milliseconds, between messages once <b>AccelerationEnabled</b> goes into effect.</para>
		/// </remarks>
		/// <seealso cref="AccelerationEnabled"/>
		/// <seealso cref="AccelerationThreshold"/>
		/// <seealso cref="InitialDelay"/>
		/// <seealso cref="Interval"/>
		/// <seealso cref="AcceleratedInterval"/>
		[DefaultValue(false)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_AccelerationEnabled")]
		[Shared.LocalizedCategory("LC_Behavior")]
		public bool AccelerationEnabled
		{
			get { return this.accelerationEnabled; }

			set
			{
				if (this.accelerationEnabled == value)
					return;

				this.accelerationEnabled = value;
				this.NotifyPropChange(EditorButtonPropertyId.AccelerationEnabled);
			}
		}
		#endregion AccelerationEnabled

		#region AccelerationThreshold				
		/// <summary>
		/// Returns or sets of the number of repeated messages that must occur before the rate at which repeated messages are generated will increase as long as <see cref="AccelerationEnabled"/> remains <b>true</b>.
		/// </summary>
		/// <remarks>
		/// <para class="body">If <see cref="AccelerationEnabled"/> is <b>true</b>, <see cref="AccelerationThreshold"/> allows you to specify the number of repeated messages that must occur before the rate at which repeated messages are generated will increase as long as <see cref="AccelerationEnabled"/> remains <b>true</b>.</para>
		/// <para class="body">The <b>Interval</b> and <b>AcceleratedInterval</b> properties control the interval of repeated messages before and after <see cref="AccelerationThreshold"/> have elapsed. The <see cref="AcceleratedInterval"/> must be equal to or less than the <b>Interval</b>, which is set to some number greater than or equal to zero.</para> 
		/// </remarks>
		/// <seealso cref="AccelerationEnabled"/>
		/// <seealso cref="Interval"/>
		/// <seealso cref="AcceleratedInterval"/>
		[DefaultValue(5)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_AccelerationThreshold")]
		[Shared.LocalizedCategory("LC_Behavior")]
		public int AccelerationThreshold
		{
			get { return this.accelerationThreshold; }

			set
			{
				if (this.accelerationThreshold == value)
					return;

				// Zero is accepted, and negative counts throw.
				if (value < 0)
					throw new ArgumentOutOfRangeException("AccelerationThreshold", Shared.SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_AccelerationThreshold"));

				this.accelerationThreshold = value;
				this.NotifyPropChange(EditorButtonPropertyId.AccelerationThreshold);
			}
		}
		#endregion AccelerationThreshold	

		#region AcceleratedInterval				
		/// <summary>
		/// Returns or sets of the amount of time to wait before the acceleration occurs.
		/// </summary>
		/// <remarks>
		/// <para class="body">If there have been a <see cref="AccelerationThreshold"/> number of messages and <see cref="AccelerationEnabled"/> is <b>true</b>, <see cref="AcceleratedInterval"/> allows you to specify the amount of time to wait before the acceleration occurs. You can use <see cref="AcceleratedInterval"/> to set the duration of time between the repeated messages in milliseconds.</para>
		/// <para class="body"><b>AcceleratedInterval</b> should always be equal to or less than the <see cref="Interval"/>.</para> 
		/// </remarks>
		/// <seealso cref="AccelerationEnabled"/>
		/// <seealso cref="AccelerationThreshold"/>
		/// <seealso cref="InitialDelay"/>
		/// <seealso cref="Interval"/>
		[DefaultValue(1)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_AcceleratedInterval")]
		[Shared.LocalizedCategory("LC_Behavior")]
		public int AcceleratedInterval
		{
			get { return this.acceleratedInterval; }

			set
			{
				if (this.acceleratedInterval == value)
					return;

				// The accelerated interval must be at least 1 millisecond.
				if (value < 1)
					throw new ArgumentOutOfRangeException("AcceleratedInterval", Shared.SR.GetString("LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_AcceleratedInterval"));

				this.acceleratedInterval = value;
				this.NotifyPropChange(EditorButtonPropertyId.AcceleratedInterval);
			}
		}
		#endregion AcceleratedInterval

		#region CanSpinNextItem

        /// <summary>
        /// Returns or sets whether the next item in the set can be retrieved when this button is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <see cref="CanSpinNextItem"/> property is used when the <see cref="SpinButtonType"/> property contains the <see cref="SpinButtonTypes.NextOrPreviousItem"/> flag.</para>
        /// <para class="note"><b>Note:</b> You can use the SpinButtonClick event handler to perform operations such as setting the Text/Value property on the associated UltraTextEditor to increment the Text/Value of the control based on the type specified.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.SpinButtonType"/>   
        /// <seealso cref="SpinEditorButton.CanSpinNextPage"/>   
        /// <seealso cref="SpinEditorButton.CanSpinPreviousPage"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinFirst"/> 
        /// <seealso cref="SpinEditorButton.CanSpinLast"/>
        [DefaultValue(CanSpinDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_CanSpinNextItem")]	
		[Shared.LocalizedCategory("LC_Behavior")]
        public bool CanSpinNextItem
        {
            get { return this.canSpinNextItem; }

            set
            {
                if (this.canSpinNextItem == value)
                    return;

                this.canSpinNextItem = value;
				this.NotifyPropChange(EditorButtonPropertyId.CanSpinNextItem);
            }
        }

		#endregion CanSpinNextItem

		#region CanSpinPreviousItem

        /// <summary>
        /// Returns or sets whether the previous item in the set can be retrieved when this button is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <see cref="CanSpinPreviousItem"/> property is used when the <see cref="SpinButtonType"/> property contains the <see cref="SpinButtonTypes.NextOrPreviousItem"/> flag.</para>
        /// <para class="note"><b>Note:</b> You can use the SpinButtonClick event handler to perform operations such as setting the Text/Value property on the associated UltraTextEditor to increment the Text/Value of the control based on the type specified.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.SpinButtonType"/>   
        /// <seealso cref="SpinEditorButton.CanSpinNextPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinPreviousPage"/>
        /// <seealso cref="SpinEditorButton.CanSpinNextItem"/>  
        /// <seealso cref="SpinEditorButton.CanSpinFirst"/>  
        /// <seealso cref="SpinEditorButton.CanSpinLast"/> 
        [DefaultValue(CanSpinDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_CanSpinPreviousItem")]	
		[Shared.LocalizedCategory("LC_Behavior")]
        public bool CanSpinPreviousItem
        {
            get { return this.canSpinPreviousItem; }

            set
            {
                if (this.canSpinPreviousItem == value)
                    return;

				this.canSpinPreviousItem = value;
				this.NotifyPropChange(EditorButtonPropertyId.CanSpinPreviousItem);
			}
        }

		#endregion CanSpinPreviousItem

		#region CanSpinNextPage

        /// <summary>
        /// Returns or sets whether the next "page" in the set can be retrieved when this button is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <see cref="CanSpinNextPage"/> property is used when the <see cref="SpinButtonType"/> property contains the <see cref="SpinButtonTypes.NextOrPreviousPage"/> flag.</para>
        /// <para class="note"><b>Note:</b> You can use the SpinButtonClick event handler to perform operations such as setting the Text/Value property on the associated UltraTextEditor to increment the Text/Value property of the next (or previous item depending on orientation) page of text.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.SpinButtonType"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousPage"/>
        /// <seealso cref="SpinEditorButton.CanSpinNextItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousItem"/>
        /// <seealso cref="SpinEditorButton.CanSpinFirst"/>
        /// <seealso cref="SpinEditorButton.CanSpinLast"/> 
        [DefaultValue(CanSpinDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_CanSpinNextPage")]	
		[Shared.LocalizedCategory("LC_Behavior")]  
        public bool CanSpinNextPage
        {
            get { return this.canSpinNextPage; }

            set
            {
                if (this.canSpinNextPage == value)
                    return;

				this.canSpinNextPage = value;
				this.NotifyPropChange(EditorButtonPropertyId.CanSpinNextPage);
			}
        }

		#endregion CanSpinNextPage

		#region CanSpinPreviousPage

        /// <summary>
        /// Returns or sets whether the previous "page" in the set can be retrieved when this button is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <see cref="CanSpinPreviousPage"/> property is used when the <see cref="SpinButtonType"/> property contains the <see cref="SpinButtonTypes.NextOrPreviousPage"/> flag.</para>
        /// <para class="note"><b>Note:</b> You can use the SpinButtonClick event handler to perform operations such as setting the Text/Value property on the associated UltraTextEditor to decrement the Text/Value property of the previous (or next item depending on orientation) page of text.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.SpinButtonType"/>
        /// <seealso cref="SpinEditorButton.CanSpinNextPage"/> 
        /// <seealso cref="SpinEditorButton.CanSpinNextItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinFirst"/> 
        /// <seealso cref="SpinEditorButton.CanSpinLast"/> 
        [DefaultValue(CanSpinDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_CanSpinPreviousPage")]	
		[Shared.LocalizedCategory("LC_Behavior")]  
        public bool CanSpinPreviousPage
        {
            get { return this.canSpinPreviousPage; }

            set
            {
                if (this.canSpinPreviousPage == value)
                    return;

				this.canSpinPreviousPage = value;
				this.NotifyPropChange(EditorButtonPropertyId.CanSpinPreviousPage);
			}
        }

		#endregion CanSpinPreviousPage

		#region CanSpinFirst

        /// <summary>
        /// Returns or sets whether the first item in the set can be retrieved when this button is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <see cref="CanSpinFirst"/> property is used when the <see cref="SpinButtonType"/> property contains the <see cref="SpinButtonTypes.FirstOrLast"/> flag.</para>
        /// <para class="note"><b>Note:</b> You can use the SpinButtonClick event handler to perform operations such as setting the Text/Value property on the associated UltraTextEditor to "retrieve" the first Text/Value property in the sequence.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.SpinButtonType"/>  
        /// <seealso cref="SpinEditorButton.CanSpinLast"/>
        /// <seealso cref="SpinEditorButton.CanSpinNextPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinPreviousPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinNextItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousItem"/> 
        [DefaultValue(CanSpinDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_CanSpinFirst")]	
		[Shared.LocalizedCategory("LC_Behavior")]  
        public bool CanSpinFirst
        {
            get { return this.canSpinFirst; }

            set
            {
                if (this.canSpinFirst == value)
                    return;

				this.canSpinFirst = value;
				this.NotifyPropChange(EditorButtonPropertyId.CanSpinFirst);
			}
        }

		#endregion CanSpinFirst

		#region CanSpinLast

        /// <summary>
        /// Returns or sets whether the last item in the set can be retrieved when this button is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <see cref="CanSpinLast"/> property is used when the <see cref="SpinButtonType"/> property contains the <see cref="SpinButtonTypes.FirstOrLast"/> flag.</para>
        /// <para class="note"><b>Note:</b> You can use the SpinButtonClick event handler to perform operations such as setting the Text/Value property on the associated UltraTextEditor "retrieve" the last Text/Value property in the sequence.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.SpinButtonType"/>  
        /// <seealso cref="SpinEditorButton.CanSpinFirst"/>  
        /// <seealso cref="SpinEditorButton.CanSpinNextPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinPreviousPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinNextItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousItem"/> 
        [DefaultValue(CanSpinDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_CanSpinLast")]	
		[Shared.LocalizedCategory("LC_Behavior")]  
        public bool CanSpinLast
        {
            get { return this.canSpinLast; }

            set
            {
                if (this.canSpinLast == value)
                    return;

				this.canSpinLast = value;
				this.NotifyPropChange(EditorButtonPropertyId.CanSpinLast);
			}
        }
		#endregion CanSpinLast

		#region Orientation

        /// <summary>
        /// Returns or sets the orientation of the 2 button control that appears for a <see cref="SpinEditorButton"/>.
        /// </summary>
		/// <seealso cref="ButtonStyle"/>
		[DefaultValue(OrientationDefault)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_Orientation")]	
		[Shared.LocalizedCategory("LC_Appearance")]  
		public Orientation Orientation
        {
            get { return this.orientation; }

            set
            {
                if (this.orientation == value)
                    return;

                // Values outside the Orientation enum throw InvalidEnumArgumentException, since
                // casting can produce them.
                if (!Enum.IsDefined(typeof(Orientation), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(Orientation));

                this.orientation = value;
				this.NotifyPropChange(EditorButtonPropertyId.Orientation);
			}
        }
        #endregion Orientation

		#region SpinButtonType

        /// <summary>
        /// Returns or sets the buttons that will be displayed in the up-down button control.
        /// </summary>
        /// <seealso cref="SpinEditorButton.CanSpinNextPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinPreviousPage"/>  
        /// <seealso cref="SpinEditorButton.CanSpinNextItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinPreviousItem"/> 
        /// <seealso cref="SpinEditorButton.CanSpinFirst"/>   
        /// <seealso cref="SpinEditorButton.CanSpinLast"/>  
        [DefaultValue(SpinButtonTypes.NextOrPreviousItem)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_SpinButtonType")]	
		[Shared.LocalizedCategory("LC_Appearance")]  
        public SpinButtonTypes SpinButtonType
        {
            get { return this.spinButtonType; }

            set
            {
                if (this.spinButtonType == value)
                    return;

                // SpinButtonType is a flags value and is stored without validation.
                this.spinButtonType = value;
				this.NotifyPropChange(EditorButtonPropertyId.SpinButtonType);
			}
        }
        #endregion SpinButtonType

        #region UIElementType

        /// <summary>
        /// Returns the type of UIElement that represents the EditorButtonSpinButtonUIElement.
        /// </summary>
        protected internal override Type UIElementType
        {
            get { return typeof(EditorButtonSpinButtonUIElement); }
        }

        #endregion UIElementType

        #region ButtonStyle

        /// <summary>
        /// Returns or sets the buttons style for this <see cref="SpinEditorButton"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">This property allows the user to specify the <see cref="UIElementButtonStyle"/> of this <see cref="SpinEditorButton"/>.</para>
        /// </remarks>
        /// <seealso cref="SpinEditorButton.Orientation"/>
		/// <seealso cref="UIElementButtonStyle"/>
		[DefaultValue(UIElementButtonStyle.Default)]
		[Shared.LocalizedDescription("LD_SpinEditorButton_P_ButtonStyle")]	
		[Shared.LocalizedCategory("LC_Appearance")]  
		public UIElementButtonStyle ButtonStyle
        {

            get { return this.buttonStyle; }

            set
            {
                if (this.buttonStyle == value)
                    return;

                // Undefined enum values are rejected, the same as for Orientation.
                if (!Enum.IsDefined(typeof(UIElementButtonStyle), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementButtonStyle));

                this.buttonStyle = value;

                this.NotifyPropChange(EditorButtonPropertyId.ButtonStyle);
            }

        }
        #endregion ButtonStyle

        #endregion Public Properties

        #region Protected/Internal Properties

        #region AccessibleRole

        /// <summary>
        /// Gets the accessibility role for the object.
        /// </summary>
        /// <value>One of the enumeration values that specifies the role of the object.</value>
        protected override AccessibleRole AccessibleRole
        {
            get
            {
                // The button reports itself as a spin button, and each of its items reports itself
                // as a push button.
                return AccessibleRole.SpinButton;
            }
        }

        #endregion AccessibleRole

        #region UIRoleName

        /// <summary>
        /// Returns the name of the role associated with this element when resolving the ui element.
        /// </summary>
        protected internal override string UIRoleName
        {
            get
            {
                // This is the role name used when resolving app style appearance for this button's
                // element.
                return "SpinEditorButton";
            }
        }

        #endregion UIRoleName

        #endregion Protected/Internal Properties

        #endregion Properties

        #region Methods

		#region Infragistics Source Cleanup (Region)

		#region OnSpinButtonClick

		/// <summary>
		/// Causes a SpinButtonClick event to occur.
		/// </summary>
		/// <param name="e">A <see cref="SpinButtonClickEventArgs"/> that contains the event data.</param>
		/// <seealso cref="SpinEditorButton.SpinButtonClick"/>
		/// <seealso cref="SpinButtonTypes"/>
		/// <seealso cref="SpinButtonClickEventHandler"/>
		/// <seealso cref="SpinButtonClickEventArgs"/>
		protected internal virtual void OnSpinButtonClick(SpinButtonClickEventArgs e)
		{
			// Handlers are invoked synchronously on the calling thread, and any exception they
			// throw propagates to the caller.
			if (this.spinButtonClickDelegate != null)
				this.spinButtonClickDelegate(this, e);
		}

		#endregion // OnSpinButtonClick

		#endregion Infragistics Source Cleanup (Region)

		#region Overrides

        /// <summary>
        /// Creates a UIElement for this EditorButton.
        /// </summary>
        /// <param name="previousElement">A previous element which can be reused.</param>
        /// <param name="parentElement">The parent of the element to be created.</param>
        /// <returns>A new EditorButtonSpinButtonUIElement element.</returns>
        protected internal override UIElement CreateUIElement(UIElement previousElement, UIElement parentElement)
        {
            // A previous element is reused only when it has the same type and the same parent.
            // Otherwise a new one is created.
            EditorButtonSpinButtonUIElement element = previousElement as EditorButtonSpinButtonUIElement;

            if (element == null || element.Parent != parentElement)
                element = new EditorButtonSpinButtonUIElement(this.orientation, parentElement, this.interval, this.InitialDelay, this.spinButtonType, false, 5, 1);

            // These assignments run on reused elements too, so property changes made since the
            // last layout reach the element.
            element.Button = this;
            element.Enabled = this.Enabled;
            element.Orientation = this.orientation;
            // Touch mode always lays the buttons out horizontally. CalculatePreferredSize matches
            // this by sizing touch mode by button count, whatever the orientation.
            element.AlwaysDrawHorizontalInTouchMode = true;
            element.SpinButtonTypes = this.SpinButtonType;

            // Acceleration settings are pushed on every creation, so a changed threshold or
            // interval takes effect at the next layout.
            element.InitializeSpinButtonSettings(this.InitialDelay, this.Interval, this.AcceleratedInterval, this.AccelerationThreshold, this.AccelerationEnabled);
            element.InitializeSpinSettings(this.InitialDelay, this.Interval);

            return element;
        }

        /// <summary>
        /// Returns a copy of this <see cref="SpinEditorButton"/>.
        /// </summary>
        public override object Clone()
        {
            // The copy starts from the default constructor. InitializeFrom then brings over the
            // key and all other state.
            SpinEditorButton button = new SpinEditorButton();
            button.InitializeFrom(this);
            return button;
		}

        /// <summary>
        /// Initializes all the properties of this <see cref="SpinEditorButton"/> copying all the values from the specified button.
        /// </summary>
        /// <param name="button">The <see cref="EditorButtonBase"/> to be copied.</param>
        protected internal override void InitializeFrom(EditorButtonBase button)
        {
            // The base values are copied first. Spin-specific values are copied only when the
            // source is also a SpinEditorButton, so other button types copy just the base state.
            base.InitializeFrom(button);

            SpinEditorButton spinEditor = button as SpinEditorButton;
            if (spinEditor == null)
                return;

            // These are field assignments, so they raise no change notifications and skip the
            // setter range checks. Values that are valid on the source stay valid here.
            this.canSpinFirst = spinEditor.canSpinFirst;
            this.canSpinLast = spinEditor.canSpinLast;
            this.canSpinNextPage = spinEditor.canSpinNextPage;
            this.canSpinPreviousPage = spinEditor.canSpinPreviousPage;
            this.canSpinPreviousItem = spinEditor.canSpinPreviousItem;
            this.canSpinNextItem = spinEditor.canSpinNextItem;
            this.spinButtonType = spinEditor.spinButtonType;
            this.orientation = spinEditor.orientation;
            this.initialDelay = spinEditor.initialDelay;
            this.interval = spinEditor.interval;

            this.acceleratedInterval = spinEditor.acceleratedInterval;
            this.accelerationThreshold = spinEditor.accelerationThreshold;
            // This one goes through the property setter, so it raises a change notification when
            // the value differs.
            this.AccelerationEnabled = spinEditor.AccelerationEnabled;

            this.buttonStyle = spinEditor.buttonStyle;
        }

        /// <summary>
        /// Returns an InstanceDescriptor object that indicates how to generate the code for this control.
        /// </summary>
        /// <param name="context">The context to be used if any additional information is needed to construct the descriptor</param>
        /// <returns>An InstanceDescriptor object.</returns>
        protected override System.ComponentModel.Design.Serialization.InstanceDescriptor  CreateInstanceDescriptor(System.ComponentModel.ITypeDescriptorContext context)
		{
            System.Reflection.ConstructorInfo ci;

            Type klass = typeof(SpinEditorButton);


            // A non-empty key serializes through the string constructor. A null or empty key uses
            // the default constructor.
            if (this.Key != null && this.Key.Length > 0)
            {
                ci = klass.GetConstructor(new Type[] {typeof(string)});
                // The descriptor is marked incomplete, so the designer also writes out the
                // remaining property values.
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {this.Key}, false);
            }
            else
            {
                ci = klass.GetConstructor(new Type[] {});
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] {}, false);
            }
		}

        /// <summary>
        /// Calculates the preferred size for this <see cref="SpinEditorButton"/>.
        /// </summary>
        /// <param name="buttonInfo">The <see cref="EditorButtonInfo"/> for the button.</param>
        /// <returns>A calculated <see cref="Size"/> for this <see cref="SpinEditorButton"/>.</returns>
        protected override Size CalculatePreferredSize(EditorButtonInfo buttonInfo)
        {
            // Touch mode uses one touch-sized cell per visible button. For example, FirstOrLast |
            // NextOrPreviousItem gives 4 buttons, so the width is four times the touch element
            // width.
            if (Editor.AreTouchMetricsEnabled(buttonInfo.Owner, buttonInfo.OwnerContext))
            {
                // When the editor is in the touch mode we have to double the size to make for
                // widgets to be easily touch friendly.
                // 
                int count = 0;

                // Each flag pair adds two buttons. Flags are tested individually, so combined
                // SpinButtonType values add up.
                if ((this.spinButtonType & SpinButtonTypes.FirstOrLast) == SpinButtonTypes.FirstOrLast)
                    count += 2;

                if ((this.spinButtonType & SpinButtonTypes.NextOrPreviousItem) == SpinButtonTypes.NextOrPreviousItem)
                    count += 2;

                if ((this.spinButtonType & SpinButtonTypes.NextOrPreviousPage) == SpinButtonTypes.NextOrPreviousPage)
                    count += 2;

                return new Size(count * TouchUtilities.GetTouchElementSize().Width, TouchUtilities.GetTouchElementSize().Height);
            }

            // Sizes come from the system scroll bar width, so the buttons follow system metrics.
            int needleWidth = SystemInformation.VerticalScrollBarWidth;

            switch (this.orientation)
            {
                case Orientation.Vertical:
                    // Vertical orientation stacks the buttons in one square cell of scroll bar
                    // width.
                    return new Size(needleWidth, needleWidth);

                default:
                {
                    int count = 0;

                    if ((this.spinButtonType & SpinButtonTypes.FirstOrLast) == SpinButtonTypes.FirstOrLast)
                        count += 2;

                    if ((this.spinButtonType & SpinButtonTypes.NextOrPreviousItem) == SpinButtonTypes.NextOrPreviousItem)
                        count += 2;

                    if ((this.spinButtonType & SpinButtonTypes.NextOrPreviousPage) == SpinButtonTypes.NextOrPreviousPage)
                        count += 2;

                    // Horizontal orientation places the buttons side by side. For example, with
                    // NextOrPreviousItem alone and a 17-pixel scroll bar width, the size is 34 ×
                    // 17. With no flags set, the width is 0.
                    return new Size(count * SystemInformation.VerticalScrollBarWidth, needleWidth);
                }
            }
        }

		#region ResolveAppearance

		protected internal virtual void ResolveAppearance(UIElementButtonState state, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.ComponentRole componentRole)
		{
			// A button is pressed only while the mouse is both down and over it. A mouse held down
			// elsewhere counts as neither pressed nor hot-tracked.
			bool isPressed = (state & UIElementButtonState.MouseDown) == UIElementButtonState.MouseDown;
			bool isHotTracked = (state & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver;

			Infragistics.Win.AppStyling.ResolutionOrderInfo resolutionInfo = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo(componentRole);

			// State-specific role appearances are resolved before Normal, so Pressed and
			// HotTracked values are merged ahead of the normal ones.
			if (resolutionInfo.UseStyleBefore || resolutionInfo.UseStyleAfter)
			{
				if (null != role)
				{
					if (isPressed && isHotTracked)
						role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Pressed);

					if (isHotTracked)
						role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.HotTracked);
				}
			}
	
			if (resolutionInfo.UseStyleBefore)
			{
				if (null != role)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Normal);
			}

			// Whether the button's own Appearance is merged before or after the Normal role
			// depends on the component role's resolution order.
			if (this.HasAppearance && resolutionInfo.UseControlInfo)
			{
				AppearanceBase app = this.Appearance;
		
				app.MergeData(ref appearance, ref requestedPropFlags);
			}

			if (resolutionInfo.UseStyleAfter)
			{
				if (null != role)
					role.ResolveAppearance(ref appearance, ref requestedPropFlags, Infragistics.Win.AppStyling.RoleState.Normal);
			}
		}

		#endregion // ResolveAppearance

        #endregion Overrides

		#region Accessibility

        #region SpinEditorButtonAccessibleObject

        /// <summary>
        /// Accessibility instance for the SpinEditorButton.
        /// </summary>
        protected internal class SpinEditorButtonAccessibleObject : EditorButtonBaseAccessibleObject
        {
            /// <summary>
            /// Accessible children are created lazily, one per spin item, and cached so the same
            /// wrapper is returned on every call for a given slot.
            /// </summary>
            private SpinButtonItemAccessibleObject[] buttons;
            /// <summary>
            /// Six slots are always reported, one for each SpinButtonItem, whether or not the
            /// current SpinButtonType shows that item. Hidden ones are flagged Invisible by the
            /// child's State instead.
            /// </summary>
            private const int ButtonCount = 6;
            
            /// <summary>
            /// Creates a new instance of the SpinEditorButtonAccessibleObject object.
            /// </summary>
            public SpinEditorButtonAccessibleObject(EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent, SpinEditorButton button)
                : base(parent, button)
            {
            }

            /// <summary>
            /// Retrieves the specified child, or a null reference (Nothing in Visual Basic).
            /// </summary>
            /// <param name="index"> The zero-based index of the accessible child.</param>
            /// <returns> The specified child.</returns>
            public override AccessibleObject GetChild(int index) 
            {
                // An index of 6 passes this check, but GetButton returns null for it because the
                // array length is ButtonCount.
                if (index < 0 || index > ButtonCount)
                    return null;

                return GetButton(index);
            }

            /// <summary>
            /// Gets the number of children belonging to an accessible object.
            /// </summary>
            /// <returns>The number of children belonging to an accessible object.</returns>
            public override int GetChildCount() 
            {
                // The six spin items come after whatever children the base object reports, so the
                // count is the base count plus 6.
                return base.GetChildCount() + ButtonCount;
            }
            
            /// <summary>
            /// Retrieves the accessibility object for the button at the specified index.
            /// </summary>
            /// <param name="index"> The zero-based index of the accessible child.</param>
            /// <returns>the AccessibilityObject for the button.</returns>
            private AccessibleObject GetButton(int index)
            {
                if (this.buttons == null)
                    this.buttons = new SpinButtonItemAccessibleObject[ButtonCount];
                
                if (index >= this.buttons.Length)
                    return null;

                // Slot order is First, PreviousPage, PreviousItem, NextItem, NextPage, Last. In
                // vertical orientation the public index is mirrored. For example, index 0 maps to
                // slot 5 (Last) and index 5 maps to slot 0 (First).
                bool isVertical = ((SpinEditorButton)this.Button).Orientation == Orientation.Vertical;

                // When vertical, the order of the buttons is reversed
                int buttonIndex = isVertical ? (ButtonCount - 1 - index) : index;
                
                if (this.buttons[buttonIndex] == null)
                {
                    SpinButtonItem itemID;

                    // The default label sits in the middle, so any slot other than 0, 1, 3, 4 or 5
                    // becomes PreviousItem. In practice that is only slot 2. Keep this mapping in
                    // step with IndexOf(SpinButtonItem).
                    switch (buttonIndex)
                    {
                        case 0:
                            itemID = SpinButtonItem.First;
                            break;
                        case 1:
                            itemID = SpinButtonItem.PreviousPage;
                            break;
                        default:
                            itemID = SpinButtonItem.PreviousItem;
                            break;
                        case 3: 
                            itemID = SpinButtonItem.NextItem;
                            break;
                        case 4: 
                            itemID = SpinButtonItem.NextPage;
                            break;
                        case 5: 
                            itemID = SpinButtonItem.Last;
                            break;
                    }

                    this.buttons[buttonIndex] = new SpinButtonItemAccessibleObject(this, itemID);
                }

                return this.buttons[buttonIndex].AccessibleObject;
            }

            /// <summary>
            /// Finds the drawn scroll button for an item by matching each child's direction and
            /// button type. It returns null when the button's UI element is not a
            /// SpinButtonUIElement or no child matches.
            /// </summary>
            internal UIElement GetSpinItemElement(SpinButtonItem item)
            {
                SpinButtonUIElement spinUIElement = this.UIElement as SpinButtonUIElement;

                if (spinUIElement == null)
                    return null;

                foreach (UIElement child in spinUIElement.ChildElements)
                {
                    SpinScrollButtonUIElement scrollButton = child as SpinScrollButtonUIElement;

                    if (scrollButton != null && item == SpinEditorButtonAccessibleObject.GetSpinButtonItem(scrollButton.Direction, scrollButton.SpinButtonType))
                        return child;
                }

                return null;
            }

            /// <summary>
            /// Left and Down count as the "backward" direction (First, PreviousPage, PreviousItem),
            /// and every other direction counts as forward. A button type that is neither
            /// FirstOrLast nor NextOrPreviousPage is treated as an item button. This includes
            /// combined flag values.
            /// </summary>
            private static SpinButtonItem GetSpinButtonItem(ScrollButton direction, SpinButtonTypes buttonType)
            {
                switch (buttonType)
                {
                    case SpinButtonTypes.FirstOrLast:
                        if (direction == ScrollButton.Left || direction == ScrollButton.Down)
                            return SpinButtonItem.First;

                        return SpinButtonItem.Last;

                    case SpinButtonTypes.NextOrPreviousPage:
                        if (direction == ScrollButton.Left || direction == ScrollButton.Down)
                            return SpinButtonItem.PreviousPage;

                        return SpinButtonItem.NextPage;

                    default:
                        if (direction == ScrollButton.Left || direction == ScrollButton.Down)
                            return SpinButtonItem.PreviousItem;

                        return SpinButtonItem.NextItem;
                }
            }

            /// <summary>
            /// Gives the public child index for an item. It applies the same vertical mirroring as
            /// GetButton, so navigation and child lookup agree. For example, NextItem is slot 3,
            /// which becomes index 2 when vertical.
            /// </summary>
            private static int IndexOf(SpinButtonItem item, bool isVertical)
            {
                int index = IndexOf(item);
                
                if (isVertical)
                    return ButtonCount - 1 - index;
                
                return index;
            }

            /// <summary>
            /// This is the inverse of the slot switch in GetButton. The default branch returns 2
            /// and asserts that the item really is PreviousItem.
            /// </summary>
            private static int IndexOf(SpinButtonItem item)
            {
                switch (item)
                {
                    case SpinButtonItem.First: return 0;
                    case SpinButtonItem.PreviousPage: return 1;
                    default:
                        Debug.Assert(item == SpinButtonItem.PreviousItem, "Unknown item '" + item + "'!");
                        return 2;
                    case SpinButtonItem.NextItem: return 3;
                    case SpinButtonItem.NextPage: return 4;
                    case SpinButtonItem.Last: return 5;
                }
            }



            /// <summary>
            /// Moves between sibling spin items. Arrow keys along the wrong axis give null: Left
            /// and Right in vertical orientation, and Up and Down in horizontal. Next and Previous
            /// work in either orientation.
            /// </summary>
            internal AccessibleObject PerformChildNavigation(SpinButtonItemAccessibleObject child, AccessibleNavigation direction)
            {
                bool vertical = false, horizontal = false, previous = false;

                switch (direction)
                {
                    case AccessibleNavigation.FirstChild:
                        // Spin item wrappers are leaves here, so these branches normally return
                        // null unless the wrapped object reports children.
                        int childCount = child.GetChildCount();
                        return childCount > 0 ? child.GetChild(0) : null;

                    case AccessibleNavigation.LastChild:
                        childCount = child.GetChildCount();
                        return childCount > 0 ? child.GetChild(childCount - 1) : null;

                    case AccessibleNavigation.Down:
                    case AccessibleNavigation.Right:
                        // Down and Right step to the next index, while Up and Left step to the
                        // previous one. The index has already been mirrored for vertical, so Down
                        // moves toward higher public indexes.
                        vertical = direction == AccessibleNavigation.Down;
                        horizontal = !vertical;
                        previous = false;
                        // Index = Index + 1
                        break;

                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Left:
                        vertical = direction == AccessibleNavigation.Up;
                        horizontal = !vertical;
                        previous = true;
                        // Index = Index - 1
                        break;

                    case AccessibleNavigation.Next:
                    case AccessibleNavigation.Previous:
                        vertical = horizontal = false;
                        previous = direction == AccessibleNavigation.Previous;
                        break;
                }

                SpinEditorButton button = this.Button as SpinEditorButton;

                if (button == null)
                    return null;

                bool isVertical = button.Orientation == Orientation.Vertical;

                // Rejects arrow navigation that does not follow the button's layout axis.
                if ((isVertical && horizontal) || (!isVertical && vertical))
                    return null;

                int index = SpinEditorButtonAccessibleObject.IndexOf(child.Id, isVertical);

                // Stops at both ends instead of wrapping. The upper bound uses GetChildCount,
                // which includes the base children as well as the six items.
                if (index < 0 || (previous && index == 0) || 
                    (!previous && index == (this.GetChildCount() - 1)))
                    return null;

                return previous ? this.GetChild(index - 1) : this.GetChild(index + 1);
            }
            
        }

        #endregion SpinEditorButtonAccessibleObject

        #region SpinButtonItemAccessibleObject

        /// <summary>
        /// Accessible wrapper for one of the six spin items. It gets its bounds, state and actions
        /// from the owning SpinEditorButtonAccessibleObject and from the button.
        /// </summary>
        internal class SpinButtonItemAccessibleObject : AccessibleObjectWrapper
        {
            private SpinEditorButtonAccessibleObject parent;
            private SpinButtonItem item;

            internal SpinButtonItemAccessibleObject(SpinEditorButtonAccessibleObject parent, SpinButtonItem item)
            {
                this.parent = parent;
                this.item = item;
            }

            protected override Control GetMarshallingControl()
            {
                return this.parent.MarshallingControl;
            }

            public override AccessibleRole Role
            {
                get { return AccessibleRole.PushButton; }
            }

            public override AccessibleObject Parent
            {
                get { return this.parent.AccessibleObject; }
            }

            public override Rectangle Bounds
            {
                get 
                {
                    // Bounds are reported in screen coordinates. They are empty when the item has
                    // no UI element or its control is gone or being disposed.
                    UIElement spinElement = this.parent.GetSpinItemElement(this.item);

                    if (spinElement != null)
                    {
                        Control control = spinElement.Control;

                        if (control != null && !control.IsDisposed && !control.Disposing)
                            return control.RectangleToScreen(spinElement.Rect);
                    }

                    return Rectangle.Empty;
                }
            }

            public override AccessibleStates State
            {
                get 
                {
                    // State is built in stages. First visibility, then pressed or hot-tracked,
                    // then availability. Unavailable returns at once, so later checks cannot add
                    // ReadOnly to it.
                    AccessibleStates result = AccessibleStates.None;

                    SpinEditorButton button = this.parent.Button as SpinEditorButton;

                    if (button == null)
                        return result | AccessibleStates.Unavailable;
                    else if (!button.Visible)
                        result |= AccessibleStates.Invisible;
                    else
                    {
                        bool visible = true;

                        switch (this.item)
                        {
                            case SpinButtonItem.First:
                            case SpinButtonItem.Last:
                                // An item counts as visible when its flag pair is set in
                                // SpinButtonType, even if other flags are set too.
                                visible = (button.SpinButtonType & SpinButtonTypes.FirstOrLast) != 0;
                                break;

                            case SpinButtonItem.PreviousItem:
                            case SpinButtonItem.NextItem:
                                visible = (button.SpinButtonType & SpinButtonTypes.NextOrPreviousItem) != 0;
                                break;

                            case SpinButtonItem.PreviousPage:
                            case SpinButtonItem.NextPage:
                                visible = (button.SpinButtonType & SpinButtonTypes.NextOrPreviousPage) != 0;
                                break;
                        }

                        if (!visible)
                            result |= AccessibleStates.Invisible;
                        else
                        {
                            UIElement buttonElement = this.parent.GetSpinItemElement(this.item);

                            // An item that has no element, or that was laid out with an empty
                            // rectangle, is also reported as Invisible.
                            if (buttonElement == null || buttonElement.Rect.IsEmpty)
                                result |= AccessibleStates.Invisible;
                            else if (buttonElement is ButtonUIElementBase)
                            {
                                ButtonUIElementBase button2 = buttonElement as ButtonUIElementBase;

                                // Pressed is checked before hot-tracked, so a button held under
                                // the mouse reports only Pressed.
                                if (button2.IsMouseDownAndOver)
                                    result |= AccessibleStates.Pressed;
                                else if (button2.IsMouseOver)
                                    result |= AccessibleStates.HotTracked;
                            }
                        }
                    }

                    // A disabled button makes every item unavailable, whatever its CanSpin
                    // setting.
                    if (!button.Enabled)
                        return result | AccessibleStates.Unavailable;

                    bool enabled = false;

                    // Each item is unavailable when its own CanSpin property is false. For
                    // example, CanSpinLast = false disables only the Last item.
                    switch (this.item)
                    {
                        case SpinButtonItem.First: 
                            enabled = button.CanSpinFirst;
                            break;
                        case SpinButtonItem.Last: 
                            enabled = button.CanSpinLast;
                            break;
                        case SpinButtonItem.NextItem: 
                            enabled = button.CanSpinNextItem;
                            break;
                        case SpinButtonItem.PreviousItem: 
                            enabled = button.CanSpinPreviousItem;
                            break;
                        case SpinButtonItem.NextPage: 
                            enabled = button.CanSpinNextPage;
                            break;
                        case SpinButtonItem.PreviousPage: 
                            enabled = button.CanSpinPreviousPage;
                            break;
                    }

                    if (!enabled)
                        return result | AccessibleStates.Unavailable;

                    // ReadOnly and Unavailable are inherited from the owning button's accessible
                    // object.
                    AccessibleStates parentState = this.parent.State;

                    if ((parentState & AccessibleStates.ReadOnly) != 0)
                        result |= AccessibleStates.ReadOnly;

                    if ((parentState & AccessibleStates.Unavailable) != 0)
                        result |= AccessibleStates.Unavailable;

                    return result;
                }
            }

            public override string Name
            {
                get 
                {
                    // An explicitly set name takes precedence. The localized action text is used
                    // only when no name has been set.
                    string name = base.Name;

                    if (name == null)
                    {
                        switch (item)
                        {
                            case SpinButtonItem.First:
                                return Infragistics.Shared.SR.GetString("AccessibleActionSpinFirst");
                            case SpinButtonItem.Last:
                                return Infragistics.Shared.SR.GetString("AccessibleActionSpinLast");
                            case SpinButtonItem.NextItem:
                                return Infragistics.Shared.SR.GetString("AccessibleActionSpinNextItem");
                            case SpinButtonItem.NextPage:
                                return Infragistics.Shared.SR.GetString("AccessibleActionSpinNextPage");
                            case SpinButtonItem.PreviousItem:
                                return Infragistics.Shared.SR.GetString("AccessibleActionSpinPreviousItem");
                            case SpinButtonItem.PreviousPage:
                                return Infragistics.Shared.SR.GetString("AccessibleActionSpinPreviousPage");
                        }
                    }

                    return name;
                }

                set
                {
                    base.Name = value;
                }
            }

            public override string DefaultAction
            {
                get
                {
                    switch (item)
                    {
                        case SpinButtonItem.First:
                            return Infragistics.Shared.SR.GetString("AccessibleActionSpinFirst");
                        case SpinButtonItem.Last:
                            return Infragistics.Shared.SR.GetString("AccessibleActionSpinLast");
                        case SpinButtonItem.NextItem:
                            return Infragistics.Shared.SR.GetString("AccessibleActionSpinNextItem");
                        case SpinButtonItem.NextPage:
                            return Infragistics.Shared.SR.GetString("AccessibleActionSpinNextPage");
                        case SpinButtonItem.PreviousItem:
                            return Infragistics.Shared.SR.GetString("AccessibleActionSpinPreviousItem");
                        case SpinButtonItem.PreviousPage:
                            return Infragistics.Shared.SR.GetString("AccessibleActionSpinPreviousPage");
                        default:
                            return string.Empty;
                    }
                }
            }

            public override void DoDefaultAction()
            {
                SpinEditorButton button = this.parent.Button as SpinEditorButton;

                // Routes the action through the button so that the click event receives the
                // editor's owner context.
                if (button != null)
                    button.DoDefaultAction(this.parent.AccessibleObject, this.item);
            }

            public override AccessibleObject Navigate(AccessibleNavigation direction)
            {
                return this.parent.PerformChildNavigation(this, direction);
            }

            protected override bool CanPerformDefaultAction
            {
                // Default action is offered only while the button is enabled.
                get { return this.parent.Button.Enabled && base.CanPerformDefaultAction; }
            }

            internal SpinButtonItem Id
            {
                get { return this.item; }
            }
        }

        #endregion SpinButtonItemAccessibleObject

        #region CreateAccessibilityInstance

        /// <summary>
        /// Returns a new System.Windows.Forms.AccessibleObject to represent the editor button for accessibility support.
        /// </summary>
        protected internal override AccessibleObject CreateAccessibilityInstance(EmbeddableEditorBase.EmbeddableEditorAccessibleObject parent)
        {
            // The wrapper returns its AccessibleObject, which is what Windows Forms hands to
            // accessibility clients.
            return (new SpinEditorButtonAccessibleObject(parent, this)).AccessibleObject;
        }

        #endregion CreateAccessibilityInstance

        #region CreateUIAutomationProvider

        /// <summary>
        /// Returns a new UI Automation provider that represents this <see cref="SpinEditorButton"/>.
        /// </summary>
        /// <param name="parent">The parent provider.</param>
        /// <param name="fragmentRoot">The fragment root provider.</param>
        /// <returns>A new provider for this button.</returns>
        public override EditorButtonBase.EditorButtonBaseUIAProviderStub CreateUIAutomationProvider(Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStub parent, Infragistics.Win.UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot)
        {
            // UI Automation uses a separate provider stub, apart from the AccessibleObject tree
            // above.
            return new EditorButtonBase.SpinEditorButtonUIAProviderStub(this, parent, fragmentRoot);
        }

        #endregion CreateUIAutomationProvider

        #region DoDefaultAction

        /// <summary>
        /// Performs the default action for the specified spin button item.
        /// </summary>
        /// <param name="buttonAccessibleObject">The accessible object of the button.</param>
        /// <param name="item">The spin button item whose action is performed.</param>
        protected virtual void DoDefaultAction(AccessibleObject buttonAccessibleObject, SpinButtonItem item)
        {
            // Raising the click requires the editor to enter edit mode first. If the wrapper, its
            // parent or the edit mode entry fails, no event is raised.
            EditorButtonBaseAccessibleObject axObj = 
                AccessibleObjectWrapper.FromAccessibleObject(buttonAccessibleObject) as EditorButtonBaseAccessibleObject;

            if (axObj == null)
                return;

            EmbeddableEditorBase.EmbeddableEditorAccessibleObject parentAxObj = axObj.InternalParent;

            if (parentAxObj == null)
                return;

            if (!parentAxObj.EnterEditMode())
                return;

            this.OnSpinButtonClick(new SpinButtonClickEventArgs(this, parentAxObj.Owner, parentAxObj.OwnerContext, item));
        }

        /// <summary>
        /// Same flow for UI Automation: the click is raised only after the editor has entered edit
        /// mode.
        /// </summary>
        internal virtual void DoDefaultAction(EmbeddableEditorBase.EmbeddableEditorUIAProviderStub parent, SpinButtonItem spinButtonItem)
        {
            if (parent == null)
                return;

            if (!parent.EnterEditMode())
                return;

            this.OnSpinButtonClick(new SpinButtonClickEventArgs(this, parent.EditorOwner, parent.EditorOwnerContext, spinButtonItem));
        }
        #endregion DoDefaultAction 		

		#endregion Accessibility	
		#region Infragistics Source Cleanup

		#region GetButtonStyleHelper

		/// <summary>
		/// The button style comes from the app style role when a component role exists. Otherwise
		/// it uses Default, which is then resolved against this button's ButtonStyle.
		/// </summary>
		internal UIElementButtonStyle GetButtonStyleHelper(UIElement editorButtonElem)
		{
			Infragistics.Win.AppStyling.ComponentRole componentRole = editorButtonElem.GetComponentRole();
			Infragistics.Win.AppStyling.UIRole role = editorButtonElem.UIRole;

			UIElementButtonStyle fromRole = null != componentRole
				? (UIElementButtonStyle)role.GetButtonStyle(componentRole)
				: UIElementButtonStyle.Default;

			return Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue
				(componentRole, fromRole, this.ButtonStyle, UIElementButtonStyle.Default);
		} 

		#endregion // GetButtonStyleHelper

		#endregion // Infragistics Source Cleanup

		#endregion Methods
	}
}
