using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Offers the keys of the manager's popup menu tools as the values of the ContextMenuUltra extender property.
	/// </summary>
	public class ContextMenuUltraConverter : StringConverter
	{
		/// <summary>
		/// The keys of the popup menu tools are offered.
		/// </summary>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// Any key may be typed in as well.
		/// </summary>
		public override bool GetStandardValuesExclusive( ITypeDescriptorContext context )
		{
			return false;
		}

		/// <summary>
		/// Returns the keys of the popup menu tools of the manager that provides the property.
		/// </summary>
		public override StandardValuesCollection GetStandardValues( ITypeDescriptorContext context )
		{
			List<string> keys = new List<string>();
			UltraToolbarsManager manager = null;

			if ( context != null && context.PropertyDescriptor != null )
			{
				ExtenderProvidedPropertyAttribute attribute = context.PropertyDescriptor.Attributes[ typeof( ExtenderProvidedPropertyAttribute ) ] as ExtenderProvidedPropertyAttribute;

				if ( attribute != null )
					manager = attribute.Provider as UltraToolbarsManager;
			}

			if ( manager != null )
			{
				foreach ( ToolBase tool in manager.Tools )
				{
					if ( tool is PopupMenuTool )
						keys.Add( tool.Key );
				}
			}

			return new StandardValuesCollection( keys );
		}
	}
}
