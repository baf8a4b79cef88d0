using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public interface IDropDownResizeHandleOwner
	{
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		void FireAfterDropDownResize();
		void FireBeforeDropDownResizeStart();
		Size GetScaledSize(Size originalSize, bool scaleDown);
		Size PreferredDropDownSize { get; set; }
		void ResolveDropDownResizeHandleAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags appearancePropFlags);
		DropDownResizeHandleStyle DropDownResizeHandleStyleResolved { get; }
	}
}
