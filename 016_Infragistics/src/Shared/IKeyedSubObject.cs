using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Shared
{
    /// <summary>
    /// Provides an interface for a sub object to work with a <see cref="KeyedSubObjectsCollectionBase"/>.
    /// </summary>
    public interface IKeyedSubObject
	{
		/// <summary>
		/// Gets/sets the unique string used to identify an object in a collection of <see cref="KeyedSubObjectsCollectionBase"/>.
		/// </summary>
        string Key { get; set; }

		/// <summary>
		/// Performs operations on an object that has been removed from a collection of type <see cref="KeyedSubObjectsCollectionBase"/>.
		/// </summary>
		/// <param name="primaryCollection">The source collection</param>
		/// <remarks>
		/// <p class="body">Implemented by the object that is added to the collection, this method is called by the collection when the implementer is removed from the collection.
		/// Use it perform cleanup operations when the object is removed from the collection in cases where it is not 100% certain that the object will be destroyed.</p>
		/// </remarks>
		void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection );

		/// <summary>
		/// Performs operations on an object that has been added to a collection of type <see cref="KeyedSubObjectsCollectionBase"/>.
		/// </summary>
		/// <param name="primaryCollection">The source collection</param>
		/// <remarks>
		/// <p class="body">Implemented by the object that is added to the collection, this method is called when the implementer has been added to the collection. 
		/// Use it to capture a reference to the collection to track its owner.</p>
		/// </remarks>
		void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection);
	}

	/// <summary>
	/// Provides an interface for a sub object to work with a <see cref="KeyedSubObjectsCollectionBase"/>. Overload of the <see cref="IKeyedSubObject"/> interface.
	/// </summary>
	public interface IKeyedSubObjectEx : IKeyedSubObject
	{
		/// <summary>
		/// Gets the unique string used to identify an object in a collection of <see cref="KeyedSubObjectsCollectionBase"/>. Return value is the lowercase interned value of the <see cref="IKeyedSubObject.Key"/> property.
		/// </summary>
		/// <seealso cref="IKeyedSubObject.Key"/>
		string KeyLowercaseInterned { get; } // return the interned lowercase version of the key
	}
}
