using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
    /// <summary>
    /// Identifies a subobject which has been destroyed
    /// </summary>
    /// <param name="notifier">Object being destroyed, which is sending the notification</param>
    public delegate void SubObjectDisposedEventHandler (SubObjectBase notifier);


    /// <summary>
    /// Identifies a property change
    /// </summary>
    /// <param name="propChange">PropChange object that stores identification of the object, the property being changed, the old and new values and other useful information</param>
    public delegate  void SubObjectPropChangeEventHandler(PropChangeInfo propChange);
}
