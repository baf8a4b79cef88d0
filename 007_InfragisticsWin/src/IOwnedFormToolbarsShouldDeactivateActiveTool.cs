namespace Infragistics.Win
{
	/// <summary>
	/// Implemented by an owned form to tell the toolbars whether activating it should deactivate their active tool.
	/// </summary>
	public interface IOwnedFormToolbarsShouldDeactivateActiveTool
	{
		bool ShouldDeactivateActiveTool { get; }
	}
}
