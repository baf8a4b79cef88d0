#region Using directives

using System;

using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarSettings

	/// <summary>
	/// Represents settings that are specific to <see cref="ToolbarBase"/> objects.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ToolbarSettings : ToolbarSettingsBase, ISerializable
	{
		#region Member Variables

		private AppearanceHolder dockedAppearanceHolder;
		private AppearanceHolder floatingAppearanceHolder;

		private DefaultableBoolean	allowCustomize;
		private DefaultableBoolean	allowDockTop;
		private DefaultableBoolean	allowDockBottom;
		private DefaultableBoolean	allowDockLeft;
		private DefaultableBoolean	allowDockRight;
		private DefaultableBoolean	allowFloating;
		private DefaultableBoolean	allowHiding;
		private DefaultableBoolean	fillEntireRow;
		private UIElementBorderStyle borderStyleDocked;
        private GrabHandleStyle grabHandleStyle;
        private TextPlacement captionPlacement;
        private ToolOrientation toolOrientation;	
		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ToolbarSettings"/>.
		/// </summary>
		internal ToolbarSettings( object owner ) : base ( owner )
		{
		}

		#endregion // Constructor

		#region Deserialization Constructor
		
		/// <summary>
		/// Constructor necessary for Deserialization
		/// </summary>
		protected ToolbarSettings( SerializationInfo info, StreamingContext context ) : base ( info, context )
		{
			// Entries are matched by name, so any name not listed below is skipped. A property
			// with no entry keeps its field's default, which is why GetObjectData can leave out
			// every property still at its default.
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry sei = e.Current;
				switch( sei.Name )
				{
					// These names must match the strings written in GetObjectData. Renaming either
					// side silently drops that value on load.
					case "AllowCustomize":
						this.allowCustomize = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.allowCustomize );
						break;
						
					case "AllowDockTop":
						this.allowDockTop = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.allowDockTop );
						break;
						
					case "AllowDockBottom":
						this.allowDockBottom = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.allowDockBottom );
						break;
						
					case "AllowDockLeft":
						this.allowDockLeft = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.allowDockLeft );
						break;
						
					case "AllowDockRight":
						this.allowDockRight = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.allowDockRight );
						break;
						
					case "AllowFloating":
						this.allowFloating = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.allowFloating );
						break;
						
					case "AllowHiding":
						this.allowHiding = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.allowHiding );
						break;
						
					case "BorderStyleDocked":
						this.borderStyleDocked = (Infragistics.Win.UIElementBorderStyle)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.UIElementBorderStyle), this.borderStyleDocked );
						break;
						
					// The appearance holders are restored without a SubObjectPropChanged handler
					// or an appearance collection. Initialize attaches both once a ToolbarsManager
					// is reachable.
					case "DockedAppearance":
						this.dockedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( sei, typeof(AppearanceHolder), null );
						break;
						
					case "FillEntireRow":
						this.fillEntireRow = (Infragistics.Win.DefaultableBoolean)Utils.DeserializeProperty( sei, typeof(Infragistics.Win.DefaultableBoolean), this.fillEntireRow );
						break;
						
					case "FloatingAppearance":
						this.floatingAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( sei, typeof(AppearanceHolder), null );
						break;

					case "GrabHandleStyle":
						this.grabHandleStyle = (GrabHandleStyle)Utils.DeserializeProperty(sei, typeof(GrabHandleStyle), this.grabHandleStyle);
						break;

					case "CaptionPlacement":
						this.captionPlacement = (TextPlacement)Utils.DeserializeProperty(sei, typeof(TextPlacement), this.captionPlacement);
						break;

					case "ToolOrientation":
						this.toolOrientation = (ToolOrientation)Utils.DeserializeProperty(sei, typeof(ToolOrientation), this.toolOrientation);
						break;
				}
			}

			
		} 

		#endregion // Deserialization Constructor

		#region ISerializable.GetObjectData
		/// <summary>
		/// Method required for ISerializable
		/// </summary>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base data is written first, followed only by properties whose ShouldSerialize method
			// returns true. Settings left at Default add no entries.
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeAllowCustomize() )
			{
				Utils.SerializeProperty( info, "AllowCustomize", this.allowCustomize );
			}
			
			if ( this.ShouldSerializeAllowDockTop() )
			{
				Utils.SerializeProperty( info, "AllowDockTop", this.allowDockTop );
			}
			
			if ( this.ShouldSerializeAllowDockBottom() )
			{
				Utils.SerializeProperty( info, "AllowDockBottom", this.allowDockBottom );
			}
			
			if ( this.ShouldSerializeAllowDockLeft() )
			{
				Utils.SerializeProperty( info, "AllowDockLeft", this.allowDockLeft );
			}
			
			if ( this.ShouldSerializeAllowDockRight() )
			{
				Utils.SerializeProperty( info, "AllowDockRight", this.allowDockRight );
			}
			
			if ( this.ShouldSerializeAllowFloating() )
			{
				Utils.SerializeProperty( info, "AllowFloating", this.allowFloating );
			}
			
			if ( this.ShouldSerializeAllowHiding() )
			{
				Utils.SerializeProperty( info, "AllowHiding", this.allowHiding );
			}
			
			if ( this.ShouldSerializeBorderStyleDocked() )
			{
				Utils.SerializeProperty( info, "BorderStyleDocked", this.borderStyleDocked );
			}
			
			// This relies on ShouldSerializeDockedAppearance, which checks HasDockedAppearance
			// first, so a null holder is never written.
			if ( this.ShouldSerializeDockedAppearance() )
			{
				Utils.SerializeProperty( info, "DockedAppearance", this.dockedAppearanceHolder );
			}
			
			if ( this.ShouldSerializeFillEntireRow() )
			{
				Utils.SerializeProperty( info, "FillEntireRow", this.fillEntireRow );
			}
			
			if ( this.ShouldSerializeFloatingAppearance() )
			{
				Utils.SerializeProperty( info, "FloatingAppearance", this.floatingAppearanceHolder );
			}

            if (this.ShouldSerializeGrabHandleStyle())
            {
                Utils.SerializeProperty(info, "GrabHandleStyle", this.grabHandleStyle);
            }

            if (this.ShouldSerializeCaptionPlacement())
            {
                Utils.SerializeProperty(info, "CaptionPlacement", this.captionPlacement);
            }

            if (this.ShouldSerializeToolOrientation())
            {
                Utils.SerializeProperty(info, "ToolOrientation", this.toolOrientation);
            }
        } 
		#endregion

        #region Public Properties


		#region AllowCustomize

		/// <summary>
		/// When <see cref="ToolbarsManager.AllowCustomize"/> is False,
		/// <see cref="ToolbarBase.Customize"/> indicates how customize should behave on this particular toolbar.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_AllowCustomize")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowCustomize
		{
			// The value is returned as stored. Default is not resolved against any other level
			// here.
			get 
			{
				
				return this.allowCustomize;
			}
			set 
			{
				// Assigning the current value is a no-op. It runs no modification check and raises
				// no change notification.
				if ( value != this.allowCustomize )
				{
					// This check runs before the field is assigned, so a refused change leaves the
					// stored value untouched.
					this.VerifyCanBeModified( );

					

					this.allowCustomize = value;

					this.NotifyPropChange( PropertyIds.AllowCustomize );
				}
			}
		}


		/// <summary>
		/// Returns whether the AllowCustomize property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowCustomize()
		{
			// Only Default is treated as unset; an explicit True or False is always saved.
			return DefaultableBoolean.Default != this.allowCustomize; 
		}

		/// <summary>
		/// Restores the AllowCustomize setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]		
		public void ResetAllowCustomize( )
		{
			// This goes through the property setter, so a reset that changes the value is checked
			// and notified like any other assignment.
			this.AllowCustomize = DefaultableBoolean.Default;
		}

		#endregion // AllowCustomize

		#region AllowDockTop

		/// <summary>
		/// When <see cref="ToolbarBase.Dock"/> is True, <see cref="AllowDockTop"/> determines whether the toolbar could be docked at the top.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockTop")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowDockTop
		{
			get 
			{
				
				return this.allowDockTop;
			}
			set 
			{
				if ( value != this.allowDockTop )
				{
					this.VerifyCanBeModified( );

					

					this.allowDockTop = value;

					this.NotifyPropChange( PropertyIds.AllowDockTop );
				}
			}
		}


		/// <summary>
		/// Returns whether the AllowDockTop property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowDockTop()
		{
			return DefaultableBoolean.Default != this.allowDockTop; 
		}

		/// <summary>
		/// Restores the AllowDockTop setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetAllowDockTop( )
		{
			this.AllowDockTop = DefaultableBoolean.Default;
		}

		#endregion // AllowDockTop

		#region AllowDockBottom

		/// <summary>
		/// When <see cref="ToolbarBase.Dock"/> is True, <see cref="AllowDockBottom"/> determines whether the toolbar could be docked at the bottom.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockBottom")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowDockBottom
		{
			get 
			{
				
				return this.allowDockBottom;
			}
			set 
			{
				if ( value != this.allowDockBottom )
				{
					this.VerifyCanBeModified( );

					

					this.allowDockBottom = value;

					this.NotifyPropChange( PropertyIds.AllowDockBottom );
				}
			}
		}


		/// <summary>
		/// Returns whether the AllowDockBottom property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowDockBottom()
		{
			return DefaultableBoolean.Default != this.allowDockBottom; 
		}

		/// <summary>
		/// Restores the AllowDockBottom setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetAllowDockBottom( )
		{
			this.AllowDockBottom = DefaultableBoolean.Default;
		}

		#endregion // AllowDockBottom

		#region AllowDockLeft

		/// <summary>
		/// When <see cref="ToolbarBase.Dock"/> is True, <see cref="AllowDockLeft"/> determines whether the toolbar could be docked at the left.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockLeft")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowDockLeft
		{
			get 
			{
				
				return this.allowDockLeft;
			}
			set 
			{
				if ( value != this.allowDockLeft )
				{
					this.VerifyCanBeModified( );

					

					this.allowDockLeft = value;

					this.NotifyPropChange( PropertyIds.AllowDockLeft );
				}
			}
		}


		/// <summary>
		/// Returns whether the AllowDockLeft property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowDockLeft()
		{
			return DefaultableBoolean.Default != this.allowDockLeft; 
		}

		/// <summary>
		/// Restores the AllowDockLeft setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetAllowDockLeft( )
		{
			this.AllowDockLeft = DefaultableBoolean.Default;
		}

		#endregion // AllowDockLeft

		#region AllowDockRight

		/// <summary>
		/// When <see cref="ToolbarBase.Dock"/> is True, <see cref="AllowDockRight"/> determines whether the toolbar could be docked at the right.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_AllowDockRight")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowDockRight
		{
			get 
			{
				
				return this.allowDockRight;
			}
			set 
			{
				if ( value != this.allowDockRight )
				{
					this.VerifyCanBeModified( );

					

					this.allowDockRight = value;

					this.NotifyPropChange( PropertyIds.AllowDockRight );
				}
			}
		}


		/// <summary>
		/// Returns whether the AllowDockRight property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowDockRight()
		{
			return DefaultableBoolean.Default != this.allowDockRight; 
		}

		/// <summary>
		/// Restores the AllowDockRight setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetAllowDockRight( )
		{
			this.AllowDockRight = DefaultableBoolean.Default;
		}
		
		#endregion // AllowDockRight

		#region AllowFloating
	
		/// <summary>
		/// Indicates whether the toolbar could be floated on the form.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_AllowFloating")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowFloating
		{
			get 
			{
				
				return this.allowFloating;
			}
			set 
			{
				if ( value != this.allowFloating )
				{
					this.VerifyCanBeModified( );

					

					this.allowFloating = value;

					this.NotifyPropChange( PropertyIds.AllowFloating );
				}
			}
		}


		/// <summary>
		/// Returns whether the AllowFloating property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowFloating()
		{
			return DefaultableBoolean.Default != this.allowFloating; 
		}

		/// <summary>
		/// Restores the AllowFloating setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetAllowFloating( )
		{
			this.AllowFloating = DefaultableBoolean.Default;
		}
		
		#endregion // AllowFloating

		#region AllowHiding

		/// <summary>
		/// Indicates whether or not the toolbar could be hidden using the user interface (e.g. context menu).
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_AllowHiding")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean AllowHiding
		{
			get 
			{
				
				return this.allowHiding;
			}
			set 
			{
				if ( value != this.allowHiding )
				{
					this.VerifyCanBeModified( );

					

					this.allowHiding = value;

					this.NotifyPropChange( PropertyIds.AllowHiding );
				}
			}
		}


		/// <summary>
		/// Returns whether the AllowHiding property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowHiding()
		{
			return DefaultableBoolean.Default != this.allowHiding; 
		}

		/// <summary>
		/// Restores the AllowHiding setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetAllowHiding( )
		{
			this.AllowHiding = DefaultableBoolean.Default;
		}
		
		#endregion // AllowHiding

		#region BorderStyleDocked

		/// <summary>
		/// Determines the border style of the toolbar when it is docked.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_BorderStyleDocked")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleDocked
		{
			get 
			{
				
				return this.borderStyleDocked;
			}
			set 
			{
				if ( value != this.borderStyleDocked )
				{
					// The modification check runs before the enum check, so a locked object
					// refuses the change even when the value is also out of range.
					this.VerifyCanBeModified( );

					// check whether the value passed is valid enuleration value
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_61") );

					// This point is reached only for a defined UIElementBorderStyle member, so a
					// cast integer such as (UIElementBorderStyle)999 is rejected above and never
					// stored.
					this.borderStyleDocked = value;

					this.NotifyPropChange( PropertyIds.BorderStyleDocked );
				}
			}
		}
		

		/// <summary>
		/// Returns whether the BorderStyleDocked property or any of its properties needs to be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBorderStyleDocked( )
		{
			return UIElementBorderStyle.Default != this.borderStyleDocked; 
		}

		/// <summary>
		/// Restores the BorderStyleDocked setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetBorderStyleDocked( )
		{
			this.BorderStyleDocked = UIElementBorderStyle.Default;
		}
		
		#endregion // BorderStyleDocked

		#region DockedAppearance

		/// <summary>
		/// Gets or sets the display properties used for displaying an element when it is docked. Unlike other properties <see cref="DockedAppearance"/> returns the actual underlying appearance object. This object can be shared by multiple toolbars if their settings are shared. The object's properties do not reflect values set in the ancestor objects if any of the properties were not set. Use the <see cref="UltraWinToolbars.ToolbarsManager.UseAppearanceMerged"/> method to do that. This object could be null in which case you should check the corresponding  HasXXXX flag to see whether any appearance has been set.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_DockedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DockedAppearance
		{
			get 
			{
				// Reading this property creates the holder if it does not exist. Code that only
				// needs to know whether an appearance is set should use HasDockedAppearance, which
				// never allocates.
				if ( null == this.dockedAppearanceHolder)
				{
					this.dockedAppearanceHolder = new AppearanceHolder();
					// The handler forwards changes inside the appearance to
					// OnSubObjectPropChanged, which re-raises them as DockedAppearance changes.
					this.dockedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}

				
				// The holder is re-bound to the current ToolbarsManager on every read, so a
				// settings object moved to another manager resolves appearances against the new
				// one.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.dockedAppearanceHolder, this.ToolbarsManager );
				

				return this.dockedAppearanceHolder.Appearance;
			}
			set
			{
				// The assignment proceeds when there is no holder or no appearance yet, even if
				// the value equals what Appearance returns. That way the first assignment is
				// always recorded and notified.
				if (null == this.dockedAppearanceHolder ||
					false == this.dockedAppearanceHolder.HasAppearance ||
					value != this.dockedAppearanceHolder.Appearance)
				{
					this.VerifyCanBeModified();

					if (null == this.dockedAppearanceHolder)
					{
						this.dockedAppearanceHolder = new AppearanceHolder();
						this.dockedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
					}

					
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.dockedAppearanceHolder, this.ToolbarsManager );
					

					this.dockedAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.DockedAppearance );
				}
			}
		}

		
		/// <summary>
		/// Returns true if the <see cref="DockedAppearance"/> object is not null.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
		  Browsable( false ) ]
		public bool HasDockedAppearance
		{
			get
			{
				// This is false both when the holder was never created and when it exists but
				// holds no appearance, such as after a getter read alone.
				return ( null != this.dockedAppearanceHolder ) && this.dockedAppearanceHolder.HasAppearance;
			}
		}		
		
		
		/// <summary>
		/// Returns whether the DockedAppearance property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDockedAppearance()
		{
			// HasDockedAppearance is evaluated first so the holder is never dereferenced while
			// null.
			return this.HasDockedAppearance && this.dockedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Restores the DockedAppearance setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetDockedAppearance()
		{
			// With no appearance set there is nothing to clear, and no notification is raised.
			if ( this.HasDockedAppearance )
			{
				// The holder object is kept and only its contents are cleared, so the subscribed
				// handler stays attached.
				this.dockedAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.DockedAppearance );
			}
		}
		
		#endregion // DockedAppearance

		#region FillEntireRow

		/// <summary>
		/// Toolbars with an undefined  width, such as those that contain <see cref="TextBoxTool"/>, can take up the remaining space in the toolbar row when <see cref="FillEntireRow"/> is True. This property defaults to False.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_FillEntireRow")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean FillEntireRow
		{
			get 
			{
				
				return this.fillEntireRow;
			}
			set 
			{
				if ( value != this.fillEntireRow )
				{
					this.VerifyCanBeModified( );

					

					this.fillEntireRow = value;

					this.NotifyPropChange( PropertyIds.FillEntireRow );
				}
			}
		}


		/// <summary>
		/// Returns whether the FillEntireRow property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeFillEntireRow()
		{
			return DefaultableBoolean.Default != this.fillEntireRow; 
		}

		/// <summary>
		/// Restores the FillEntireRow setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetFillEntireRow( )
		{
			this.FillEntireRow = DefaultableBoolean.Default;
		}

		#endregion // FillEntireRow

		#region FloatingAppearance

		/// <summary>
		/// Gets or sets the display properties used for displaying an element when it is floating. Unlike other properties <see cref="FloatingAppearance"/> returns the actual underlying appearance object. This object can be shared by multiple toolbars if their settings are shared. The object's properties do not reflect values set in the ancestor objects if any of the properties were not set. Use the <see cref="UltraWinToolbars.ToolbarsManager.UseAppearanceMerged"/> method to do that. This object could be null in which case you should check the corresponding  HasXXXX flag to see whether any appearance has been set.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_FloatingAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FloatingAppearance
		{
			get 
			{
				// This mirrors DockedAppearance. Reading the property allocates the holder;
				// HasFloatingAppearance does not.
				if ( null == this.floatingAppearanceHolder)
				{
					this.floatingAppearanceHolder = new AppearanceHolder();
					this.floatingAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}

				
				// The holder is re-bound to the current ToolbarsManager on every read.
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.floatingAppearanceHolder, this.ToolbarsManager );
				

				return this.floatingAppearanceHolder.Appearance;
			}
			set
			{
				// The first assignment always goes through, even when it matches the value
				// reported by Appearance.
				if (null == this.floatingAppearanceHolder ||
					false == this.floatingAppearanceHolder.HasAppearance ||
					value != this.floatingAppearanceHolder.Appearance)
				{
					this.VerifyCanBeModified();

					if (null == this.floatingAppearanceHolder)
					{
						this.floatingAppearanceHolder = new AppearanceHolder();
						this.floatingAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
					}

					
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.floatingAppearanceHolder, this.ToolbarsManager );
					

					this.floatingAppearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.FloatingAppearance );
				}
			}
		}

		
		/// <summary>
		/// Returns true if the <see cref="FloatingAppearance"/> object is not null.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
		  Browsable( false ) ]
		public bool HasFloatingAppearance
		{
			get
			{
				// This is false both for a missing holder and for one with no appearance assigned.
				return ( null != this.floatingAppearanceHolder ) && this.floatingAppearanceHolder.HasAppearance;
			}
		}		
		
		
		/// <summary>
		/// Returns whether the FloatingAppearance property or any of its properties needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeFloatingAppearance()
		{
			// The null check comes first so the holder is only dereferenced when it exists.
			return this.HasFloatingAppearance && this.floatingAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Restores the FloatingAppearance setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		
		public void ResetFloatingAppearance()
		{
			// Nothing is cleared and nothing is notified when no appearance was ever set.
			if ( this.HasFloatingAppearance )
			{
				this.floatingAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.FloatingAppearance );
			}
		}
		
		#endregion // FloatingAppearance


		#region GrabHandleStyle

		/// <summary>
		/// Gets or sets the style of the grab handle displayed on the toolbar.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_GrabHandleStyle")]
		[LocalizedCategory("LC_Appearance")]
		public GrabHandleStyle GrabHandleStyle
		{
			get 
			{
				return this.grabHandleStyle;
			}
			set 
			{
				// A no-op assignment skips validation and notification.
				if ( value != this.grabHandleStyle )
				{
					this.VerifyCanBeModified( );

					// check whether the value passed is valid enuleration value
					if ( !Enum.IsDefined( typeof( GrabHandleStyle ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_62") );

					this.grabHandleStyle = value;

					this.NotifyPropChange( PropertyIds.GrabHandleStyle );
				}
			}
		}

		/// <summary>
		/// Returns whether the GrabHandleStyle property or any of its properties needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeGrabHandleStyle( )
		{
			// GrabHandleStyle.Default is the only value that is not saved.
			return GrabHandleStyle.Default != this.grabHandleStyle; 
		}

		/// <summary>
		/// Restores the GrabHandleStyle setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGrabHandleStyle( )
		{
			this.GrabHandleStyle = GrabHandleStyle.Default;
		}

		#endregion // GrabHandleStyle


		#region CaptionPlacement

		/// <summary>
		/// Gets or sets the placement of the caption text of the toolbar.
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_CaptionPlacement")]
		[LocalizedCategory("LC_Appearance")]
		public TextPlacement CaptionPlacement
		{
			get 
			{
				return this.captionPlacement;
			}
			set 
			{
				// A no-op assignment skips validation and notification.
				if ( value != this.captionPlacement )
				{
					this.VerifyCanBeModified( );

					// check whether the value passed is valid enuleration value
					if ( !Enum.IsDefined( typeof( TextPlacement ), value ) )
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_63") );

					this.captionPlacement = value;

					this.NotifyPropChange( PropertyIds.CaptionPlacement );
				}
			}
		}

		/// <summary>
		/// Returns whether the CaptionPlacement property or any of its properties needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeCaptionPlacement( )
		{
			return TextPlacement.Default != this.captionPlacement; 
		}

		/// <summary>
		/// Restores the CaptionPlacement setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCaptionPlacement( )
		{
			this.CaptionPlacement = TextPlacement.Default;
		}

		#endregion // CaptionPlacement

		#region ToolOrientation

		/// <summary>
		/// gets/sets the orientation of the toolbar when it is docked
		/// </summary>
		[LocalizedDescription("LD_ToolbarSettings_P_ToolOrientation")]
		[LocalizedCategory("LC_Appearance")]
		public ToolOrientation ToolOrientation
		{
			get 
			{
				return this.toolOrientation;
			}
			set 
			{
				// A no-op assignment skips validation and notification.
				if ( value != this.toolOrientation )
				{
					this.VerifyCanBeModified( );

					// check whether the value passed is valid enumeration value
                    if ( !Enum.IsDefined(typeof(ToolOrientation), value))
						throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_63") );

					this.toolOrientation = value;

					this.NotifyPropChange( PropertyIds.ToolOrientation );
				}
			}
		}

		/// <summary>
		/// Returns whether the ToolOrientation property or any of its properties needs to be serialized.
		/// </summary>
		protected internal bool ShouldSerializeToolOrientation( )
		{
			// ToolOrientation.Default is the only value that is not saved.
			return ToolOrientation.Default != this.toolOrientation; 
		}

		/// <summary>
		/// Restores the ToolOrientation setting to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetToolOrientation( )
		{
            this.ToolOrientation = ToolOrientation.Default;
		}


		#endregion // ToolOrientation


		#endregion Public Properties

		#region Base Overrides

		#region Reset
		/// <summary>
		/// Resets all properties on the object.
		/// </summary>
		public override void Reset()
		{
			// The base properties are reset first, then each property here through its own Reset
			// method. Each one that actually changes raises its own notification.
			base.Reset ();

			this.ResetAllowCustomize ( );
			this.ResetAllowDockBottom ( );
			this.ResetAllowDockLeft ( );
			this.ResetAllowDockRight ( );
			this.ResetAllowDockTop ( );
			this.ResetAllowFloating ( );
			this.ResetAllowHiding ( );
			this.ResetBorderStyleDocked ( );
			// The holder is cleared only if it already has an appearance. Reset does not create a
			// holder.
			this.ResetDockedAppearance ( );
			this.ResetFillEntireRow ( );
			this.ResetFloatingAppearance ( );
            this.ResetGrabHandleStyle();
            this.ResetCaptionPlacement();
            this.ResetToolOrientation();
		}
		#endregion // Reset

		#region OnDispose
		/// <summary>
		/// Disposes of the object.
		/// </summary>
		protected override void OnDispose()
		{

			// The handler is detached before the reference is dropped, so a holder shared
			// elsewhere no longer calls back into this disposed object.
			if ( null != this.dockedAppearanceHolder )
			{
				this.dockedAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				this.dockedAppearanceHolder = null;
			}

			if ( null != this.floatingAppearanceHolder )
			{
				this.floatingAppearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				this.floatingAppearanceHolder = null;
			}

			// Base disposal runs last, after this class has released its own holders.
			base.OnDispose ();
		}
		#endregion // OnDispose
		
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called by the PropertiesBase object's SubObjectPropChanged event.
		/// </summary>
		/// <param name="propChange">PropChangeInfo object.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// The source is compared by reference with the holder's root appearance. A change
			// inside the docked appearance is reported under DockedAppearance, with the original
			// change info chained on.
			if ( this.HasDockedAppearance && 
				 (object)this.dockedAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.DockedAppearance, propChange );

				// The method returns here so the base class does not report the same change a
				// second time.
				return;
			}

			// The floating appearance is matched the same way. A source that matches neither
			// holder falls through to the base handling.
			if ( this.HasFloatingAppearance && 
				(object)this.floatingAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.FloatingAppearance, propChange );

				return;
			}
			

			base.OnSubObjectPropChanged( propChange );

		}
		#endregion // OnSubObjectPropChanged

		#region Initialize
		/// <summary>
		/// This runs after the owner is assigned. It binds holders restored by deserialization to
		/// the manager's Appearances collection and subscribes their change handler, which the
		/// deserialization constructor does not do.
		/// </summary>
		internal protected override void Initialize(object owner)
		{
			base.Initialize(owner);

			// Without a ToolbarsManager the holders stay unbound and unsubscribed until a later
			// Initialize call finds one.
			if ( null != this.ToolbarsManager )
			{
				if ( null != this.dockedAppearanceHolder )
				{
					this.dockedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.dockedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
				
				
				if ( null != this.floatingAppearanceHolder )
				{
					this.floatingAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.floatingAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
			}
		}
		#endregion // Initialize

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether any property on the object needs to be serialized.
		/// </summary>
		internal protected override bool ShouldSerialize()
		{
			// The checks short-circuit, so evaluation stops at the first property that needs
			// saving. The appearance checks never create a holder.
			return base.ShouldSerialize () ||
				
				
				this.ShouldSerializeAllowCustomize() ||
				this.ShouldSerializeAllowDockBottom() ||
				this.ShouldSerializeAllowDockLeft() ||
				this.ShouldSerializeAllowDockRight() ||
				this.ShouldSerializeAllowDockTop() ||
				this.ShouldSerializeAllowFloating() ||
				this.ShouldSerializeAllowHiding() ||
				this.ShouldSerializeBorderStyleDocked() ||
				this.ShouldSerializeDockedAppearance() ||
				this.ShouldSerializeFillEntireRow() ||
				this.ShouldSerializeFloatingAppearance() ||
                this.ShouldSerializeGrabHandleStyle() ||
                this.ShouldSerializeCaptionPlacement() ||
                this.ShouldSerializeToolOrientation();

		}
		#endregion // ShouldSerialize

		#endregion Base Overrides
	}

	#endregion // ToolbarSettings
}
