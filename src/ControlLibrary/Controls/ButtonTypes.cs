/*
 * The task numbers and event delegates of the permission buttons and tool buttons.
 */
namespace ControlLibrary.Controls
{
	/// <summary>A task or subtask; its value is the ButtonManager slot (0 to 263) of its buttons.</summary>
	public enum TaskKind
	{
		None = 0
	}

	public delegate void TimeoutEventHandler(object sender, System.EventArgs e);
	public delegate void ClickEventHandler(object sender, System.EventArgs e);
	public delegate void CircleTestEventHandler(object sender, System.EventArgs e);
}
