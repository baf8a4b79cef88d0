/*
 * Bundles the XmlWriter and the options for one save pass so Save overrides such as StateInfo.Save
 * and ResourceInfo.Save can share them; every value is fixed at construction.
 */
using System.Xml;
using Runtime = Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// Information about how styles are saved.
	/// </summary>
	internal class StyleSaveInfo 
	{
		#region Private Vars

		private XmlWriter					writer;
		private bool						saveEmptyElements;
		private Runtime.StyleLibraryCategories	options;
		private bool						updateLastModifiedDate;

		#endregion Private Vars

		#region Constructor

		internal StyleSaveInfo( XmlWriter writer, bool saveEmptyElements, Runtime.StyleLibraryCategories options, bool updateLastModifiedDate )
		{
			this.writer = writer;
			this.saveEmptyElements = saveEmptyElements;
			this.options = options;
			this.updateLastModifiedDate = updateLastModifiedDate;
		}

		#endregion Constructor

		#region Internal Properties

		internal XmlWriter Writer
		{
			get { return this.writer; }
		}

		internal bool SaveEmptyElements
		{
			get { return this.saveEmptyElements; }
		}

		internal Runtime.StyleLibraryCategories Options
		{
			get { return this.options; }
		}

		internal bool UpdateLastModifiedDate
		{
			get { return this.updateLastModifiedDate; }
		}

		#endregion Internal Properties

		#region Methods

		/// <summary>
		/// True when any bit of option is set in the saved categories; StateInfo.Save, for one,
		/// writes its resource names only when Resources is among them.
		/// </summary>
		internal bool ShouldSave( Runtime.StyleLibraryCategories option )
		{
			return ( option & this.options ) != 0;
		}

		#endregion Methods
	}
}
