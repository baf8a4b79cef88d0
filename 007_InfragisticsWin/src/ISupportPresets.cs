using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public interface ISupportPresets
	{
		string[] GetPresetProperties(PresetType presetType);
		string GetPresetTargetTypeName();
	}
}
