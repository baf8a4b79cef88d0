/*
 * Holds the settings for the ribbon's tab item area toolbar, built on ToolbarSettingsBase.
 * Instances come from the internal constructor with their owning toolbar, or are rebuilt by the
 * deserialization constructor. The explicit ISerializable.GetObjectData forwards to the inherited
 * GetObjectData, which writes the serialized state.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents the Settings object for the <see cref="RibbonTabItemToolbar"/>
    /// </summary>
	[Serializable()]
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class RibbonTabItemToolbarSettings : ToolbarSettingsBase, System.Runtime.Serialization.ISerializable
	{
		#region Constructor

        /// <summary>
        /// RibbonTabItemToolbar.Settings calls this constructor lazily and then subscribes to its
        /// SubObjectPropChanged.
        /// </summary>
        internal RibbonTabItemToolbarSettings(RibbonTabItemToolbar toolbar) : base(toolbar)
		{
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected RibbonTabItemToolbarSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		#endregion Constructor

		#region GetObjectData

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData( info, context );
		}

		#endregion GetObjectData
	}
}
