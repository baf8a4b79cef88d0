using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;


namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewSettingsBase
	/// <summary>
	/// Base for any settings classes.
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class UltraListViewSettingsBase : Infragistics.Shared.SubObjectBase
    {
        #region Constants

        /// <summary>
        /// A size of (-1, -1) is the default for ImageSize and is never serialized.
        /// </summary>
        internal static readonly Size defaultImageSize = new Size(-1, -1);
        #endregion //Constants

        #region Private Members

        private UltraListView control = null;

			// Property Values
			private ImageList imageList;
			private Size imageSize = defaultImageSize;
			#endregion Private Members

        #region Constructor

        /// <summary>
		/// Constructor for UltraListViewSettingsBase.
		/// </summary>
			public UltraListViewSettingsBase()
			{
				
			}
        /// <summary>
		/// Constructor for UltraListViewSettingsBase.
		/// </summary>
			internal UltraListViewSettingsBase(UltraListView control)
			{
				this.control = control;
			}		
		#endregion Constructor

		#region Properties

            #region Public Properties

		#region Control
		/// <summary>
		/// Returns the associated UltraListView control.
		/// </summary>
			internal UltraListView Control
			{
				get
				{
					return control;
				}
			}
        #endregion Control


        #region ImageList

        /// <summary>
		/// Control's resolved ImageList.
		/// </summary>
        /// <seealso cref="P:Infragistics.Win.UltraWinListView.UltraListViewItem.Size"/>
		/// <seealso cref="P:Infragistics.Win.UltraWinListView.UltraListViewSettingsBase.ImageSize"/>
		[LocalizedDescription("UltraListViewSettingsBase_P_ImageList")]
        [LocalizedCategory("LC_Behavior")]
			[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
			public ImageList ImageList
			{
				get
				{
					return this.imageList;
				}
				set
				{
					// Only a real change raises the ImageList property notification.
					if (value != this.imageList)
					{
						this.imageList = value;
						this.NotifyPropChange( PropertyIds.ImageList );
					}
				}
			}


		/// <summary>
		/// Should serialize method for the ImageList property/
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageList()
        {
            return this.imageList != null;
        }

		/// <summary>
		/// Reset method for ImageList property/
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageList()
        {
            this.ImageList = null;
        }

		#endregion ImageList

            #region ImageSize

        /// <summary>
		/// Control's resolved ImageSize. This can also be set through the UltraListViewImageSize property of the control.
		/// </summary>
        /// <seealso cref="P:Infragistics.Win.UltraWinListView.UltraListViewItem.Size"/>
		/// <seealso cref="P:Infragistics.Win.UltraWinListView.UltraListViewSettingsBase.ImageList"/>
		[LocalizedDescription("UltraListViewSettingsBase_P_ImageSize")]
        [LocalizedCategory("LC_Behavior")]
        public Size ImageSize
		{
			get
			{
				return this.imageSize;
			}
			set
			{
				// Only a real change raises the ImageSize property notification.
				if (value != this.imageSize)
				{
					this.imageSize = value;
					this.NotifyPropChange(PropertyIds.ImageSize);
				}
			}
		}


		/// <summary>
		/// Should serialize method for the ImageSize
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeImageSize()
		{
            return this.imageSize != UltraListViewSettingsBase.defaultImageSize;
		}
		/// <summary>
		/// Reset method for the ImageSize
		/// </summary>
		/// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetImageSize()
		{
			this.ImageSize = UltraListViewSettingsBase.defaultImageSize;
		}

		#endregion ImageSize
			#endregion Public Properties

			#region Internal Methods
			/// <summary>
			/// Attaches the owning control after construction, for instances made without one or
			/// read back from a stream.
			/// </summary>
			internal void InitControl( UltraListView control)
			{
				this.control = control;
			}

			#endregion Internal Methods
		#endregion Properties

		#region Methods
            #region Public Methods
		/// <summary>
		/// Resets all properties on this object back to their default values
		/// </summary>
		public virtual void Reset()
		{
			this.ResetHelper();
		}

		/// <summary>
		/// Calls the base reset methods directly, so subclass overrides of Reset do not run from
		/// here.
		/// </summary>
		internal void ResetHelper()
			{
            this.ResetImageList();
				this.ResetImageSize();
			}

            #endregion Public Methods

			#region Overrides
		/// <summary>
		/// Indicates whether the property reset methods for the object are supported
		/// </summary>
		/// <returns></returns>
		public virtual bool ShouldSerialize()
		{
            // Reports whether either base property differs from its default; subclasses extend
            // this.
            return  this.ShouldSerializeImageList() ||
						  this.ShouldSerializeImageSize();
		}

		/// <summary>
		/// This method will be invoked when the sub object notifies the owner of a property change		
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only PropertyIds values are passed on to listeners; any other kind of id is dropped
			// before the base handler runs.
			PropertyIds propId = PropertyIds.Unused;
			if (propChange.PropId is PropertyIds)
				propId = (PropertyIds)propChange.PropId;

				if (  propId != PropertyIds.Unused )
				this.NotifyPropChange(propId, propChange );

			base.OnSubObjectPropChanged(propChange);
		}


            #region ISerializable

        /// <summary>
		/// Implements object specific serialization support. Primarily used for serializing and deserializing
		/// form resources.
		/// </summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter ) ]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				// Only ImageSize is written, and only when it differs from the default; ImageList
				// is not part of this stream.
				if (ShouldSerializeImageSize())
					Utils.SerializeProperty(info, "ImageSize", this.ImageSize);
            }

		/// <summary>
		/// Serializing constructor
		/// </summary>
		protected UltraListViewSettingsBase(SerializationInfo info, StreamingContext context) : this()
			{
				// Properties are reset first so any entry missing from the stream ends up at its
				// default.
				this.Reset(); 

				SerializationInfoEnumerator e = info.GetEnumerator();

				while (e.MoveNext())
				{
					SerializationEntry entry = e.Current;

					switch (entry.Name)
					{
						case "ImageSize":
							// If the entry cannot be read, ImageSize stays at the default just set
							// by Reset.
							this.imageSize = (Size)Utils.DeserializeProperty(entry, typeof(Size), this.imageSize);
							break;
						}
					}
				}

            /// <summary>
			/// This method is invoked when the UltraListViewSettingsBase has been deserialized.
		    /// </summary>
			protected virtual void OnDeserialization(object sender)
			{ 
			}
        #endregion ISerializable

			/// <summary>
			/// Called when disposing.
			/// </summary>
			protected override void OnDispose()
			{
				base.OnDispose();
			}

			/// <summary>
			/// Returns the empty string.
			/// </summary>
			public override string ToString()
			{
				// Returns an empty string so the property grid shows no summary text for the
				// expandable settings object.
				return string.Empty;
			}
			#endregion Overrides

		#endregion Methods
	}
	#endregion UltraListViewSettingsBase
}
