/*
 * Whether the color selector works in multi or single mode.
 */
using System;
namespace Infragistics.Win
{
	public enum ColorSelectorMode
	{
		Multi,
		Single
	}
}
