using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// Represents the settings passed to the UltraMessageBox to configure it's behavior and appearance.
	/// </summary>
	public class UltraMessageBoxInfo : SubObjectBase
	{
		#region Private Vars

		private string caption = string.Empty;
		private MessageBoxButtons buttons;
		private MessageBoxDefaultButton defaultButton;
		private HelpInfo helpInfo;
		private MessageBoxIcon icon;
		private IWin32Window owner;
		private DefaultableBoolean showHelpButton;
		private string text = string.Empty;
		private string footer = string.Empty;
		private string footerFormatted = string.Empty;
		private HAlign buttonAlignment; // default is use messagebox default
		private DefaultableBoolean enableSounds;
		private string header = string.Empty;
		private string headerFormatted = string.Empty;
		private ParsedFormattedTextValue footerParsed;
		private ParsedFormattedTextValue headerParsed;
		private int maximumWidth;
		private int minimumWidth = 0;
		private string textFormatted = string.Empty;
		private MessageBoxStyle style;
		private ParsedFormattedTextValue textParsed;
		private DialogStartPosition startPosition;
		private Point startLocation = Point.Empty;

		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder headerAppearanceHolder;
		private AppearanceHolder contentAreaAppearanceHolder;
		private AppearanceHolder buttonAreaAppearanceHolder;
		private AppearanceHolder buttonAppearanceHolder;
		private AppearanceHolder footerAppearanceHolder;
		private AppearanceHolder buttonPressedAppearanceHolder;
		private AppearanceHolder buttonHotTrackAppearanceHolder;

		private System.Collections.Generic.Dictionary<MessageBoxIcon, Image> iconImageCache;

		private UltraMessageBoxManager manager;
		private MessageBoxControl messageBoxControl;
		private MessageBoxMetrics metrics;
		private DefaultableBoolean touchMetricsEnabled;

		#endregion // Private Vars

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMessageBoxInfo"/> class.
		/// </summary>
		public UltraMessageBoxInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMessageBoxInfo"/> class. This constructor is used by the overloaded ShowDialog methods on the UltraMessageBox
		/// component.
		/// </summary>
		/// <param name="style"></param>
		/// <param name="owner">The owner associated with show method of the UltraMessageBoxManager that was called.</param>
		/// <param name="text">The text to display inside the message box area.</param>
		/// <param name="caption">The text to display in the title bar of the dialog</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values that indicates which buttons to display.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values that indicates which icon to display.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values that indicates which button has the focus when the dialog is shown.</param>
		/// <param name="showHelpButton">A <see cref="DefaultableBoolean"/> value indicating whether or not the Help button should be shown.</param>
		public UltraMessageBoxInfo(MessageBoxStyle 	style, 
                                    IWin32Window 	owner, 
                                    string 			text, 
                                    string 			caption, 
                                    MessageBoxButtons 			buttons, 
                                    MessageBoxIcon 				icon, 
                                    MessageBoxDefaultButton 	defaultButton, 
                                    DefaultableBoolean 			showHelpButton)
		{
			this.style = style;
			this.owner = owner;
			this.text = text;
			this.caption = caption;
			this.buttons = buttons;
			this.icon = icon;
			this.defaultButton = defaultButton;
			this.showHelpButton = showHelpButton;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMessageBoxInfo"/> class. This constructor is
		/// called if you use the System.Windows.Form.MessageBox.Show method and some of the assemblies in your
		/// application have been promoted to the UltraMessageBox. It is also called if the UltraMessageBox is created
		/// with a <see cref="HelpInfo"/> object.
		/// </summary>
		/// <param name="style"></param>
		/// <param name="owner">The owner of the dialog.</param>
		/// <param name="text">The text to display in the dialog.</param>
		/// <param name="caption">The text to display in the title bar of the dialog.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values that indicates which buttons to display.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values that indicates which icon to display.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values that indicates which button has the focus when the dialog is shown.</param>
		/// <param name="showHelpButton">A <see cref="DefaultableBoolean"/> value indicating whether or not the Help button should be shown.</param>
		/// <param name="helpInfo">An object reference to an instance of the <see cref="HelpInfo"/> class.</param>
		public UltraMessageBoxInfo(MessageBoxStyle 	style, 
                                    IWin32Window 	owner, 
                                    string 			text, 
                                    string 			caption, 
                                    MessageBoxButtons 			buttons, 
                                    MessageBoxIcon 				icon,
                                    MessageBoxDefaultButton 	defaultButton, 
                                    DefaultableBoolean 			showHelpButton, 
                                    HelpInfo 					helpInfo)
            : this( style, owner, text, caption, buttons, icon, defaultButton, showHelpButton)
		{
			this.helpInfo = helpInfo;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraMessageBoxInfo"/> class. This constructor is
		/// called if you create an instance of the UltraMessageBoxInfo class through code.
		/// </summary>
		/// <param name="style"></param>
		/// <param name="owner">The owner of the dialog.</param>
		/// <param name="text">The text to display in the dialog.</param>
		/// <param name="textFormatted"></param>
		/// <param name="header"></param>
		/// <param name="headerFormatted"></param>
		/// <param name="footer"></param>
		/// <param name="footerFormatted"></param>
		/// <param name="caption">The text to display in the title bar of the dialog.</param>
		/// <param name="buttons">One of the <see cref="MessageBoxButtons"/> values that indicates which buttons to display.</param>
		/// <param name="icon">One of the <see cref="MessageBoxIcon"/> values that indicates which icon to display.</param>
		/// <param name="defaultButton">One of the <see cref="MessageBoxDefaultButton"/> values that indicates which button has the focus when the dialog is shown.</param>
		/// <param name="showHelpButton">A <see cref="DefaultableBoolean"/> value indicating whether or not the Help button should be shown.</param>
		/// <param name="helpInfo">An object reference to an instance of the <see cref="HelpInfo"/> class.</param>
		public UltraMessageBoxInfo(MessageBoxStyle 	style, 
                                    IWin32Window 	owner, 
                                    string 			text, 
                                    string 			textFormatted, 
                                    string 			header, 
                                    string			headerFormatted,
                                    string 			footer, 
                                    string 			footerFormatted,
                                    string 			caption, 
                                    MessageBoxButtons 			buttons, 
                                    MessageBoxIcon 				icon,
                                    MessageBoxDefaultButton 	defaultButton, 
                                    DefaultableBoolean 			showHelpButton, 
                                    HelpInfo 					helpInfo)
            : this( style, owner, text, caption, buttons, icon, defaultButton, showHelpButton, helpInfo)
		{
			this.textFormatted = textFormatted;

			this.header = header;
			this.headerFormatted = headerFormatted;
			this.footer = footer;
			this.footerFormatted = footerFormatted;
		} 
		#endregion // Constructors

		/// <summary>
		/// Releases all memory and unhooks all events.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				// Each holder is unhooked before it is reset, so the reset does not raise change
				// notifications back into this disposing object.
				this.appearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			if ( null != this.headerAppearanceHolder )
			{
				this.headerAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.headerAppearanceHolder.Reset();
				this.headerAppearanceHolder = null;
			}

			if ( null != this.contentAreaAppearanceHolder )
			{
				this.contentAreaAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.contentAreaAppearanceHolder.Reset();
				this.contentAreaAppearanceHolder = null;
			}

			if ( null != this.buttonAreaAppearanceHolder )
			{
				this.buttonAreaAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.buttonAreaAppearanceHolder.Reset();
				this.buttonAreaAppearanceHolder = null;
			}

			if ( null != this.buttonAppearanceHolder )
			{
				this.buttonAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.buttonAppearanceHolder.Reset();
				this.buttonAppearanceHolder = null;
			}

			if ( null != this.footerAppearanceHolder )
			{
				this.footerAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.footerAppearanceHolder.Reset();
				this.footerAppearanceHolder = null;
			}

			if ( null != this.buttonPressedAppearanceHolder )
			{
				this.buttonPressedAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.buttonPressedAppearanceHolder.Reset();
				this.buttonPressedAppearanceHolder = null;
			}

			if ( null != this.buttonHotTrackAppearanceHolder )
			{
				this.buttonHotTrackAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.buttonHotTrackAppearanceHolder.Reset();
				this.buttonHotTrackAppearanceHolder = null;
			}

			if ( null != this.metrics )
			{
				this.metrics.Dispose();
				this.metrics = null;
			}

			if ( null != this.iconImageCache )
			{
				// The loop walks every enum value instead of the dictionary itself, because
				// setting an entry while enumerating the dictionary would invalidate the
				// enumeration.
				foreach ( MessageBoxIcon icon in Enum.GetValues(typeof(MessageBoxIcon)) )
				{
					if ( this.iconImageCache.ContainsKey(icon ) && null != this.iconImageCache[icon] )
					{
						this.iconImageCache[icon].Dispose();
						this.iconImageCache[icon] = null;
					}
				}

				this.iconImageCache = null;
			}

			this.owner = null;
			this.manager = null;
			this.messageBoxControl = null;
		}

		#region Properties

		#region Public

		#region Appearance

		/// <summary>
		/// Returns or sets a the <see cref="Infragistics.Win.AppearanceBase"/> object which is used to determine the formatting for the entire message box.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>Note:</b>  Although most of the appearance properties are honored the messagebox does not honor
		/// the following properties:
		/// <ul>
		/// <li>AlphaLevel</li>
		/// <li>BackColor2</li>
		/// <li>BackGradientStyle</li>
		/// <li>BackHatchStyle</li>
		/// </ul>
		/// </para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase"/>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="UltraMessageBoxInfo.HasAppearance"/>
		/// <seealso cref="AppearancesCollection"/>
		/// <seealso cref="AppearanceData"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				// update the collection in case we were hooked into the one
				// on the control before
				this.appearanceHolder.Collection = this.appearances;
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The setter also runs when no appearance exists yet, even if the value equals the
				// current one, so an initial assignment still raises the notification.
				if ( this.appearanceHolder == null ||
					 ! ( this.appearanceHolder.HasAppearance ) ||
					 value != this.appearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}
					// update the collection in case we were hooked into the one
					// on the control before
					this.appearanceHolder.Collection = this.appearances;
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.Appearance );
				}
			}
		}
		/// <summary>
		/// Returns a boolean indicating if an Appearance object belongs to this instance.
		/// </summary>
		/// <remarks>
		/// <para class="body">Call this property to determine if accessing the Appearance property would result
		/// in the Appearance property already existing or if a Get of UltraMessageBoxInfo.Appearance would cause a new
		/// Appearance object to be created (later if you call UltraMessageBoxManager.Reset, the instance would be destroyed).</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase"/>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="UltraMessageBoxInfo.Appearance"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearance
		{
			get
			{
				return
					this.appearanceHolder != null	&&
					this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.Appearance );
			}
		}
		#endregion // Appearance

		#region Appearances

		/// <summary>
		/// Returns the collection of named appearances that have been defined.
		/// </summary>
		/// <remarks>
		/// <p class="body">The collection contains named appearances - that is, appearances
		/// which are identified by a name. The name may be used with the UltraMessageBox class
		/// to override appearance for assigned elements.</p>
		/// <para class="body">Appearance objects are automatically created when a reference is made by name when the Appearance object doesn't exist
		/// when the UltraMessageBoxManager is consumed to display a message box.</para> 
		/// <para class="body">You can
		/// also create a "named" Appearance by explicitly adding one to the collection, in which case you need
		/// to specify the name to use to add the new Appearance.</para> 
		/// <para class="body"><b>Note:</b> The appearances in this collection are not applied to a message box 
		/// unless they are assigned directly or indirectly to another appearance that is.</para>
		/// <para class="body">For example, if you set the HeaderAppearance property to an AppearanceData instance, the properties of
		/// that instance will be used when displaying the message box header. The HeaderAppearance in turn, however, could use delegate
		/// to another appearance in this collection as its source (ParentAppearanceName property).</para>
		/// </remarks>
		/// <seealso cref="AppearancesCollection"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="AppearancesCollection.AsStringArray"/>
		/// <seealso cref="UltraMessageBoxInfo.Appearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ButtonAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ButtonAreaAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ButtonHotTrackAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ButtonPressedAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ContentAreaAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.FooterAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.HeaderAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( this.appearances == null )
				{
					this.appearances = new AppearancesCollection( null );
					this.appearances.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.appearances;
			}
		}	
	
		/// <summary>
		/// Returns true if the Appearances collection needs to be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearances()
		{
			return null != this.appearances && this.appearances.Count > 0;
		}
	
		/// <summary>
		/// Resets the Appearances to their default values.
		/// </summary>
		public virtual void ResetAppearances()
		{
			if ( null != this.appearances )
			{
				this.appearances.Clear();
				
				this.NotifyPropChange( MessageBoxPropertyIds.Appearances );
			}
		}
		#endregion // Appearances

		/// <summary>
		/// Returns or sets a value that indicates how the custom buttons will be aligned within the bottom bar whose positioning depends
		/// on the style of the message box. If positioned on the left or right, the horizontal alignment setting is honored, otherwise
		/// the vertical alignment setting. This property defaults to an empty value indicating that the value defined on the UltraMessageBoxManager
		/// will be used. 
		/// </summary>
		public HAlign ButtonAlignment
		{
			get
			{
				return this.buttonAlignment;
			}
			set
			{
				if (this.buttonAlignment != value)
				{
					this.buttonAlignment = value;
					this.NotifyPropChange(MessageBoxPropertyIds.ButtonAlignment);
				}
			}
		}

		#region ButtonAppearance

		/// <summary>
		/// Returns or sets the appearance for the buttons used by a message box.
		/// </summary>
		/// <seealso cref="UltraMessageBoxInfo.HasButtonAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ResetButtonAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( null == this.buttonAppearanceHolder )
				{
					this.buttonAppearanceHolder = new AppearanceHolder();
					this.buttonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// update the collection in case we were hooked into the one
				// on the control before
				this.buttonAppearanceHolder.Collection = this.appearances;
				return this.buttonAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.buttonAppearanceHolder ||
					 ! ( this.buttonAppearanceHolder.HasAppearance ) ||
					 value != this.buttonAppearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( null == this.buttonAppearanceHolder )
					{
						this.buttonAppearanceHolder = new AppearanceHolder();
						this.buttonAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// update the collection in case we were hooked into the one
					// on the control before
					this.buttonAppearanceHolder.Collection = this.appearances;
					this.buttonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating if a ButtonAppearance object exists for the message box.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonAppearance
		{
			get
			{
				return null != this.buttonAppearanceHolder &&
					this.buttonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ButtonAppearance to its' default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonAppearance );
			}
		}
		#endregion // ButtonAppearance

		#region ButtonPressedAppearance

		/// <summary>
		/// Returns or sets the appearance of the button when it is in a mouse down state but has the mouse located over it..
		/// </summary>
		/// <seealso cref="UltraMessageBoxInfo.HasButtonPressedAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ResetButtonPressedAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonPressedAppearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( null == this.buttonPressedAppearanceHolder )
				{
					this.buttonPressedAppearanceHolder = new AppearanceHolder();
					this.buttonPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// update the collection in case we were hooked into the one
				// on the control before
				this.buttonPressedAppearanceHolder.Collection = this.appearances;
				return this.buttonPressedAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.buttonPressedAppearanceHolder ||
					 ! ( this.buttonPressedAppearanceHolder.HasAppearance ) ||
					 value != this.buttonPressedAppearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( null == this.buttonPressedAppearanceHolder )
					{
						this.buttonPressedAppearanceHolder = new AppearanceHolder();
						this.buttonPressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// update the collection in case we were hooked into the one
					// on the control before
					this.buttonPressedAppearanceHolder.Collection = this.appearances;
					this.buttonPressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonPressedAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating if a ButtonPressedAppearance object exists for the message box.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonPressedAppearance
		{
			get
			{
				return null != this.buttonPressedAppearanceHolder &&
					this.buttonPressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeButtonPressedAppearance()
		{
			return this.HasButtonPressedAppearance && this.buttonPressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ButtonPressedAppearance to its' default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonPressedAppearance()
		{
			if ( this.HasButtonPressedAppearance )
			{
				this.buttonPressedAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonPressedAppearance );
			}
		}
		#endregion // ButtonPressedAppearance

		#region ButtonHotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance of the button when it is in a mouse over state.
		/// </summary>
		/// <seealso cref="UltraMessageBoxInfo.HasButtonHotTrackAppearance"/>
		/// <seealso cref="UltraMessageBoxInfo.ResetButtonHotTrackAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonHotTrackAppearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( null == this.buttonHotTrackAppearanceHolder )
				{
					this.buttonHotTrackAppearanceHolder = new AppearanceHolder();
					this.buttonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// update the collection in case we were hooked into the one
				// on the control before
				this.buttonHotTrackAppearanceHolder.Collection = this.appearances;
				return this.buttonHotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.buttonHotTrackAppearanceHolder ||
					 ! ( this.buttonHotTrackAppearanceHolder.HasAppearance ) ||
					 value != this.buttonHotTrackAppearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( null == this.buttonHotTrackAppearanceHolder )
					{
						this.buttonHotTrackAppearanceHolder = new AppearanceHolder();
						this.buttonHotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// update the collection in case we were hooked into the one
					// on the control before
					this.buttonHotTrackAppearanceHolder.Collection = this.appearances;
					this.buttonHotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonHotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating if a ButtonHotTrackAppearance object exists for the message box.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonHotTrackAppearance
		{
			get
			{
				return null != this.buttonHotTrackAppearanceHolder &&
					this.buttonHotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeButtonHotTrackAppearance()
		{
			return this.HasButtonHotTrackAppearance && this.buttonHotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ButtonHotTrackAppearance to its' default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonHotTrackAppearance()
		{
			if ( this.HasButtonHotTrackAppearance )
			{
				this.buttonHotTrackAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonHotTrackAppearance );
			}
		}
		#endregion // ButtonHotTrackAppearance

		#region ButtonAreaAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object which is used to determine the formatting for the Button Area element of the message box.
		/// </summary>
		/// <remarks>
		/// <para class="body"><b>Note:</b> This element is honored in Standard style only.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase"/>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="UltraMessageBoxInfo.HasButtonAreaAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonAreaAppearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( null == this.buttonAreaAppearanceHolder )
				{
					this.buttonAreaAppearanceHolder = new AppearanceHolder();
					this.buttonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// update the collection in case we were hooked into the one
				// on the control before
				this.buttonAreaAppearanceHolder.Collection = this.appearances;
				return this.buttonAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.buttonAreaAppearanceHolder ||
					 ! ( this.buttonAreaAppearanceHolder.HasAppearance ) ||
					 value != this.buttonAreaAppearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( null == this.buttonAreaAppearanceHolder )
					{
						this.buttonAreaAppearanceHolder = new AppearanceHolder();
						this.buttonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// update the collection in case we were hooked into the one
					// on the control before
					this.buttonAreaAppearanceHolder.Collection = this.appearances;
					this.buttonAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ButtonAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicating if a ButtonAreaAppearance object exists for the message box.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasButtonAreaAppearance
		{
			get
			{
				return null != this.buttonAreaAppearanceHolder &&
					this.buttonAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeButtonAreaAppearance()
		{
			return this.HasButtonAreaAppearance && this.buttonAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ButtonAreaAppearance to its' default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonAreaAppearance()
		{
			if ( this.HasButtonAreaAppearance )
			{
				this.buttonAreaAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ButtonAreaAppearance );
			}
		}
		#endregion // ButtonAreaAppearance

		/// <summary>
		/// Gets/sets an object reference to an instance of the <see cref="MessageBoxButtons"/> enumeration
		/// that indicates which buttons to display.
		/// </summary>
		public MessageBoxButtons Buttons
		{
			get
			{
				return this.buttons;
			}
			set
			{
				if ( this.buttons != value )
				{
					this.buttons = value;

					// Buttons are rebuilt at once from the resolved help setting, which reads
					// HelpInfo and ShowHelpButton as they stand now; changing those later does not
					// rebuild them here.
					this.Metrics.CreateButtons(this.buttons, this.ShowHelpButtonResolved);

					this.NotifyPropChange( MessageBoxPropertyIds.Buttons );
				}
			}
		}

		/// <summary>
		/// Gets/sets the text to display in the title bar of the dialog.
		/// </summary>
		public string Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				if ( this.caption != value )
				{
					this.caption = value;
					this.NotifyPropChange( MessageBoxPropertyIds.Caption );
				}
			}
		}

		#region ContentAreaAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object which is used to determine the formatting for the Content Area element of the message box.
		/// </summary>
		/// <remarks>
		/// <para class="body"><b>Note:</b> This element is honored in Standard style only.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase"/>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="UltraMessageBoxInfo.HasContentAreaAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ContentAreaAppearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( this.contentAreaAppearanceHolder == null )
				{
					this.contentAreaAppearanceHolder = new AppearanceHolder();
					this.contentAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				// update the collection in case we were hooked into the one
				// on the control before
				this.contentAreaAppearanceHolder.Collection = this.appearances;
				return this.contentAreaAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.contentAreaAppearanceHolder == null ||
					 ! ( this.contentAreaAppearanceHolder.HasAppearance ) ||
					 value != this.contentAreaAppearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( this.contentAreaAppearanceHolder == null )
					{
						this.contentAreaAppearanceHolder = new AppearanceHolder();
						this.contentAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}
					// update the collection in case we were hooked into the one
					// on the control before
					this.contentAreaAppearanceHolder.Collection = this.appearances;
					this.contentAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ContentAreaAppearance );
				}
			}
		}
		/// <summary>
		/// Returns a boolean indicating if a ContentAreaAppearance object exists for the message box.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasContentAreaAppearance
		{
			get
			{
				return
					this.contentAreaAppearanceHolder != null	&&
					this.contentAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeContentAreaAppearance()
		{
			return this.HasContentAreaAppearance && this.contentAreaAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ContentAreaAppearance to it's default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetContentAreaAppearance()
		{
			if ( this.HasContentAreaAppearance )
			{
				this.contentAreaAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.ContentAreaAppearance );
			}
		}
		#endregion // ContentAreaAppearance

		/// <summary>
		/// Gets/sets one of the <see cref="MessageBoxDefaultButton"/> values that indicates which button has the focus when the dialog is shown.
		/// </summary>
		public MessageBoxDefaultButton DefaultButton
		{
			get
			{
				return this.defaultButton;
			}
			set
			{
				if ( this.defaultButton != value )
				{
					this.defaultButton = value;
					this.NotifyPropChange( MessageBoxPropertyIds.DefaultButton );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value that determines if certain sounds will play when the UltraMessageBox is shown. This value determines whether sounds will be played if the OS
		/// sounds are enabled. To ensure that the sound is not played even in the OS sound setting is enabled, set 
		/// this property to False. To ensure that the sound is enabled in all cases, set this property to True. The default value is Default
		/// indicating that the UltraMessageBoxManager's value of this proeprty will be used (which also defaults to Default). The default value of the
		/// DefaultableBoolean.True value is True.
		/// </summary>
		public DefaultableBoolean EnableSounds
		{
			get
			{
				return this.enableSounds;
			}
			set
			{
				if (this.enableSounds != value)
				{
					this.enableSounds = value;
					this.NotifyPropChange(MessageBoxPropertyIds.EnableSounds);
				}
			}
		}

		/// <summary>
		/// Gets/sets the footer. Note, providing a value will automatically enable the display of the footer area.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> if the footer does not contain any visible content, e.g. it contains empty string,
		/// the footer will not be displayed.</para>
		/// </remarks>
		public string Footer
		{
			get
			{
				return this.footer;
			}
			set
			{
				if (this.footer != value)
				{
					this.footer = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Footer);
				}
			}
		}

		#region FooterAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object which is used to determine the formatting for the footer area element of the message box.
		/// </summary>
		/// <remarks>
		/// <para class="body"><b>Note:</b> This element is honored in Standard style only.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase"/>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="UltraMessageBoxInfo.HasFooterAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase FooterAppearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( this.footerAppearanceHolder == null )
				{
					this.footerAppearanceHolder = new AppearanceHolder();
					this.footerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				// update the collection in case we were hooked into the one
				// on the control before
				this.footerAppearanceHolder.Collection = this.appearances;
				return this.footerAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.footerAppearanceHolder == null ||
					 ! ( this.footerAppearanceHolder.HasAppearance ) ||
					 value != this.footerAppearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( this.footerAppearanceHolder == null )
					{
						this.footerAppearanceHolder = new AppearanceHolder();
						this.footerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}
					// update the collection in case we were hooked into the one
					// on the control before
					this.footerAppearanceHolder.Collection = this.appearances;
					this.footerAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.FooterAppearance );
				}
			}
		}
		/// <summary>
		/// Returns a boolean indicating if a FooterAppearance object exists for the message box.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFooterAppearance
		{
			get
			{
				return
					this.footerAppearanceHolder != null	&&
					this.footerAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeFooterAppearance()
		{
			return this.HasFooterAppearance && this.footerAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the FooterAppearance to its' default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFooterAppearance()
		{
			if ( this.HasFooterAppearance )
			{
				this.footerAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.FooterAppearance );
			}
		}
		#endregion // FooterAppearance

		/// <summary>
		/// Gets/sets the formatted footer. Note, providing a value will automatically
		/// enable the display of the footer area.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> if the footer does not contain any visible content, e.g. it contains empty string,
		/// the footer will not be displayed.</para>
		/// </remarks>
		public string FooterFormatted
		{
			get
			{
				return this.footerFormatted;
			}
			set
			{
				if (this.footerFormatted != value)
				{
					this.footerFormatted = value;
					// Clearing the cached parse forces FooterParsed to reparse the new markup on
					// the next read.
					this.footerParsed = null;
					this.NotifyPropChange( MessageBoxPropertyIds.FooterFormatted );
				}
			}
		}

		/// <summary>
		/// Gets/sets the header. Note, providing a value will automatically enable the display of the header area.
		/// </summary>
		public string Header
		{
			get
			{
				return this.header;
			}
			set
			{
				if (this.header != value)
				{
					this.header = value;
					this.NotifyPropChange(MessageBoxPropertyIds.Header);
				}
			}
		}

		#region HeaderAppearance

		/// <summary>
		/// Returns or sets the <see cref="Infragistics.Win.AppearanceBase"/> object which is used to determine the formatting for the header area element of the message box.
		/// </summary>
		/// <remarks>
		/// <para class="body"><b>Note:</b> This element is honored in Standard style only.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearanceBase"/>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="UltraMessageBoxInfo.HasHeaderAppearance"/>
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				// if no appearance holder, create a new instance
				if ( this.headerAppearanceHolder == null )
				{
					this.headerAppearanceHolder = new AppearanceHolder();
					this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				// update the collection in case we were hooked into the one
				// on the control before
				this.headerAppearanceHolder.Collection = this.appearances;
				return this.headerAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.headerAppearanceHolder == null ||
					 ! ( this.headerAppearanceHolder.HasAppearance ) ||
					 value != this.headerAppearanceHolder.Appearance )
				{
					// if no holder, create one
					if ( this.headerAppearanceHolder == null )
					{
						this.headerAppearanceHolder = new AppearanceHolder();
						this.headerAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}
					// update the collection in case we were hooked into the one
					// on the control before
					this.headerAppearanceHolder.Collection = this.appearances;
					this.headerAppearanceHolder.Appearance = value;
					this.NotifyPropChange( MessageBoxPropertyIds.HeaderAppearance );
				}
			}
		}
		/// <summary>
		/// Returns a boolean indicating if a <see cref="HeaderAppearance"/> object exists for the message box.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHeaderAppearance
		{
			get
			{
				return
					this.headerAppearanceHolder != null	&&
					this.headerAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Used internally by the Infragistics.Win.UI.UltraWinUIDesigner
		/// to determine if the Appearance property needs to be persisted.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="HeaderAppearance"/> to its' default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderAppearance()
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearanceHolder.Reset();
				this.NotifyPropChange( MessageBoxPropertyIds.HeaderAppearance );
			}
		}
		#endregion // HeaderAppearance

		/// <summary>
		/// Gets/sets the formatted header. Note, providing a value will automatically enable the display of the header area.
		/// </summary>
		public string HeaderFormatted
		{
			get
			{
				return this.headerFormatted;
			}
			set
			{
				if (this.headerFormatted != value)
				{
					this.headerFormatted = value;
					// Drops the stale parse so HeaderParsed reparses the new markup.
					this.headerParsed = null;
					this.NotifyPropChange( MessageBoxPropertyIds.HeaderFormatted );
				}
			}
		}

		/// <summary>
		/// Gets/sets an object reference to an instance of the <see cref="HelpInfo"/> class, which is used
		/// when the Help button is clicked as an indication of which topic should be shown.
		/// </summary>
		public HelpInfo HelpInfo
		{
			get
			{
				return this.helpInfo;
			}
			set
			{
				if ( this.helpInfo != value )
				{
					this.helpInfo = value;
					this.NotifyPropChange( MessageBoxPropertyIds.HelpInfo );
				}
			}
		}

		/// <summary>
		/// Gets/sets one of the <see cref="MessageBoxIcon"/> values that indicates which icon to display.
		/// </summary>
		public MessageBoxIcon Icon
		{
			get
			{
				return this.icon;
			}
			set
			{
				if ( this.icon != value )
				{
					this.icon = value;
					this.NotifyPropChange( MessageBoxPropertyIds.Icon );
				}
			}
		}
	
		/// <summary>
		/// Returns/sets the maximum width of the dialog. A value of 0 indicates that no maximum is enforced.
		/// </summary>
		public int MaximumWidth
		{
			get
			{
				return this.maximumWidth;
			}
			set
			{
				if ( this.maximumWidth != value )
				{
					this.maximumWidth = value;
					this.NotifyPropChange( MessageBoxPropertyIds.MaximumWidth );
				}
			}
		}

		/// <summary>
		/// Returns/sets the minimum width of the dialog. A value of 0 indicates that no minimum is enforced.
		/// </summary>
		public int MinimumWidth
		{
			get 
			{
				return this.minimumWidth; 
			}
			set 
			{ 
				if (this.minimumWidth != value) 
				{ 
					this.minimumWidth = value; 
					this.NotifyPropChange(MessageBoxPropertyIds.MinimumWidth); 
				} 
			}
		}

		/// <summary>
		/// Gets/sets the owner of the dialog.
		/// </summary>
		public IWin32Window Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				if ( this.owner != value )
				{
					this.owner = value;
					this.NotifyPropChange( MessageBoxPropertyIds.Owner );
				}
			}
		}
		/// <summary>
		/// Gets/sets a Defaultable boolean value indicating whether or not the Help button should be displayed. This value defaults to the
		/// empty value which indicates that the presence of the <see cref="HelpInfo"/> instance will determine whether or not to display
		/// the Help button. You should set this value to true to ensure the help button is shown. You can set it to false to ensure it is not shown, even
		/// if there is a <see cref="HelpInfo"/> instance assigned.
		/// </summary>
		public DefaultableBoolean ShowHelpButton
		{
			get
			{
				return this.showHelpButton;
			}
			set
			{
				if ( this.showHelpButton != value )
				{
					this.showHelpButton = value;
					this.NotifyPropChange( MessageBoxPropertyIds.ShowHelpButton );
				}
			}
		}

		/// <summary>
		/// Returns/sets the style of the message box. This value determines the placement of elements in the UltraMessageBox. 
		/// The default value is MessageBoxStyle.Default often indicating the <see cref="MessageBoxStyle.Vista"/> mode will be used.
		/// </summary>
		public MessageBoxStyle Style
		{
			get { return this.style; }
			set 
			{ 
				if (this.style != value)
				{
					this.style = value; 
					this.NotifyPropChange(MessageBoxPropertyIds.Style); 
				}
			}
		}

		/// <summary>
		/// Gets/sets the text to display in the dialog.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				if ( this.text != value )
				{
					this.text = value;
					this.NotifyPropChange( MessageBoxPropertyIds.Text );
				}
			}
		}
	
		/// <summary>
		/// Gets/sets the formatted text to display in the dialog.
		/// </summary>
		/// <remarks>
		/// If this property is null/empty then the <see cref="Text"/> will be used. If this property includes
		/// xml style tags then the markup is used to format the text. 
		/// </remarks>
		public string TextFormatted
		{
			get
			{
				return this.textFormatted;
			}
			set
			{
				if ( this.textFormatted != value )
				{
					this.textFormatted = value;
					// Drops the stale parse so TextParsed reparses the new markup.
					this.textParsed = null;
					this.NotifyPropChange( MessageBoxPropertyIds.TextFormatted );
				}
			}
		}

		/// <summary>
		/// Indicates where the message box window is to be positioned when it first appears.
		/// </summary>
		/// <seealso cref="StartLocation"/>
		/// <seealso cref="UltraMessageBoxManager.StartPosition"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription( "LD_UltraMessageBox_P_StartPosition" )]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue( DialogStartPosition.Default )]
		public DialogStartPosition StartPosition
		{
			get
			{
				return this.startPosition;
			}
			set
			{
				if ( this.startPosition != value )
				{
					// Only defined enum values are stored; an undefined cast integer throws
					// instead of being kept.
					if ( !Enum.IsDefined( typeof( DialogStartPosition ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( DialogStartPosition ) );

					this.startPosition = value;
					this.NotifyPropChange( MessageBoxPropertyIds.StartPosition );
				}
			}
		}

		/// <summary>
		/// Used only if <see cref="StartPosition"/> is set to <strong>Default</strong>.
		/// Represents the start location in desktop coordinates of the message box.
		/// </summary>
		/// <seealso cref="StartPosition"/>
		/// <seealso cref="UltraMessageBoxManager.StartPosition"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription( "LD_UltraMessageBox_P_StartLocation" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Point StartLocation
		{
			get
			{
				return this.startLocation;
			}
			set
			{
				if ( this.startLocation != value )
				{
					this.startLocation = value;
					this.NotifyPropChange( MessageBoxPropertyIds.StartLocation );
				}
			}
		}
		#endregion // Public

		#region Internal

		internal HAlign ButtonAlignmentResolved
		{
			get
			{
				HAlign align = HAlign.Default;

				if ( this.buttonAlignment != HAlign.Default )
				{
					align = this.buttonAlignment;
				}
				else if ( this.HasManager && this.manager.ButtonAlignment != HAlign.Default ) // we have manager, but not instance value so get resolved value from manager
				{
                    align = this.manager.ButtonAlignment;
                }
				// Style role overrides everything
				//
				AppStyling.ComponentRole role = this.MessageBoxControl.ComponentRole;

				if ( role != null )
				{
					object propValue = role.GetProperty( "ButtonAlignment" );

					// The fallback when nothing resolves depends on the resolved style: Center for
					// Standard, Right otherwise.
					align = (HAlign)AppStyling.StyleUtilities.CalculateResolvedValue( role, propValue,
						align, HAlign.Default, this.StyleResolved == MessageBoxStyle.Standard ? HAlign.Center : HAlign.Right );
				}

				return align;
			}
		}

		internal DefaultableBoolean EnableSoundsResolved
		{
			get
			{
				if (this.enableSounds != DefaultableBoolean.Default)
					return this.enableSounds;

				if (this.HasManager && this.manager.EnableSounds != DefaultableBoolean.Default)
					return this.manager.EnableSounds;

				// When neither the instance nor the manager chooses, sounds are on.
				return DefaultableBoolean.True;
			}
		}

		internal ParsedFormattedTextValue FooterParsed
		{
			get
			{
				if (this.footerFormatted != null &&
					this.footerFormatted.Length > 0 &&
					this.footerParsed == null)
				{
					// Parse errors are ignored; a failed parse leaves the field null and it is
					// retried on the next read, and HasFooter then reports no formatted footer.
					Exception error;
					this.footerParsed = ParsedFormattedTextValue.ParseFormattedText(this.footerFormatted, out error);
				}

				return this.footerParsed;
			}
		}

		internal bool HasFooter
		{
			get
			{
				// The plain footer counts whenever it is non-empty, while the formatted one counts
				// only if it also parses.
				return (this.footer != null && this.footer.Length > 0) ||
					(this.footerFormatted != null && this.footerFormatted.Length > 0 && this.FooterParsed != null);
			}
		}
		
		internal bool HasHeader
		{
			get
			{
				return (this.header != null && this.header.Length > 0) ||
					(this.headerFormatted != null && this.headerFormatted.Length > 0 && this.HeaderParsed != null);
			}
		}

		internal bool HasManager
		{
			get
			{
				return null != this.manager;
			}
		}

		internal ParsedFormattedTextValue HeaderParsed
		{
			get
			{
				if (this.headerFormatted != null &&
					this.headerFormatted.Length > 0 &&
					this.headerParsed == null)
				{
					Exception error;
					this.headerParsed = ParsedFormattedTextValue.ParseFormattedText(this.headerFormatted, out error);
				}

				return this.headerParsed;
			}
		}

		internal System.Collections.Generic.Dictionary<MessageBoxIcon, Image> IconImageCache
		{
			get
			{
				if ( null == this.iconImageCache )
				{
					this.iconImageCache = new System.Collections.Generic.Dictionary<MessageBoxIcon, Image>();
				}

				return this.iconImageCache;
			}
		}

		internal UltraMessageBoxManager Manager
		{
			get
			{
				return this.manager;
			}
			set
			{
				if ( this.manager != value )
				{
					this.manager = value;
				}
			}
		}

		internal int MaximumWidthResolved
		{
			get
			{
				// Zero or negative values count as unset here, so they fall through to the manager
				// and finally to 0, meaning no limit.
				if (this.maximumWidth > 0)
					return this.maximumWidth;
				else if (this.HasManager && this.manager.MaximumWidth > 0)
					return this.manager.MaximumWidth;

				return 0;
			}
		}

		internal MessageBoxControl MessageBoxControl
		{
			get
			{
				return this.messageBoxControl;
			}
			set
			{
				this.messageBoxControl = value;
			}
		}

		internal MessageBoxMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new MessageBoxMetrics( this );

				return this.metrics;
			}
		}

		internal int MinimumWidthResolved
		{
			get
			{
				if ( this.minimumWidth > 0 )
					return this.minimumWidth;
				else if ( this.HasManager && this.manager.MinimumWidth > 0 )
					return this.manager.MinimumWidth;

				return 0;
			}
		}

		internal DefaultableBoolean ShowHelpButtonResolved
		{
			get
			{
				// Default, indicates use helpfile if supplied
				if (this.showHelpButton == DefaultableBoolean.Default)
					return null == this.helpInfo ? DefaultableBoolean.False : DefaultableBoolean.True;

				return this.showHelpButton;

			}
		}

		internal MessageBoxStyle StyleResolved
		{
			get
			{
				MessageBoxStyle style = this.style;

				// if our instance style is default, get the one from the manager
				if ( style == MessageBoxStyle.Default && this.HasManager )
					style = this.Manager.Style;

				// Style role overrides everything
				//
				AppStyling.ComponentRole role = this.MessageBoxControl.ComponentRole;

				if ( role != null )
				{
					object propValue = role.GetProperty( "Style" );

					style = (MessageBoxStyle)AppStyling.StyleUtilities.CalculateResolvedValue( role, propValue, style,
						MessageBoxStyle.Default, MessageBoxStyle.Vista
						);
				}

				// the standard style is only used when the OS is not vista
				if (MessageBoxStyle.Standard == style)
				{
					// Standard survives only when Utilities.IsVista is false; every other value,
					// including Default, ends up as Vista.
					return Utilities.IsVista ? MessageBoxStyle.Vista : MessageBoxStyle.Standard;
				}
				// default to vista
				return MessageBoxStyle.Vista;
			}
		}

		internal ParsedFormattedTextValue TextParsed
		{
			get
			{
				if (this.textFormatted != null &&
					this.textFormatted.Length > 0 &&
					this.textParsed == null)
				{
					Exception error;
					this.textParsed = ParsedFormattedTextValue.ParseFormattedText(this.textFormatted, out error);
				}

				return this.textParsed;
			}
		}
		
		internal bool TouchMetricsEnabledResolved
		{
			get
			{
				if (DefaultableBoolean.Default == this.touchMetricsEnabled)
				{
					bool value = this.HasManager ? this.Manager.TouchMetricsEnabled : false;
					// The first read caches the manager's value into this field, so later changes
					// to the manager's TouchMetricsEnabled are not seen by this instance.
					this.touchMetricsEnabled = value ? DefaultableBoolean.True : DefaultableBoolean.False;
				}

				return DefaultableBoolean.True == this.touchMetricsEnabled;    
			}
		}
		
		internal DialogStartPosition StartPositionResolved
		{
			get
			{
				// Resolution runs instance, then manager, then CenterOwnerScreen when both are
				// Default.
				if ( StartPosition != DialogStartPosition.Default )
					return this.StartPosition;
				else if ( manager != null && manager.StartPosition != DialogStartPosition.Default )
					return manager.StartPosition;

				return DialogStartPosition.CenterOwnerScreen;
			}
		}

		#endregion // Internal
		#endregion // Properties

		#region Methods

		#region Public

		#region ResolveAppearance
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )		
		{
			// split up the flags so we can keep track of the image flags for the defaults
			AppearancePropFlags imageFlags = requestedProps & AppearancePropFlags.AllImageProps;

			try
			{
				// Image flags are stripped before any layer merges and restored in the finally
				// block, so no layer here fills Image, ImageAlpha or similar props and the caller
				// always gets those bits back, even when a merge throws.
				requestedProps &= ~imageFlags;

				AppStyling.RoleState state = AppStyling.RoleState.Normal;
				AppStyling.ComponentRole role = this.MessageBoxControl.ComponentRole;
				AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo(role);
				// Role is dereferenced without a null check, so this method requires the control
				// to have a component role; the other Resolve methods carry the same precondition.
				AppStyling.UIRole msgBoxRole = role.GetRole("MessageBox");

				// First, call UIRole.ResolveUIRoleAppearance (before UltraMessageBox appearance affecting the BC state).
				if (order.UseStyleBefore && null != msgBoxRole)
					msgBoxRole.ResolveAppearance(ref appearance, ref requestedProps, state);

				// BC from the control resolves ahead/lowest priority.
				//
				if (order.UseControlInfo)
				{
					// Then the UltraMessageBox.Appearance
					// 
					if (this.HasAppearance)
						this.Appearance.MergeData(ref appearance, ref requestedProps);

					// Then the UltraMessageBoxManager.Appearance
					// 
					if (this.HasManager && this.Manager.HasAppearance)
						this.Manager.Appearance.MergeData(ref appearance, ref requestedProps);
				}

				// Call UIRole.ResolveUIRoleAppearance (after UltraMessageBox appearance affecting the BC state).
				if (order.UseStyleAfter && null != msgBoxRole)
					msgBoxRole.ResolveAppearance(ref appearance, ref requestedProps, state);

				// lastly, resolve the defaults
				//
				if (requestedProps != 0 && resolveDefaults)
				{
					this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.Base );
				}
			}
			finally
			{
				requestedProps |= imageFlags;
			}
		}

		public void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )		
		{
			this.ResolveButtonAppearance(ref appearance, ref requestedProps, resolveDefaults, 0);
		}

		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults, UIElementButtonState buttonState)
		{
			AppStyling.RoleState state = AppStyling.RoleState.Normal;
			AppStyling.ComponentRole compRole = this.MessageBoxControl.ComponentRole;
			AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo(compRole);

			bool isMouseDown = (buttonState & UIElementButtonState.MouseDown) != 0;
			bool isMouseOver = (buttonState & UIElementButtonState.MouseOver) != 0;

			// Pressed takes precedence over hot-tracked when both bits are set, though the merges
			// below still apply both pressed and hot-track appearances.
			if (isMouseDown)
				state = AppStyling.RoleState.Pressed;
			else if (isMouseOver)
				state = AppStyling.RoleState.HotTracked;

			AppStyling.UIRole btnRole = compRole.GetRole("MessageBoxButton");

			// First, call UIRole.ResolveUIRoleAppearance (before UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleBefore && null != btnRole)
				btnRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			// BC from the control resolves ahead/lowest priority.
			//
			if (order.UseControlInfo)
			{
				// Then the UltraMessageBox.Appearance
				// 
				if (isMouseDown)
				{
					if (this.HasButtonPressedAppearance)
						this.ButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);

					// Then the UltraMessageBoxManager.Appearance
					// 
					if (this.HasManager && this.Manager.HasButtonPressedAppearance)
						this.Manager.ButtonPressedAppearance.MergeData(ref appearance, ref requestedProps);
				}

				if (isMouseOver)
				{
					if (this.HasButtonHotTrackAppearance)
						this.ButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);

					// Then the UltraMessageBoxManager.Appearance
					// 
					if (this.HasManager && this.Manager.HasButtonHotTrackAppearance)
						this.Manager.ButtonHotTrackAppearance.MergeData(ref appearance, ref requestedProps);
				}

				// The plain button appearance merges after the state appearances, so
				// state-specific values win wherever both set a prop.
				if (this.HasButtonAppearance)
					this.ButtonAppearance.MergeData(ref appearance, ref requestedProps);

				// Then the UltraMessageBoxManager.ButtonAppearance
				// 
				if (this.HasManager && this.Manager.HasButtonAppearance)
					this.Manager.ButtonAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Call UIRole.ResolveUIRoleAppearance (after UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleAfter && null != btnRole)
				btnRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			// lastly, resolve the defaults
			//
			if ( requestedProps != 0 && resolveDefaults )
			{
				this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.Button );
			}
        }

		public void ResolveButtonAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )		
		{
			AppStyling.RoleState state = AppStyling.RoleState.Normal;
			AppStyling.ComponentRole role = this.MessageBoxControl.ComponentRole;
			AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo(role);
			AppStyling.UIRole btnArea = role.GetRole("MessageBoxButtonArea");

			// First, call UIRole.ResolveUIRoleAppearance (before UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleBefore && null != btnArea)
				btnArea.ResolveAppearance(ref appearance, ref requestedProps, state);

			// BC from the control resolves ahead/lowest priority.
			//
			if (order.UseControlInfo)
			{
				// Then the UltraMessageBox.Appearance
				// 
				if (this.HasButtonAreaAppearance)
					this.ButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);

				// Then the UltraMessageBoxManager.Appearance
				// 
				if (this.HasManager && this.Manager.HasButtonAreaAppearance)
					this.Manager.ButtonAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Call UIRole.ResolveUIRoleAppearance (after UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleAfter && null != btnArea)
				btnArea.ResolveAppearance(ref appearance, ref requestedProps, state);

			// After its own layers, each area falls back to the whole-box appearance chain with
			// defaults off, so an area only inherits what it left unset; the area's own defaults
			// run afterwards and therefore lose to any base setting.
			this.ResolveAppearance( ref appearance, ref requestedProps, false );

			// lastly, resolve the defaults
			//
			if ( requestedProps != 0 && resolveDefaults )
			{
				this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.ButtonArea );
			}
		}

		public void ResolveContentAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )		
		{
			AppStyling.RoleState state = AppStyling.RoleState.Normal;
			AppStyling.ComponentRole role = this.MessageBoxControl.ComponentRole;
			AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo(role);

			AppStyling.UIRole msgArea = role.GetRole("MessageBoxContentArea");

			// First, call UIRole.ResolveUIRoleAppearance (before UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleBefore && null != msgArea)
				msgArea.ResolveAppearance(ref appearance, ref requestedProps, state);

			// BC from the control resolves ahead/lowest priority.
			//
			if (order.UseControlInfo)
			{
				// Then the UltraMessageBox.Appearance
				// 
				if (this.HasContentAreaAppearance)
					this.ContentAreaAppearance.MergeData(ref appearance, ref requestedProps);

				// Then the UltraMessageBoxManager.Appearance
				// 
				if (this.HasManager && this.Manager.HasContentAreaAppearance)
					this.Manager.ContentAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Call UIRole.ResolveUIRoleAppearance (after UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleAfter && null != msgArea)
				msgArea.ResolveAppearance(ref appearance, ref requestedProps, state);

			// Passing false keeps the base defaults from filling props before the content area's
			// own defaults, such as the icon image and the Vista window colour, get their turn.
			this.ResolveAppearance( ref appearance, ref requestedProps, false );

			// lastly, resolve the defaults
			//
			if ( requestedProps != 0 && resolveDefaults )
			{
				this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.ContentArea );
			}
		}

		public void ResolveFooterAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )		
		{
			AppStyling.RoleState state = AppStyling.RoleState.Normal;
			AppStyling.ComponentRole role = this.MessageBoxControl.ComponentRole;
			AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo(role);
			AppStyling.UIRole footerRole = role.GetRole("MessageBoxFooter");

			// First, call UIRole.ResolveUIRoleAppearance (before UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleBefore && null != footerRole)
				footerRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			// BC from the control resolves ahead/lowest priority.
			//
			if (order.UseControlInfo)
			{
				// Then the UltraMessageBox.Appearance
				// 
				if (this.HasFooterAppearance)
					this.FooterAppearance.MergeData(ref appearance, ref requestedProps);

				// Then the UltraMessageBoxManager.Appearance
				// 
				if (this.HasManager && this.Manager.HasFooterAppearance)
					this.Manager.FooterAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Call UIRole.ResolveUIRoleAppearance (after UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleAfter && null != footerRole)
				footerRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			this.ResolveAppearance( ref appearance, ref requestedProps, false );

			// lastly, resolve the defaults
			//
			if ( requestedProps != 0 && resolveDefaults )
			{
				this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.FooterArea );
			}
		}

		public void ResolveHeaderAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool resolveDefaults )		
		{
			AppStyling.RoleState state = AppStyling.RoleState.Normal;
			AppStyling.ComponentRole role = this.MessageBoxControl.ComponentRole;
			AppStyling.ResolutionOrderInfo order = AppStyling.ComponentRole.GetResolutionOrderInfo(role);
			AppStyling.UIRole headerRole = role.GetRole("MessageBoxHeader");

			// First, call UIRole.ResolveUIRoleAppearance (before UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleBefore && null != headerRole)
				headerRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			// BC from the control resolves ahead/lowest priority.
			//
			if (order.UseControlInfo)
			{
				// Then the UltraMessageBox.Appearance
				// 
				if (this.HasHeaderAppearance)
					this.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

				// Then the UltraMessageBoxManager.Appearance
				// 
				if (this.HasManager && this.Manager.HasHeaderAppearance)
					this.Manager.HeaderAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Call UIRole.ResolveUIRoleAppearance (after UltraMessageBox appearance affecting the BC state).
			if (order.UseStyleAfter && null != headerRole)
				headerRole.ResolveAppearance(ref appearance, ref requestedProps, state);

			this.ResolveAppearance( ref appearance, ref requestedProps, false );

			// lastly, resolve the defaults
			//
			if ( requestedProps != 0 && resolveDefaults )
			{
				this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.HeaderArea );
			}
		}

		#endregion // ResolveAppearance

		#endregion // Public

		#region Private

		private void ApplyAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, MessageBoxElement appearanceType )
		{
			switch (appearanceType)
			{
				case MessageBoxElement.Base:
				{
					if ( (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// The base foreground, font and back colour fall back to themed system
						// values only when no earlier layer set them.
						appearance.ForeColor = XPThemes.Window.GetThemeSystemColor(SystemColor.WindowText);
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if ( (requestedProps & AppearancePropFlags.FontData) == AppearancePropFlags.FontData && ! appearance.HasFontData )
					{
						// we could cache this at some point
						//
						appearance.FontData.MergeFont( System.Drawing.SystemFonts.MessageBoxFont, false );
						requestedProps &= ~AppearancePropFlags.FontData;


					}

					// The BackColor depends on the style (to determine the border area color)
					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));
				}
					break;
				case MessageBoxElement.ButtonArea:
					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));
					// Area defaults are applied first and then the base defaults fill whatever is
					// still requested; reversing the order would let the base Control colour win
					// over the area colour.
					this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.Base );
					break;
				case MessageBoxElement.ContentArea:
					if ( (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image && ! appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
					{
						appearance.Image = this.GetIconImage(this.Icon);
						
						// The Image flag is cleared only when an icon exists, so
						// MessageBoxIcon.None leaves Image requested for later layers.
						if ( appearance.Image != null )
							requestedProps &= ~AppearancePropFlags.Image;
					}

					if (this.StyleResolved == MessageBoxStyle.Vista)
						SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Window));
					else
					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));

					this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.Base );
					break;
				case MessageBoxElement.FooterArea:
					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));
					this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.Base );
					break;
				case MessageBoxElement.HeaderArea:
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && (requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor )
					{
						appearance.ForeColor = Color.FromArgb(255, 83, 151, 195);

						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					// Bold and size are forced regardless of whether they were requested, so a
					// header always comes out bold and larger unless a layer above set them
					// explicitly.
					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ( ! appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) )
					{
						// Header text is scaled from the control font, for example a 9pt control
						// font gives 11.25pt; this reads MessageBoxControl, so it must be set
						// first.
						appearance.FontData.SizeInPoints = this.MessageBoxControl.Font.SizeInPoints * 1.25f;
						requestedProps &= ~AppearancePropFlags.FontSize;
					}

					if (this.StyleResolved == MessageBoxStyle.Vista)
						SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Window));
					else
					SetDefaultBackColor(ref appearance, ref requestedProps, XPThemes.Window.GetThemeSystemColor(SystemColor.Control));

					this.ApplyAppearanceDefaults( ref appearance, ref requestedProps, MessageBoxElement.Base );
					break;
			}
		}

		private Image GetIconImage(MessageBoxIcon key)
		{
			if (!this.IconImageCache.ContainsKey(key))
			{
				Image image;

				switch (key)
				{
					case MessageBoxIcon.Asterisk:
						image = System.Drawing.SystemIcons.Information.ToBitmap();
						break;
					case MessageBoxIcon.Hand:
						image = System.Drawing.SystemIcons.Error.ToBitmap();
						break;
					case MessageBoxIcon.Exclamation:
						image = System.Drawing.SystemIcons.Exclamation.ToBitmap();
						break;
					case MessageBoxIcon.Question:
						image = System.Drawing.SystemIcons.Question.ToBitmap();
						break;
					default:
						image = null;
						break;
				}

				// Null is cached too, so icons with no bitmap are not looked up again; cached
				// bitmaps are disposed in OnDispose.
				this.IconImageCache[key] = image;
			}

			return this.IconImageCache[key];
		}

		private void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
		}

		private void SetDefaultBackColor(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Color backColor)
		{
			if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}
		#endregion // Private

		#endregion // Methods
	}
}
