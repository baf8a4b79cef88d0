using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win
{
	public interface IUltraValidator
	{
		bool IsValueValid(Control extendee, object value, bool isProvidedEditor);
		void ResolveErrorAppearance(Control extendee, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		bool ShouldValidate(EmbeddableUIElementBase embeddableElement, out Control extendee, out bool isProvidedEditor);
	}
}
