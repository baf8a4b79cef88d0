/*
 * Sound playing flags; Synchronous is 0, which means the Asynchronous bit is not set.
 */
namespace Infragistics.Win
{
	[System.Flags]
	public enum SoundFlags
	{
		Synchronous = 0,
		Asynchronous = 1
	}
}
