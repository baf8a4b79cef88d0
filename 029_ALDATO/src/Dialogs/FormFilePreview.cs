/*
 * Defines index-based access to preview entries, each with an old and a new value plus checked and
 * selected flags, and a variant that also carries a _SEPD.
 */
using System.Windows.Forms;

namespace ALDATO.Dialogs
{
    interface ITNPreviewValues : IPreviewValues
    {
        ALDATO.Design._SEPD SEPD { get; set; }
    }
    interface IPreviewValues
    {
        void SetNewValue(int index, object value);

        object GetOldValue(int index);

        object GetNewValue(int index);

        int Count { get; }

        bool IsChecked(int index);
        void SetChecked(int index, bool isChecked);

        CheckState? AreAllChecked { get; }
        void CheckAll(bool p);

        bool IsSelected(int index);
        void SetSelected(int index, bool isChecked);

        void ApplyValues();
    }
}
