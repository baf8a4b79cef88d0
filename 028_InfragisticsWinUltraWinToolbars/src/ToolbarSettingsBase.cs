#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{

    #region ToolbarSettingsBase class

	/// <summary>
	/// Base class for the UltraToolbar's and UltraToolbarsManager's ToolbarSettings class.
	/// </summary>
	///	<seealso cref="ToolbarsManagerSettings"/><seealso cref="ToolbarSettings"/>
    public abstract class ToolbarSettingsBase : SettingsBase
	{
		#region Member Vars

		/// <summary>
		/// -1 means "not set" for every value here. It is never serialized, and Reset restores it.
		/// </summary>
		private int paddingTop	=	-1;
		private int paddingBottom	=	-1;
		private int paddingLeft	=	-1;
		private int paddingRight	=	-1;
		private int toolSpacing	=	-1;

		#endregion Member Vars
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ToolbarSettingsBase object.
		/// </summary>
		/// <param name="owner">The owner of the settings object</param>
		internal ToolbarSettingsBase( object owner ) : base( owner ){ }			
		#endregion Constructors

        //SerializationInfo
        #region SerializationInfo

		/// <summary>
        /// Initializes a new instance of the ToolbarSettingsBase class 
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
        protected ToolbarSettingsBase( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// The entries are matched by name and unknown names are ignored, so data from other
			// layouts still loads.
			SerializationInfoEnumerator en = info.GetEnumerator( );

            while ( en.MoveNext( ) )
            {
                SerializationEntry entry = en.Current;

                switch ( entry.Name )
                {
                    case ("PaddingTop"):
                        this.paddingTop = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingTop);
                        break;
                    case ("PaddingBottom"):
                        this.paddingBottom = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingBottom);
                        break;
                    case ("PaddingLeft"):
                        this.paddingLeft = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingLeft);
                        break;
                    case ("PaddingRight"):
                        this.paddingRight = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingRight);
                        break;
                    case ("ToolSpacing"):
                        this.toolSpacing = (int)Utils.DeserializeProperty(entry, typeof(int), this.toolSpacing);
                        break;

				}
			}
		}

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only values that differ from -1 are written, and the deserializing constructor
			// leaves missing values at -1.
			base.GetObjectData( info, context );
            
			if ( this.ShouldSerializePaddingTop( ) )
				Utils.SerializeProperty( info, "PaddingTop", this.paddingTop );

            if (this.ShouldSerializePaddingBottom())
                Utils.SerializeProperty(info, "PaddingBottom", this.paddingBottom);

			if ( this.ShouldSerializePaddingLeft( ) )
				Utils.SerializeProperty( info, "PaddingLeft", this.paddingLeft );

            if (this.ShouldSerializePaddingRight())
                Utils.SerializeProperty( info, "PaddingRight", this.paddingRight );

            if (this.ShouldSerializeToolSpacing())
                Utils.SerializeProperty( info, "ToolSpacing", this.toolSpacing );
		}

        #endregion SerializationInfo

        #region PaddingTop

        /// <summary>
        /// Returns or sets the number of pixels to pad around the items in this toolbar when in the top dockarea
        /// </summary>
        [ LocalizedDescription("LD_ToolbarSettings_P_PaddingTop") ]
        [ LocalizedCategory("LC_Appearance") ]
        
        public int PaddingTop 
		{
			get { return this.paddingTop; }
            set
            {
                // Assigning the current value is a no-op and raises no notification, and it does
                // not call VerifyCanBeModified either.
                if (value != this.paddingTop)
                {
                    // Called before the field changes, so a refused modification leaves the old
                    // value in place.
                    this.VerifyCanBeModified();

                    this.paddingTop = value;

                    this.NotifyPropChange(PropertyIds.PaddingTop);
                }
            }
        }

        /// <summary>
		/// Used by designers to determine whether to persist the PaddingTop property.
		/// </summary>
		/// <returns>Value indicating whether to persist the PaddingTop property</returns>
		protected internal bool ShouldSerializePaddingTop( )
		{
			return this.paddingTop != -1;
		}

		/// <summary>
		/// Resets the PaddingTop property to its default value
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetPaddingTop( )
		{
			// This goes through the property setter, so a reset also notifies listeners and is
			// subject to VerifyCanBeModified.
			this.PaddingTop = -1;
		}
		#endregion //PaddingTop

		#region PaddingBottom

        /// <summary>
		/// Returns or sets the number of pixels to pad around the items in this toolbar when in the bottom dockarea.
		/// </summary>
        [ LocalizedDescription("LD_ToolbarSettings_P_PaddingBottom") ]
        [ LocalizedCategory("LC_Appearance") ]
        
        public int PaddingBottom 
		{
			get { return this.paddingBottom; }
			set
			{
                if (value != this.paddingBottom)
                {
                    this.VerifyCanBeModified();

                    this.paddingBottom = value;

                    this.NotifyPropChange(PropertyIds.PaddingBottom);
                }
            }
        }

        /// <summary>
		/// Used by designers to determine whether to persist the PaddingBottom property.
		/// </summary>
		/// <returns>Value indicating whether to persist the PaddingBottom property</returns>
		protected internal bool ShouldSerializePaddingBottom( )
		{
			return this.paddingBottom != -1;
		}

		/// <summary>
		/// Resets the PaddingBottom property to its default value
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetPaddingBottom( )
		{
			this.PaddingBottom = -1;
		}

		#endregion //PaddingBottom

		#region PaddingLeft

        /// <summary>
		/// Returns or sets the number of pixels to pad around the items in this toolbar when in the left dockarea
		/// </summary>
        [ LocalizedDescription("LD_ToolbarSettings_P_PaddingLeft") ]
        [ LocalizedCategory("LC_Appearance") ]
        
        public int PaddingLeft 
		{
			get { return this.paddingLeft; }
            set
            {
                if (value != this.paddingLeft)
                {
                    this.VerifyCanBeModified();

                    this.paddingLeft = value;

                    this.NotifyPropChange(PropertyIds.PaddingLeft);
                }
            }
        }

        /// <summary>
		/// Used by designers to determine whether to persist the PaddingLeft property.
		/// </summary>
		/// <returns>Value indicating whether to persist the PaddingLeft property</returns>
		protected internal bool ShouldSerializePaddingLeft( )
		{
			return this.paddingLeft != -1;
		}

		/// <summary>
		/// Resets the PaddingLeft property to its default value
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetPaddingLeft( )
		{
			this.PaddingLeft = -1;
		}
		#endregion //PaddingLeft

		#region PaddingRight

        /// <summary>
		/// Returns or sets the number of pixels to pad around the items in this toolbar when in the right dockarea
		/// </summary>
        [ LocalizedDescription("LD_ToolbarSettings_P_PaddingRight") ]
        [ LocalizedCategory("LC_Appearance") ]
        
        public int PaddingRight 
		{
			get { return this.paddingRight; }
            set
            {
                if (value != this.paddingRight)
                {
                    this.VerifyCanBeModified();

                    this.paddingRight = value;

                    this.NotifyPropChange(PropertyIds.PaddingRight);
                }
            }
        }

        /// <summary>
		/// Used by designers to determine whether to persist the PaddingRight property.
		/// </summary>
		/// <returns>Value indicating whether to persist the PaddingRight property</returns>
		protected internal bool ShouldSerializePaddingRight( )
		{
			return this.paddingRight != -1;
		}

		/// <summary>
		/// Resets the PaddingRight property to its default value
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetPaddingRight( )
		{
			this.PaddingRight = -1;
		}
		#endregion //PaddingRight

		#region ToolSpacing

        /// <summary>
		/// Returns or sets the number of pixels to pad around each tool/button in this toolbar
		/// </summary>
        [ LocalizedDescription("LD_ToolbarSettings_P_ToolSpacing") ]
        [ LocalizedCategory("LC_Appearance") ]
        
        public int ToolSpacing 
		{
			get { return this.toolSpacing; }
            set
            {
                if (value != this.toolSpacing)
                {
                    this.VerifyCanBeModified();

                    this.toolSpacing = value;

                    this.NotifyPropChange(PropertyIds.ToolSpacing);
                }
            }
        }

        /// <summary>
		/// Used by designers to determine whether to persist the ToolSpacing property.
		/// </summary>
		/// <returns>Value indicating whether to persist the ToolSpacing property</returns>
		protected internal bool ShouldSerializeToolSpacing( )
		{
			return this.toolSpacing != -1;
		}

		/// <summary>
		/// Resets the ToolSpacing property to its default value
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetToolSpacing( )
		{
			this.ToolSpacing = -1;
		}
		#endregion //ToolSpacing

		#region Reset

        /// <summary>
		/// Resets the property settings for this instance.
		/// </summary>
		public override void Reset( )
		{
			base.Reset( );

			this.ResetPaddingBottom( );
			this.ResetPaddingLeft( );
			this.ResetPaddingRight( );
			this.ResetPaddingTop( );
			this.ResetToolSpacing( );
		}
		#endregion //Reset

		#region ShouldSerialize
			
        /// <summary>
		/// Indicates if the property settings for this instance will be serialized.
		/// </summary>
		/// <returns>Whether any of the settings on this instance has been modified so that it signifies that it should be serialized.</returns>
		protected internal override bool ShouldSerialize( )
		{
			// Serialization is needed if the base settings or any one of these five values is set.
			return base.ShouldSerialize( ) ||
				this.ShouldSerializePaddingBottom( ) ||
				this.ShouldSerializePaddingLeft( ) ||
				this.ShouldSerializePaddingRight( ) ||
				this.ShouldSerializePaddingTop( ) ||
				this.ShouldSerializeToolSpacing( );
		}
		#endregion //ShouldSerialize

	}

    #endregion ToolbarSettingsBase
}
