using System.Windows.Controls;

using BrideFen.Components.ErrorWindowControl.Model;
using BrideFen.Components.ErrorWindowControl.View;
using BrideFen.Components.ErrorWindowControl.ViewModel;

namespace BrideFen.Components.ErrorWindowControl
{
    /// <summary>
    /// A factory should be used to create an instance of <see cref="ErrorWindowView"/>
    /// </summary>
    public class Factory
    {
        /// <summary>
        /// Creates an instance of <see cref="ErrorWindowView"/>
        /// </summary>
        /// <param name="errorWindowManager">The error window manager.</param>
        /// <param name="lcid">The lcid, which should be used to set the language of the control</param>
        /// <returns>Control.</returns>
        public static Control CreateErrorWindowControl(IErrorWindowManager errorWindowManager, int lcid)
        {
            // Set the culture
            Helpers.SetCulture(lcid);

            // A new view model is created on every call, so each control has its own message list.
            ErrorWindowViewModel viewModel = new ErrorWindowViewModel();

            // The view binds to this same instance, so messages added through the manager appear
            // in this view.
            ErrorWindowView view = new ErrorWindowView { DataContext = viewModel };

            // This replaces any earlier presenter on the manager. From now on, messages sent
            // through the manager reach only this view.
            errorWindowManager.Presenter = viewModel;

            return view;
        }
    }
}
