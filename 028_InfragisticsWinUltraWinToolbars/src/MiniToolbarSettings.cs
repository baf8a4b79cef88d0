/*
 * Holds the serializable toolbar settings of a mini toolbar, with all state and behaviour
 * inherited from ToolbarSettingsBase. The protected constructor lets deserialization rebuild an
 * instance through the base, and the ISerializable implementation hands writing to the base's
 * GetObjectData, so both directions stay in the base class.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;

#endregion // Using directives
namespace Infragistics.Win.UltraWinToolbars
{
    #region MiniToolbarSettings class
    [Serializable]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class MiniToolbarSettings : ToolbarSettingsBase, ISerializable
    {
        internal MiniToolbarSettings(object owner)
          : base(owner)
        {
        }

        #region ISerializable Members

        protected MiniToolbarSettings(SerializationInfo info, StreamingContext context)
          : base(info, context)
        {
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion //ISerializable Members
    }
    #endregion // MiniToolbarSettings class

}
