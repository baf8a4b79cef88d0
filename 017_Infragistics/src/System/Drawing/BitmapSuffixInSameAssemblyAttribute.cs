/*
 * Declares an empty assembly-level attribute with no members or behavior of its own.
 */
using System;

namespace System.Drawing
{	
	[AttributeUsageAttribute(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
	{
		public BitmapSuffixInSameAssemblyAttribute()
		{
		}
	}
}
