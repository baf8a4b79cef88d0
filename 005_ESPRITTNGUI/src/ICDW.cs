using EspritTNGCustomDataIO.Classes;
using ALDATO.PluginDefs;
using IWin32Window = System.Windows.Forms.IWin32Window;

namespace ESPRIT_TNG.UI
{
    /// <summary>
    /// One editor page of <see cref="CDW_Main"/>. It edits the data it is given and resolves and
    /// selects the objects that validation messages point at.
    /// </summary>
    public interface ICDW : ISelectItem
    {
        Data Data { get; set; }

        void PageSelected(IMprjDocument document, IWin32Window view);

        void PageDeselected();

        void OnIdle();
    }
}
