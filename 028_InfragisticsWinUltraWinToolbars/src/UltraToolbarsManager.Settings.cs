using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region SaveSettings / SettingsKey

		/// <summary>
		/// Indicates whether UltraToolbarsManager saves its settings when it is disposed.
		/// </summary>
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraToolbarsManager_P_SaveSettings")]
		[LocalizedCategory("LC_Serialization")]
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		/// <summary>
		/// Key used for saving and loading the component settings.
		/// </summary>
		[LocalizedDescription("LD_UltraToolbarsManager_P_SettingsKey")]
		[LocalizedCategory("LC_Serialization")]
		public string SettingsKey
		{
			get { return this.settingsKey; }
			set { this.settingsKey = value; }
		}

		#endregion SaveSettings / SettingsKey

		#region IPersistComponentSettings Members

		/// <summary>
		/// Loads the component settings from the application settings: the format of <see cref="SaveSettingsFormat"/> first, then the other one.
		/// </summary>
		public void LoadComponentSettings()
		{
			if ( this.DesignMode )
				return;

			SaveSettingsFormat format = this.saveSettingsFormat;

			for ( int attempt = 0; attempt < 2; attempt++ )
			{
				if ( format == SaveSettingsFormat.Binary )
				{
					byte[] data = this.Settings.BinaryData;

					if ( data != null && data.Length > 0 )
					{
						using ( MemoryStream stream = new MemoryStream( data ) )
						{
							try
							{
								this.LoadFromBinary( stream );
								return;
							}
							catch
							{
							}
						}
					}

					format = SaveSettingsFormat.Xml;
				}
				else
				{
					string data = this.Settings.XmlData;

					if ( data != null && data.Length > 0 )
					{
						using ( MemoryStream stream = new MemoryStream( System.Text.Encoding.UTF8.GetBytes( data ) ) )
						{
							try
							{
								this.LoadFromXml( stream );
								return;
							}
							catch
							{
							}
						}
					}

					format = SaveSettingsFormat.Binary;
				}
			}
		}

		/// <summary>
		/// Resets the component settings in the application settings.
		/// </summary>
		public void ResetComponentSettings()
		{
			this.Settings.Reset();
		}

		/// <summary>
		/// Saves the layout, with its customizations, to the application settings in the format of <see cref="SaveSettingsFormat"/>.
		/// </summary>
		public void SaveComponentSettings()
		{
			using ( MemoryStream stream = new MemoryStream() )
			{
				if ( this.saveSettingsFormat == SaveSettingsFormat.Binary )
				{
					this.SaveAsBinary( stream, true );
					this.Settings.BinaryData = stream.ToArray();
				}
				else
				{
					this.SaveAsXml( stream, true );
					this.Settings.XmlData = System.Text.Encoding.UTF8.GetString( stream.ToArray() );
				}

				this.Settings.Save();
			}
		}

		#endregion IPersistComponentSettings Members

		#region IMessageFilter

		bool IMessageFilter.PreFilterMessage( ref Message m )
		{
			return ((IToolbarsManager)this).ProcessPreFilterMessage( ref m );
		}

		#endregion IMessageFilter

		#region IValidatorClient

		bool IValidatorClient.IsValidatorSupported
		{
			get { return true; }
		}

		#endregion IValidatorClient

		#region IHandleUserPreferenceChanged

		void IHandleUserPreferenceChanged.OnUserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e )
		{
			this.OnUserPreferenceChanged( sender, e );
		}

		#endregion IHandleUserPreferenceChanged

		#region INotificationBadgeSettingsOwner

		bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get { return this.notificationBadgeSettings != null; }
		}

		NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get { return this.NotificationBadgeSettings; }
		}

		// The manager is the root of the badge settings chain.
		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			get { return null; }
		}

		#endregion INotificationBadgeSettingsOwner

		#region UltraToolbarsManagerApplicationSettings

		/// <summary>
		/// The application settings in which the manager keeps its layout.
		/// </summary>
		[SettingsGroupName("Infragistics.Win.UltraWinToolbars.UltraToolbarsManager")]
		public class UltraToolbarsManagerApplicationSettings : UltraApplicationSettingsBase
		{
			/// <summary>
			/// Initializes a new instance of the settings for the owning component and key.
			/// </summary>
			public UltraToolbarsManagerApplicationSettings( IComponent owner, string settingsKey )
				: base( owner, settingsKey ) { }

			/// <summary>
			/// The layout saved in binary form.
			/// </summary>
			[UserScopedSetting]
			public byte[] BinaryData
			{
				get { return (byte[])this["BinaryData"]; }
				set { this["BinaryData"] = value; }
			}

			/// <summary>
			/// The layout saved as XML.
			/// </summary>
			[UserScopedSetting]
			public string XmlData
			{
				get { return (string)this["XmlData"]; }
				set { this["XmlData"] = value; }
			}
		}

		#endregion UltraToolbarsManagerApplicationSettings
	}
}
