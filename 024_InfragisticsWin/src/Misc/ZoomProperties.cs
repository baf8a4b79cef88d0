using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Design;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Determines the behavior of the <see cref="UltraZoomPanel"/> component.
	/// </summary>
	/// <exclude />
	[System.ComponentModel.TypeConverter(typeof(Infragistics.Win.Design.ZoomPropertiesTypeConverter))]
	[System.Serializable()]
	public class ZoomProperties : SubObjectBase
	{
		#region Member Variables

		/// <summary>
		/// Default 1.0 with limits 1.0 and 10.0; ZoomFactor always stays between MinZoomFactor and
		/// MaxZoomFactor.
		/// </summary>
		private float zoomFactor = 1.0f;
		private float minZoomFactor = 1.0f;
		private float maxZoomFactor = 10.0f;
		private bool allowZoomingWithGestures = true;
		private bool allowPanningWithGestures = true;
		private bool allowZoomingWithMouseWheel = true;
		private bool allowPanningWithMouse = true;
		private ZoomPanelMessages interceptedMessages = ZoomPanelMessages.All;

		#endregion // Member Variables

		internal ZoomProperties(){}

		#region ZoomFactor

		/// <summary>
        /// Gets or sets the value that determines the zoomfactor of the <see cref="UltraZoomPanel"/>.
		/// </summary>
		/// <remarks>
        /// <p class="body">The default value is <b>1</b>.</p>
		/// </remarks>
		[LocalizedDescription("ZoomProperties_P_ZoomFactor")]
        [LocalizedCategory("LC_Behavior")]
		public float ZoomFactor 
		{
			get
			{
				return this.zoomFactor;
			}
			set
			{
                // zoom factor must be in the range from MinZoomFactor to MaxZoomFactor (both #'s inclusive)
                float validatedValue = this.ValidateZoomFactor(value);

                // Out-of-range values are clamped, not rejected; the event fires only when the
                // clamped value differs.
                if (this.zoomFactor != validatedValue)
				{
                    this.zoomFactor = validatedValue;

					// notify all listeners of the change
                    this.NotifyPropChange(ZoomPropertyIds.ZoomFactor);
				}
			}
		}

		/// <summary>
		/// Indicates if the <b><see cref="ZoomFactor"/></b> property should be persist.
		/// </summary>
		protected bool ShouldSerializeZoomFactor() 
		{
            return this.zoomFactor != 1f;
		}
	
		/// <summary>
        /// Resets the <see cref="ZoomFactor"/> to the default value. The value is 1.0.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetZoomFactor() 
		{
			this.ZoomFactor = 1f;
		}
		#endregion //ZoomFactor

		#region MinZoomFactor

		/// <summary>
        /// Determines the minimum value to which the <see cref="ZoomFactor"/> can be set.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value is 1.</p>
		/// <p class="note">This value can not be less than 1.</p>
		/// </remarks>
		[LocalizedDescription("ZoomProperties_P_MinZoomFactor")]
        [LocalizedCategory("LC_Behavior")]
		public float MinZoomFactor 
		{
			get
			{
				return this.minZoomFactor;
			}
			set
			{
				if (this.minZoomFactor != value) 
				{
                    // Both limits must be at least 1, since the panel can only show content at or
                    // above its own size.
                    if (value < 1.0f)
                        throw new System.ArgumentOutOfRangeException("MinZoomFactor", "ZoomProperties_E_ZoomFactorOutOfRange");

                    // Min may equal Max, which fixes ZoomFactor at one value.
                    if (value > this.maxZoomFactor)
                        throw new System.ArgumentException("ZoomProperties_E_MinZoomFactorAE", "MinZoomFactor");

					// value is stored - it's fine.
					this.minZoomFactor = value;

					// notify all listeners of the change
					this.NotifyPropChange(ZoomPropertyIds.MinZoomFactor);

					// The Min change notifies first, then ZoomFactor is clamped, which raises its
					// own notification.
					if (this.ZoomFactor < this.minZoomFactor)
						this.ZoomFactor = this.minZoomFactor;
				}
			}
		}

		/// <summary>
		/// Indicates if the <b><see cref="MinZoomFactor"/></b> property should be persist.
		/// </summary>
		protected bool ShouldSerializeMinZoomFactor() 
		{
            return this.minZoomFactor != 1f;
		}
	
		/// <summary>
        /// Resets the <see cref="MinZoomFactor"/> to the default value. The value is 1.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinZoomFactor() 
		{
			this.MinZoomFactor = 1f;
		}
		#endregion //MinZoomFactor

		#region MaxZoomFactor

		/// <summary>
        /// Determines the maximum value to which the <see cref="ZoomFactor"/> can be set.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value is 10.</p>
		/// <p class="note">This value can not be less than 1.</p>
		/// </remarks>
		[LocalizedDescription("ZoomProperties_P_MaxZoomFactor")]
        [LocalizedCategory("LC_Behavior")]
		public float MaxZoomFactor 
		{
			get
			{
				return this.maxZoomFactor;
			}
			set
			{
				if (this.maxZoomFactor != value) 
				{
                    if (value < 1.0f)
                        throw new System.ArgumentOutOfRangeException("MaxZoomFactor", "ZoomProperties_E_ZoomFactorOutOfRange");

                    // Raising Max first and then Min avoids this exception when both limits are
                    // moved up.
                    if (value < this.minZoomFactor)
                        throw new System.ArgumentException("ZoomProperties_E_MaxZoomFactorAE", "MaxZoomFactor");

					// value is stored - it's fine.
					this.maxZoomFactor = value;

					// notify all listeners of the change
					this.NotifyPropChange(ZoomPropertyIds.MaxZoomFactor);

					if (this.ZoomFactor > this.maxZoomFactor)
						this.ZoomFactor = this.maxZoomFactor;
				}
			}
		}

		/// <summary>
		/// Indicates if the <b><see cref="MaxZoomFactor"/></b> property should be persist.
		/// </summary>
		protected bool ShouldSerializeMaxZoomFactor() 
		{
            return this.maxZoomFactor != 10f;
		}
	
		/// <summary>
        /// Resets the <see cref="MaxZoomFactor"/> to the default value. The value is 10.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxZoomFactor() 
		{
			this.MaxZoomFactor = 10f;
		}
		#endregion //MaxZoomFactor

		#region AllowZoomingWithGestures

		/// <summary>
        /// Gets or sets a value indicating whether zooming via gestures is allowed.
		/// </summary>
        /// <remarks>
        /// <p class="note">
        /// <b>Note:</b> 3 finger down slide gesture can be performed when this option is set to false to zoom out and 3 finger up slide is used to zoom in. Esc or enter will accept the new zoom factor and the gestures will be disabled.
        /// </p>
        /// </remarks>
        /// <seealso cref="AllowPanningWithGestures"/>
        /// <seealso cref="Infragistics.Win.Touch.SupportedGestures"/>
        /// <seealso cref="Infragistics.Win.Touch.ISupportGestures"/>
        /// <seealso cref="Infragistics.Win.Touch.TouchPanningEnabled"/>
        /// <seealso cref="Infragistics.Win.Touch.TouchFeedbackEnabled"/>
        /// <seealso cref="Infragistics.Win.Touch.TouchFeedback"/>
        /// <seealso cref="Infragistics.Win.Touch.Gesture"/>
        /// <seealso cref="Infragistics.Win.Touch.GestureInfo"/>
        /// <seealso cref="Infragistics.Win.Touch.SupportedPanningActions"/>
        /// <seealso cref="Infragistics.Win.Touch.GestureEventArgs"/>
        [LocalizedDescription("ZoomProperties_P_AllowZoomingWithGestures")]
        [LocalizedCategory("LC_Behavior")]
		public bool AllowZoomingWithGestures
		{
			get
			{
				return this.allowZoomingWithGestures;
			}
			set
			{
				if (this.allowZoomingWithGestures != value)
				{
					this.allowZoomingWithGestures = value;

					this.NotifyPropChange(ZoomPropertyIds.AllowZoomingWithGestures);
				}
			}
		}
	
		/// <summary>
        /// Indicates if the <b><see cref="AllowZoomingWithGestures"/></b> property is not the default value.
		/// </summary>
		protected bool ShouldSerializeAllowZoomingWithGestures() 
		{
            return !this.allowZoomingWithGestures;
		}
	
		/// <summary>
        /// Resets the <see cref="AllowZoomingWithGestures"/> to the default value. The value is <b>true</b>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowZoomingWithGestures() 
		{
            this.AllowZoomingWithGestures = true;
		}
		#endregion //AllowZoomingWithGestures

		#region AllowPanningWithGestures

		/// <summary>
        /// Gets or sets a value indicating whether panning is allowed via gestures.
		/// </summary>
        /// <seealso cref="AllowZoomingWithGestures"/>
        /// <seealso cref="Infragistics.Win.Touch.SupportedGestures"/>
        /// <seealso cref="Infragistics.Win.Touch.ISupportGestures"/>
        /// <seealso cref="Infragistics.Win.Touch.TouchPanningEnabled"/>
        /// <seealso cref="Infragistics.Win.Touch.TouchFeedbackEnabled"/>
        /// <seealso cref="Infragistics.Win.Touch.TouchFeedback"/>
        /// <seealso cref="Infragistics.Win.Touch.Gesture"/>
        /// <seealso cref="Infragistics.Win.Touch.GestureInfo"/>
        /// <seealso cref="Infragistics.Win.Touch.SupportedPanningActions"/>
        /// <seealso cref="Infragistics.Win.Touch.GestureEventArgs"/>
        [LocalizedDescription("ZoomProperties_P_AllowPanningWithGestures")]
        [LocalizedCategory("LC_Behavior")]
		public bool AllowPanningWithGestures
		{
			get
			{
				return this.allowPanningWithGestures;
			}
			set
			{
				if (this.allowPanningWithGestures != value)
				{
					this.allowPanningWithGestures = value;

					this.NotifyPropChange(ZoomPropertyIds.AllowPanningWithGestures);
				}
			}
		}
	
		/// <summary>
        /// Indicates if the <b><see cref="AllowPanningWithGestures"/></b> property is not the default value.
		/// </summary>
		protected bool ShouldSerializeAllowPanningWithGestures() 
		{
            return !this.allowPanningWithGestures;
		}
	
		/// <summary>
        /// Resets the <see cref="AllowPanningWithGestures"/> to the default value. The value is <b>true</b>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowPanningWithGestures() 
		{
            this.AllowPanningWithGestures = true;
		}
		#endregion //AllowPanningWithGestures

		#region AllowZoomingWithMouseWheel

		/// <summary>
        /// Gets or sets a value indicating whether zooming with the mouse wheel is allowed.
		/// </summary>
		/// <remarks>
        /// <p class="note"><b>Note: </b>In order to zoom with the mouse wheel – both <b>Ctrl</b> and <b>AllowZoomingWithMouseWheel</b> must be <b>true</b>.</p>
		/// </remarks>
        [LocalizedDescription("ZoomProperties_P_AllowZoomingWithMouseWheel")]
        [LocalizedCategory("LC_Behavior")]
		public bool AllowZoomingWithMouseWheel
		{
			get
			{
				return this.allowZoomingWithMouseWheel;
			}
			set
			{
				if (this.allowZoomingWithMouseWheel != value)
				{
					this.allowZoomingWithMouseWheel = value;

					this.NotifyPropChange(ZoomPropertyIds.AllowZoomingWithMouseWheel);
				}
			}
		}
	
		/// <summary>
        /// Indicates if the <b><see cref="AllowZoomingWithMouseWheel"/></b> property is not the default value.
		/// </summary>
		protected bool ShouldSerializeAllowZoomingWithMouseWheel() 
		{
            return !this.allowZoomingWithMouseWheel;
		}
	
		/// <summary>
        /// Resets the <see cref="AllowZoomingWithMouseWheel"/> to the default value. The value is <b>true</b>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowZoomingWithMouseWheel() 
		{
            this.AllowZoomingWithMouseWheel = true;
		}
		#endregion // AllowZoomingWithMouseWheel

		#region AllowPanningWithMouse

		/// <summary>
        /// Gets or sets a value indicating whether panning is allowed via mouse.
		/// </summary>
		/// <remarks>
        /// <p class="note"><b>Note: </b>In order to pan with the mouse down/up – <b>Ctrl</b> and <b>AllowPanningWithMouse</b> must be <b>true</b>.</p>
		/// </remarks>
        [LocalizedDescription("ZoomProperties_P_AllowPanningWithMouse")]
        [LocalizedCategory("LC_Behavior")]
		public bool AllowPanningWithMouse
		{
			get
			{
				return this.allowPanningWithMouse;
			}
			set
			{
				if (this.allowPanningWithMouse != value)
				{
					this.allowPanningWithMouse = value;

					this.NotifyPropChange(ZoomPropertyIds.AllowPanningWithMouse);
				}
			}
		}
	
		/// <summary>
        /// Indicates if the <b><see cref="AllowPanningWithMouse"/></b> property is not the default value.
		/// </summary>
		protected bool ShouldSerializeAllowPanningWithMouse() 
		{
            return !this.allowPanningWithMouse;
		}
	
		/// <summary>
        /// Resets the <see cref="AllowPanningWithMouse"/> to the default value. The value is <b>true</b>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowPanningWithMouse() 
		{
            this.AllowPanningWithMouse = true;
		}
		#endregion // AllowPanningWithMouse

		#region InterceptedMessages

		/// <summary>
        /// Gets or sets a values indicating which are the Windows messaged that the <see cref="UltraZoomPanel"/> will process.
		/// </summary>
		[LocalizedDescription("ZoomProperties_P_InterceptedMessages")]
        [LocalizedCategory("LC_Behavior")]
		public ZoomPanelMessages InterceptedMessages
		{
			get
			{
				return this.interceptedMessages;
			}
			set
			{
				if (this.interceptedMessages != value)
				{
                    Utilities.VerifyIsValidEnum(typeof(ZoomPanelMessages), (int)value);

					this.interceptedMessages = value;

					this.NotifyPropChange(ZoomPropertyIds.InterceptedMessages);
				}
			}
		}
	
		/// <summary>
        /// Indicates if the <b><see cref="InterceptedMessages"/></b> property is not the default value.
		/// </summary>
		protected bool ShouldSerializeInterceptedMessages() 
		{
            return this.interceptedMessages != ZoomPanelMessages.All;
		}
	
		/// <summary>
        /// Resets the <see cref="InterceptedMessages"/> to the default value. The value is <b>All</b>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInterceptedMessages() 
		{
            this.InterceptedMessages = ZoomPanelMessages.All;
		}
		#endregion // InterceptedMessages

		#region Reset/ShouldSerialize Methods/

		/// <summary>
		/// Indicates if any of the properties is not the default value
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize() 
		{
			return this.ShouldSerializeZoomFactor() ||
                this.ShouldSerializeMinZoomFactor() ||
                this.ShouldSerializeMaxZoomFactor() ||
                this.ShouldSerializeAllowZoomingWithGestures() ||
                this.ShouldSerializeAllowPanningWithGestures() ||
                this.ShouldSerializeAllowZoomingWithMouseWheel() ||
                this.ShouldSerializeAllowPanningWithMouse() ||
                this.ShouldSerializeInterceptedMessages() ||
                this.ShouldSerializeTag()
                ;
		}

		/// <summary>
		/// Resets all of the properties to their default values.
		/// </summary>
		public void Reset() 
		{
			// The limits are reset before ZoomFactor, so the old limits cannot clamp its default.
            this.ResetMinZoomFactor();
            this.ResetMaxZoomFactor();
			this.ResetZoomFactor();
            
            this.ResetAllowZoomingWithGestures();
            this.ResetAllowPanningWithGestures();

            this.ResetAllowZoomingWithMouseWheel();
            this.ResetAllowPanningWithMouse();

            this.ResetInterceptedMessages();

            this.ResetTag();
		}

		#endregion // Reset/ShouldSerialize Methods/

        /// <summary>
        /// With equal limits both clamps return that value.
        /// </summary>
        private float ValidateZoomFactor(float value)
        {
            value = System.Math.Min(this.maxZoomFactor, value);
            value = System.Math.Max(this.minZoomFactor, value);

            return value;
        }

        internal bool MouseInteractionIsAllowed(bool mouseWheel)
        {
            bool enabled = mouseWheel ? this.AllowZoomingWithMouseWheel : this.AllowPanningWithMouse;
            // The Control key must be pressed when zooming with the mouse wheel or panning with the mouse.
            // 
            return enabled && Control.ModifierKeys == Keys.Control;
        }
	}
}
