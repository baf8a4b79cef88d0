using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A <see cref="EditorButtonBase"/> which repeats its action while pressed.
	/// </summary>
	/// <remarks>
	/// <para class="body">AutoRepeat buttons perform their action when they are pressed just like normal buttons or a <see cref="ComplexEditorButton"/>, 
	/// but if the button is held down, they will repeat their action until it is released.  This is useful on <see cref="EmbeddableEditorBase"/>s in order 
	/// to let the end user effortlessly perform a smooth scrolling, or incrementing or decrementing over a larger range.</para>
	/// </remarks>
	/// <seealso cref="ComplexEditorButton"/>
	/// <seealso cref="StandardEditorButton"/>
	/// <seealso cref="AutoCompleteEditorButton"/>
	/// <seealso cref="ButtonsCollection"/>
	/// <seealso cref="EditorButtonsCollection"/>
	/// <seealso cref="EmbeddableTextBoxWithButtons.ButtonsLeft"/>
	/// <seealso cref="EmbeddableTextBoxWithButtons.ButtonsRight"/>
	public class AutoRepeatEditorButton : EditorButton
	{
		#region Constants
		/// <summary>
		/// Milliseconds. These constants also feed the DefaultValue attributes, so changing them
		/// changes what the designer serializes.
		/// </summary>
		private const int InitialDelayDefault = 250;
		private const int IntervalDefault = 100;
		#endregion Constants

		#region Data Members
		private bool accelerationEnabled;
		private int initialDelay = InitialDelayDefault;
		private int interval = IntervalDefault;
		/// <summary>
		/// The literals 5 and 1 must stay equal to the DefaultValue attributes on
		/// AccelerationThreshold and AcceleratedInterval.
		/// </summary>
		private int accelerationThreshold = 5;
		private int acceleratedInterval = 1;
		#endregion Data Members

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="AutoRepeatEditorButton"/> class.
		/// </summary>
		public AutoRepeatEditorButton( )
		{
		}

		/// <summary>
		/// Creates a new instance of the <see cref="AutoRepeatEditorButton"/> class.
		/// </summary>
		/// <param name="key">The unique key identifying this button.</param>
		public AutoRepeatEditorButton( string key ) : base( key )
		{
		}
		#endregion //Constructor

		#region InitialDelay

		/// <summary>
		/// Gets or sets the milliseconds to pause on the first click before scrolling
		/// when a repeat button begins scrolling.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_AutoRepeatEditorButton_P_InitialDelay")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[DefaultValue( AutoRepeatEditorButton.InitialDelayDefault )]
		public int InitialDelay
		{
			get
			{
				return this.initialDelay;
			}
			set
			{
				// The equality check runs before validation, so setting the current value never
				// throws and raises no change notification.
				if ( this.initialDelay == value )
					return;

				// Zero is allowed and means no pause before repeating starts.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "InitialDelay", Infragistics.Shared.SR.GetString( "LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_InitialDelay" ) );

				this.initialDelay = value;

				this.NotifyPropChange( EditorButtonPropertyId.InitialDelay );
			}
		}

		#endregion //InitialDelay

		#region Interval

		/// <summary>
		/// Gets or sets the milliseconds between each step when a repeat button is scrolling.
		/// </summary>
		/// <remarks>
		/// <p class="body">Specify a value of -1 to prevent the repeat button from scrolling.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_AutoRepeatEditorButton_P_Interval")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[DefaultValue( AutoRepeatEditorButton.IntervalDefault )]
		public int Interval
		{
			get
			{
				return this.interval;
			}
			set
			{
				if ( this.interval == value )
					return;

				// -1 is the one negative value accepted; it stops repeating. Zero is also
				// accepted.
				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "Interval", Infragistics.Shared.SR.GetString( "LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_Interval" ) );

				this.interval = value;

				this.NotifyPropChange( EditorButtonPropertyId.Interval );
			}
		}

		#endregion //Interval

		#region UIRoleName

		/// <summary>
		/// Returns the name of the UI element role that this editor button represents.
		/// </summary>
		protected internal override string UIRoleName
		{
			get{ return "AutoRepeatEditorButton"; }
		}

		#endregion //UIRoleName

		#region AccelerationEnabled

		/// <summary>
		/// Determines whether or not the auto-repeat button will accelerate. The default is False. When true, 
		/// after the auto-repeat threshold has been met, the button will repeat acting faster. See the AccelerationThreshold
		/// and AcceleratedInterval properties for additional information.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_AutoRepeatEditorButton_P_AccelerationEnabled")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool AccelerationEnabled
		{
			get
			{
				return this.accelerationEnabled;
			}
			set
			{				
				if( this.accelerationEnabled == value )
					return;

				this.accelerationEnabled = value;

				this.NotifyPropChange( EditorButtonPropertyId.AccelerationEnabled );				
			}
		}

		#endregion // AccelerationEnabled

		#region AccelerationThreshold

		/// <summary>
		/// Determines the number of times an event must be raised on the auto-repeat button before it
		/// accelerates, if acceleration is enabled. Default value is 5.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_AutoRepeatEditorButton_P_AccelerationThreshold")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[DefaultValue( 5 )]
		public int AccelerationThreshold
		{
			get
			{
				return this.accelerationThreshold;
			}
			set
			{
				if( this.accelerationThreshold == value )
					return;

				// Zero is accepted, which allows acceleration from the first repeat.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "AccelerationThreshold", Infragistics.Shared.SR.GetString( "LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_AccelerationThreshold" ) );

				this.accelerationThreshold = value;

				this.NotifyPropChange( EditorButtonPropertyId.AccelerationThreshold );				
			}
		}

		#endregion // AccelerationThreshold

		#region AcceleratedInterval

		/// <summary>
		/// Determines the rate at which the auto-repeat button performs its action once the AccelerationThreshold
		/// has been met. Must be an integer greater than 0 to indicate how many times faster to repeat action than the
		/// Interval setting. Defaults to 1.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_AutoRepeatEditorButton_P_AcceleratedInterval")]
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[DefaultValue( 1 )]
		public int AcceleratedInterval
		{
			get
			{
				return this.acceleratedInterval;
			}
			set
			{
				if( this.acceleratedInterval == value )
					return;

				// A multiplier below 1 would slow repeating or divide by zero, so 1 is the lowest
				// value and means no speed-up.
				if( value < 1 )
					throw new ArgumentOutOfRangeException( "AcceleratedInterval", Infragistics.Shared.SR.GetString( "LE_ArgumentOutOfRangeException_SpinButtonIntervalSettings_AcceleratedInterval" ) );

				this.acceleratedInterval = value;

				this.NotifyPropChange( EditorButtonPropertyId.AcceleratedInterval );				
			}
		}
		#endregion // AcceleratedInterval

		#region Clone

		/// <summary>
		/// Creates a copy of this instance. The new instance can be used to replace this instance.
		/// </summary>
		/// <returns>A new instance initialized with the properties of this instance.</returns>
		public override object Clone()
		{
			AutoRepeatEditorButton newButton = new AutoRepeatEditorButton();
			newButton.InitializeFrom( this );
		
			return newButton;
		}

		#endregion //Clone

		#region InitializeFrom

		/// <summary>
		/// Initializes the properties from an existing button. Should be overridden by subclasses to initialize all of the properties.
		/// </summary>
		/// <param name="button">The button being cloned.</param>
		protected internal override void InitializeFrom( EditorButtonBase button )
		{
			base.InitializeFrom ( button );

			// Setting the backing fields directly since all of the
			// values are already correct.
			//
			AutoRepeatEditorButton autoRepeatButton = button as AutoRepeatEditorButton;

			if ( null == autoRepeatButton )
				return;

			// The interval, initialDelay and acceleration fields are all copied.
			this.interval = autoRepeatButton.interval;
			this.initialDelay = autoRepeatButton.initialDelay;
			this.accelerationEnabled = autoRepeatButton.accelerationEnabled;
			this.accelerationThreshold = autoRepeatButton.accelerationThreshold;
			this.acceleratedInterval = autoRepeatButton.acceleratedInterval;
		}

		#endregion //InitializeFrom

		#region CreateInstanceDescriptor

		/// <summary>
		/// Returns an instance descriptor, if one can be created.
		/// </summary>
		/// <param name="context">Type descriptor context</param>
		/// <returns>An instance descriptor that can be used to generate code to construct the button</returns>
		protected override System.ComponentModel.Design.Serialization.InstanceDescriptor CreateInstanceDescriptor( System.ComponentModel.ITypeDescriptorContext context )
		{
			Type type = typeof( AutoRepeatEditorButton );

			// A key that is null or empty is serialized through the parameterless constructor;
			// otherwise the key is passed to the string constructor.
			if ( null != this.Key && 0 < this.Key.Length )
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor( type.GetConstructor( new System.Type [] { typeof( string ) } ),
					new object [ ] { this.Key }, false );
			else
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor( type.GetConstructor( new System.Type [] { } ),
					new object [ ] { }, false );
		}

		#endregion //CreateInstanceDescriptor

		#region CreateUIElement

		/// <summary>
		/// Creates and initializes a new UI element that represents the editor button.
		/// </summary>
		/// <param name="previousElement">Any previous UI element that should be reused</param>
		/// <param name="parentElement">The parent, or null if there is no parent</param>
		/// <returns>The UI element created or reused, initialized to display the state represented by the editor button, including its child items</returns>
		protected internal override UIElement CreateUIElement( UIElement previousElement, UIElement parentElement )
		{
			// The base element may be reused from previousElement, so the repeat settings are
			// reapplied on every call.
			UIElement retUIElement = base.CreateUIElement ( previousElement, parentElement );

			EditorButtonUIElement uiElement = retUIElement as EditorButtonUIElement;

			// Repeat settings only apply when the base returns an EditorButtonUIElement; any other
			// element is returned unchanged.
			if(uiElement != null)
			{
				uiElement.InitialAutoRepeatDelay = this.InitialDelay;
				uiElement.AutoRepeatDelay = this.Interval;
				uiElement.AutoScrollEnabled = true;
				uiElement.InitializeAccelerationSettings( this.AcceleratedInterval, this.AccelerationThreshold, this.AccelerationEnabled );
			}
					
			return retUIElement;
		}

		#endregion //CreateUIElement
	}
}
