using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared.Serialization
{
    #region CodeDomSerializableEx
    /// <summary>
    /// Interface that can be implemented by runtime types to control serialization of themselves by Infragistics serialization providers. Overload of the <see cref="ICodeDomSerializable"/>
    /// interface.
    /// </summary>
    public interface ICodeDomSerializableEX : ICodeDomSerializable
    {
        /// <summary>
        /// Raised after an item has been deserialized.
        /// </summary>
        /// <param name="manager">The serialization manager.</param>
        void AfterDeserializationCompleted( IDesignerSerializationManager manager );

        /// <summary>
        /// Raised after an item has been serialized.
        /// </summary>
        /// <param name="manager">The serialization manager.</param>
        void AfterSerializationCompleted( IDesignerSerializationManager manager );
    }
    #endregion // ICodeDomSerializableEX

    /// <summary>
    /// Interface that can be implemented by runtime types to control serialization of themselves by Infragistics serialization providers..
    /// </summary>
    /// <remarks>
    /// <p class="body">Types that implement this will have their methods 
    /// invoked around serialization and deserialization by the base 
    /// Infragistics serialization provider.  The invocation will only occur
    /// if the object being serialized is declared at design-time within
    /// a system xview based serialization.</p>
    /// </remarks>
    public interface ICodeDomSerializable
    {
        /// <summary>
        /// Raised after an item has been deserialized.
        /// </summary>
        /// <param name="manager">The serialization manager.</param>
        /// <remarks>
        /// <p class="body">Infragistics serialization providers will try to 
        /// call the AfterDeserialize method on any object that has implemented the 
        /// <b>ICodeDomSerializable</b> interface after that object has been
        /// deserialized.  This method can be used to perform cleanup operations, initialize
        /// or restore internal state that may not have been stored during a serialization
        /// operation, and so on.</p>
        /// </remarks>
        void AfterDeserialize( IDesignerSerializationManager manager );

        /// <summary>
        /// Raised before an item has been serialized.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <remarks>
        /// <p class="body">Infragistics serialization providers will try to 
        /// call the BeforeSerialize method on any object that has implemented the 
        /// <b>ICodeDomSerializable</b> interface before that object has been
        /// serialized, so you can use this to put the item into a known state before
        /// serialization (like disabling recursion for a grid), etc.</p>
        /// </remarks>
        void BeforeSerialize( CodeDomSerializationInfo serializationInfo);

        /// <summary>
        /// Raised after an item has been serialized.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <remarks>
        /// <p class="body">Infragistics serialization providers will try to 
        /// call the AfterSerialize method on any object that has implemented the 
        /// <b>ICodeDomSerializable</b> interface after that object has been
        /// serialized.  This method can be used to perform cleanup operations (like changing state
        /// that was changed in the BeforeSerialize method, etc.</p>
        /// </remarks>
        void AfterSerialize( CodeDomSerializationInfo serializationInfo );
    }
}
