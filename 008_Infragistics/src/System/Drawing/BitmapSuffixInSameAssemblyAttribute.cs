using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;

using Infragistics.Win;
using Infragistics.Win.UltraWinListView;
using Infragistics.Shared;		
using System.Security.Permissions;

namespace System.Drawing
{
	#region BitmapSuffixInSameAssemblyAttribute Class

    /// <summary>
    /// The ICO and PNG references
    /// </summary>
    [AttributeUsage( AttributeTargets.Assembly )]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
    {
    }

	#endregion // BitmapSuffixInSameAssemblyAttribute Class
}
