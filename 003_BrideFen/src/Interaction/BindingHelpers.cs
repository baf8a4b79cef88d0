/*
 * Makes a bound property re-read its value from its binding source, with a shortcut overload for a
 * TextBlock's Text.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrideFen.Interaction
{
	public static class BindingHelpers
	{
		public static void UpdateBindingTarget(TextBlock textBlock)
		{
			UpdateBindingTarget(textBlock, TextBlock.TextProperty);
		}

		public static void UpdateBindingTarget(FrameworkElement frameworkElement, DependencyProperty dependencyProperty)
		{
			var bindingExpression = frameworkElement.GetBindingExpression(dependencyProperty);
			// Properties without a binding are silently skipped.
			bindingExpression?.UpdateTarget();
		}
	}
}
