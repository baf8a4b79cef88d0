/*
 * Swaps the current thread's culture for the given one, or the invariant culture when null, and
 * restores the saved culture on Dispose, so a using block scopes culture-sensitive formatting.
 */
using System;
using System.Globalization;
using System.Threading;

namespace GdmlSecurityUtil {
    /// <summary>
    /// Changes the <see cref="CultureInfo.CurrentCulture"/> and changes it back when disposed
    /// </summary>
    class UseCulture : IDisposable {
        public UseCulture(CultureInfo cultureInfo = null) {
            // Saved before the swap so Dispose can restore it.
            SavedCultureInfo = CultureInfo.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = cultureInfo ?? CultureInfo.InvariantCulture;
        }

        private CultureInfo SavedCultureInfo { get; }

        protected virtual void Dispose(bool disposing) {
            // Only the explicit Dispose call restores the culture, because the finalizer passes
            // false.
            if (disposing) {
                Thread.CurrentThread.CurrentCulture = SavedCultureInfo;
            }
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~UseCulture() {
            Dispose(false);
        }
    }
}
