using System;
using System.ComponentModel;

namespace ESPRIT_TNG.UI
{
    /// <summary>
    /// The panel the plug-in keeps per project element: the host closes it through these events,
    /// and the plug-in forwards document saves to it.
    /// </summary>
    public interface IEspritTNGPanel : IDisposable
    {
        event CancelEventHandler PanelClosing;

        event EventHandler PanelClosed;

        event EventHandler ApplyChanges;

        void OnSaveDocument(string saveFilename);
    }
}
