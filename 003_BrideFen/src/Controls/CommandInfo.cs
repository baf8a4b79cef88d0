/*
 * Holds a header and a description for a styled content control, and keeps HasDescription in step
 * with the description through the change callback. HasDescription has a private setter, so within
 * this class that callback is its only writer.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrideFen.Controls
{
    public class CommandInfo : ContentControl
    {
        public static DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(string), typeof(CommandInfo));

        public static DependencyProperty DescriptionProperty = DependencyProperty.Register(
            "Description", typeof(string), typeof(CommandInfo), new PropertyMetadata(OnDescriptionChanged));

        public static DependencyProperty HasDescriptionProperty = DependencyProperty.Register(
            "HasDescription", typeof(bool), typeof(CommandInfo));

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public bool HasDescription
        {
            get { return (bool)GetValue(HasDescriptionProperty); }
            private set { SetValue(HasDescriptionProperty, value); }
        }

        private static void OnDescriptionChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((CommandInfo)sender).SetHasDescription();
        }

        public CommandInfo()
        {
            DefaultStyleKey = typeof(CommandInfo);
        }

        private void SetHasDescription()
        {
            // Null or "" gives false; any text, such as "Ctrl+S", gives true.
            HasDescription = !string.IsNullOrEmpty(Description);
        }
    }
}
