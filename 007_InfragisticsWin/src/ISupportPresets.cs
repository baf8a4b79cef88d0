/*
 * Returns preset property names for a PresetType and the name of the preset target type.
 */
namespace Infragistics.Win
{
	public interface ISupportPresets
	{
		string[] GetPresetProperties(PresetType presetType);
		string GetPresetTargetTypeName();
	}
}
