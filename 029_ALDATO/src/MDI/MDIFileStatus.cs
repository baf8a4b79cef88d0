/*
 * Status of a file: unchanged, changed, deleted or unknown; Unchanged is the default.
 */
namespace ALDATO.MDI
{
    public enum MDIFileStatus
    {
        Unchanged,
        Changed,
        Deleted,
        Unknown
    }
}
