/*
 * Base for style items that report whether they need saving for given library categories, all by
 * default, and save themselves under a name.
 */
using Infragistics.Shared;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.AppStyling
{
	internal abstract class StyleInfoBase : DisposableObject
	{		
		internal bool ShouldSerialize()	{ return ShouldSerialize(StyleLibraryCategories.All); }
		protected internal abstract bool ShouldSerialize(StyleLibraryCategories categories);
		
		protected StyleInfoBase() {}
		protected internal abstract void Save(StyleSaveInfo saveInfo, string name);
	}
}
