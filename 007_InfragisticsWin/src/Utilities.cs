/*
 * Wraps the Windows IMM input context of one window: the constructor acquires the context handle
 * and Dispose releases it, so an instance is only usable between those two calls. Each reading
 * method uses the same two-step ImmGetCompositionString pattern: it first asks for the byte size
 * with an empty buffer, then fills a buffer of that size. GetCompositionStrings is the main path.
 * Guided by its flag bits, it reads the result and composition strings with their clause offsets
 * and attributes. It splits each string into ClauseInfo pieces styled through GetTextStyle, then
 * joins both into one final string and clause list.
 */
using System;

namespace Infragistics.Win {
    internal class InputMethodContext : IDisposable {
        #region Data Members

        // IME mouse operation
        private const string MSIMEMouseOperationName = "MSIMEMouseOperation";
        /// <summary>
        /// Cached id of the registered mouse-operation window message; -1 means it has not been
        /// registered yet, and MSIMEMouseOperationId fills it on first use and shares it across all
        /// instances.
        /// </summary>
        private static int msIMEMouseOperationId = -1;

        /// <summary>
        /// Input context handle from ImmGetContext; IntPtr.Zero when the window has none, which
        /// IsValid reports.
        /// </summary>
        private IntPtr hIMC;
        private System.Windows.Forms.IWin32Window window;
        #endregion //Data Members

        #region Constructor

        /// <summary>
        /// The window is kept because Dispose and SendMouseMessageToIMEWindow need its handle
        /// again, and ImmReleaseContext must receive the same window handle the context was taken
        /// from.
        /// </summary>
        public InputMethodContext(System.Windows.Forms.IWin32Window window) {
            this.window = window;
            hIMC = NativeWindowMethods.ImmGetContext(this.window.Handle);
        }

        #endregion //Constructor

        #region Methods

        #region IDispose Members

        /// <summary>
        /// Releases the context acquired in the constructor; after this the stored handle must not
        /// be used by the other methods.
        /// </summary>
        public void Dispose() {
            NativeWindowMethods.ImmReleaseContext(this.window.Handle, hIMC);
        }

        #endregion //IDispose Members

        /// <summary>
        /// Builds the text the caller shows: committed result text first, then the still-pending
        /// composition text, with the two clause lists concatenated in the same order. Because each
        /// ClauseInfo stores its own text rather than offsets, the composition clauses need no
        /// shifting when appended after the result clauses.
        /// </summary>
        private static void CombineCompositions(
            string resultString,
            string compositionString,
            ClauseInfo[] resultStrClauses,
            ClauseInfo[] compClauses,
            out string finalString,
            out ClauseInfo[] finalClauses) {
            if (resultString == null) {
                //Result string not present so final string is same as composition string
                finalString = compositionString;
                finalClauses = compClauses;
            }
            else if (compositionString == null) {
                //No pending composition so final string is same as result string
                finalString = resultString;
                finalClauses = resultStrClauses;
            }
            else {
                // Combine the result and the pending composition
                finalString = resultString + compositionString;

                // A missing clause array counts as zero clauses, so when one side had no clause
                // flag the final list holds only the other side's clauses.
                int resultStrClausesLen = (resultStrClauses == null ? 0 : resultStrClauses.Length);
                int compClausesLen = (compClauses == null ? 0 : compClauses.Length);
                finalClauses = new ClauseInfo[resultStrClausesLen + compClausesLen];

                // Copy over result clause and pending clauses
                if (resultStrClauses != null) {
                    Array.Copy(resultStrClauses, finalClauses, resultStrClausesLen);
                }
                if (compClauses != null) {
                    Array.Copy(compClauses, 0, finalClauses, resultStrClausesLen, compClausesLen);
                }
            }

            if (finalString == null) {
                //Defensive coding!!!
                finalString = string.Empty;
                finalClauses = new ClauseInfo[0];
                return;
            }

            // Make sure clauses aren't null
            if (finalClauses == null) {
                finalClauses = new ClauseInfo[0];
            }

            // Make sure string isn't null -  defensive programming to protect the caller later
            if (finalString == null) {
                finalString = string.Empty;
            }
        }

        public bool CompleteComposition(bool cancelCompsition) {
            // With a zero-length buffer the API returns the byte size of the pending composition
            // string, so zero means nothing is being composed.
            int size = NativeWindowMethods.ImmGetCompositionString(hIMC,
                                                 NativeWindowMethods.GCS_COMPSTR, new byte[0], 0);
            if (size == 0) {
                // If we're not in composition mode ImmNotify will hang.
                return false;
            }
            else {
                // The flag picks between discarding the pending composition (cancel) and
                // committing it (complete); the API's success value is passed back to the caller.
                bool didIt = NativeWindowMethods.ImmNotifyIME(hIMC,
                   NativeWindowMethods.NI_COMPOSITIONSTR,
                   (cancelCompsition ? NativeWindowMethods.CPS_CANCEL : NativeWindowMethods.CPS_COMPLETE),
                   0);
                return didIt;
            }
        }

        /// <summary>
        /// Returns one attribute byte per composition character. A type other than the two
        /// composition kinds leaves index at -1.
        /// </summary>
        public byte[] GetCompositionAttributes(CompositionType type) {
            // Get composition string attributes
            int index = -1;
            switch (type) {
                case CompositionType.CompositionReadString:
                    index = NativeWindowMethods.GCS_COMPREADATTR;
                    break;

                case CompositionType.CompositionString:
                    index = NativeWindowMethods.GCS_COMPATTR;
                    break;
            }

            byte[] data = new byte[0];
            // First call with a zero-length buffer yields the required size in bytes; the second
            // call fills a buffer of exactly that size.
            int length = NativeWindowMethods.ImmGetCompositionString(hIMC, index, data, 0);
            data = new byte[length];
            NativeWindowMethods.ImmGetCompositionString(hIMC, index, data, length);
            return (byte[])data;
        }

        public int[] GetCompositionClauseInfo(CompositionType type) {
            int index = -1;
            switch (type) {
                case CompositionType.CompositionReadString:
                    index = NativeWindowMethods.GCS_COMPREADCLAUSE;
                    break;

                case CompositionType.CompositionString:
                    index = NativeWindowMethods.GCS_COMPCLAUSE;
                    break;

                case CompositionType.ResultReadString:
                    index = NativeWindowMethods.GCS_RESULTREADCLAUSE;
                    break;

                case CompositionType.ResultString:
                    index = NativeWindowMethods.GCS_RESULTCLAUSE;
                    break;
            }

            byte[] data = new byte[0];
            // The API reports clause data as a byte count of 32-bit offsets. For example, 12 bytes
            // become 3 ints such as {0, 3, 5}, which describe two clauses.
            int length = NativeWindowMethods.ImmGetCompositionString(hIMC, index, data, 0);
            data = new byte[length];
            NativeWindowMethods.ImmGetCompositionString(hIMC, index, data, length);
            // bytes and ints aren't the same size. We need ints here, so let's convert
            int[] returnArray = new int[data.Length / 4];
            for (int i = 0; i < returnArray.Length; i++) {
                returnArray[i] = System.BitConverter.ToInt32(data, (i * 4));
            }
            return returnArray;
        }

        /// <summary>
        /// Maps the requested kind to its GCS_ string index, then decodes the returned bytes as
        /// UTF-16 text.
        /// </summary>
        public string GetCompositionString(CompositionType type) {
            int index = -1;
            switch (type) {
                case CompositionType.CompositionReadString:
                    index = NativeWindowMethods.GCS_COMPREADSTR;
                    break;

                case CompositionType.CompositionString:
                    index = NativeWindowMethods.GCS_COMPSTR;
                    break;

                case CompositionType.ResultReadString:
                    index = NativeWindowMethods.GCS_RESULTREADSTR;
                    break;

                case CompositionType.ResultString:
                    index = NativeWindowMethods.GCS_RESULTSTR;
                    break;
            }

            byte[] data = new byte[0];
            int length = NativeWindowMethods.ImmGetCompositionString(hIMC, index, data, 0);
            data = new byte[length];
            int result = NativeWindowMethods.ImmGetCompositionString(hIMC, index, data, length);
            // The buffer holds UTF-16 code units, so a 10-byte buffer decodes to 5 characters.
            return System.Text.Encoding.Unicode.GetString(data);
        }

        /// <summary>
        /// Each flag bit gates one read, so text, clauses or attributes absent from the flags stay
        /// null and are skipped. The result and composition parts are processed independently and
        /// merged last by CombineCompositions.
        /// </summary>
        public void GetCompositionStrings(
                             int flags,
                             out string resultString,
                             out string compositionString,
                             out string finalCompositionString,
                             out ClauseInfo[] finalCompositionClauses) {
            // Get string type
            resultString = null;
            int[] resultStrClauseInfo = null;
            ClauseInfo[] resultClauses = null;
            if ((flags & NativeWindowMethods.GCS_RESULTSTR) != 0) {
                resultString = GetCompositionString(CompositionType.ResultString);
            }

            // Get string clauses
            if ((flags & NativeWindowMethods.GCS_RESULTCLAUSE) != 0) {
                resultStrClauseInfo = GetCompositionClauseInfo(CompositionType.ResultString);
            }

            // do the split
            if ((flags & NativeWindowMethods.GCS_RESULTSTR) != 0 &&
                (flags & NativeWindowMethods.GCS_RESULTCLAUSE) != 0) {
                // Splitting needs both the string and its offsets, hence the two-flag test; the
                // result text gets no attribute array.
                resultClauses = SplitCompositionIntoClauses(resultString, resultStrClauseInfo);
            }

            // Get composition string type
            compositionString = null;
            // This stays null without the attribute flag, so the split fills in zero attributes.
            byte[] compAttributes = null;
            int[] compClauseInfo = null;
            ClauseInfo[] compClauses = null;
            if ((flags & NativeWindowMethods.GCS_COMPSTR) != 0) {
                compositionString = GetCompositionString(CompositionType.CompositionString);
            }

            // Get composition attributes
            if ((flags & NativeWindowMethods.GCS_COMPATTR) != 0) {
                compAttributes = GetCompositionAttributes(CompositionType.CompositionString);
            }

            // Get composition clauses
            if ((flags & NativeWindowMethods.GCS_COMPCLAUSE) != 0) {
                compClauseInfo = GetCompositionClauseInfo(CompositionType.CompositionString);
            }

            // This test uses the same composition-string flags under which its values were read.
            if ((flags & NativeWindowMethods.GCS_COMPSTR) != 0 &&
                (flags & NativeWindowMethods.GCS_COMPCLAUSE) != 0) {
                compClauses = SplitCompositionIntoClauses(compositionString, compClauseInfo, compAttributes);
            }

            // Combine strings after appropriate processing
            CombineCompositions(resultString, compositionString, resultClauses, compClauses,
                                out finalCompositionString, out finalCompositionClauses);
        }

        /// <summary>
        /// With GCS_CURSORPOS the API returns the cursor position inside the composition string
        /// directly as its return value, so no buffer is filled.
        /// </summary>
        public int GetCursorPosition() {
            return NativeWindowMethods.ImmGetCompositionString(hIMC, NativeWindowMethods.GCS_CURSORPOS, new byte[0], 0);
        }

        /// <summary>
        /// With GCS_DELTASTART the return value is the start of the changed portion of the
        /// composition string.
        /// </summary>
        public int GetDeltaStart() {
            return NativeWindowMethods.ImmGetCompositionString(hIMC, NativeWindowMethods.GCS_DELTASTART, new byte[0], 0);
        }

        /// <summary>
        /// Collapses IMM attribute bytes into three display styles: every converted variant becomes
        /// IMEConverted, input and input-error become Normal, and the unconverted target becomes
        /// IMENotConverted. Unknown values fall back to Normal.
        /// </summary>
        private static IMETextStyle GetTextStyle(byte compAttribute) {
            switch (compAttribute) {
                case NativeWindowMethods.ATTR_TARGET_CONVERTED:
                case NativeWindowMethods.ATTR_CONVERTED:
                case NativeWindowMethods.ATTR_FIXEDCONVERTED:
                    return IMETextStyle.IMEConverted;

                case NativeWindowMethods.ATTR_INPUT:
                case NativeWindowMethods.ATTR_INPUT_ERROR:
                    return IMETextStyle.Normal;

                case NativeWindowMethods.ATTR_TARGET_NOTCONVERTED:
                    return IMETextStyle.IMENotConverted;

                default:
                    return IMETextStyle.Normal;
            }
        }

        /// <summary>
        /// Sends the registered mouse-operation message to the default IME window of this window.
        /// The caller supplies wParam, and the context handle is passed as lParam.
        /// </summary>
        public void SendMouseMessageToIMEWindow(IntPtr wParam) {
            int mouseOp = InputMethodContext.MSIMEMouseOperationId;
            NativeWindowMethods.SendMessageApi(
                NativeWindowMethods.ImmGetDefaultIMEWnd(this.window.Handle),
                mouseOp,
                wParam,
                hIMC);
        }

        /// <summary>
        /// Converts the GDI+ font into a native LOGFONT so the IME can draw its composition text
        /// with it.
        /// </summary>
        public void SetCompositionFont(System.Drawing.Font font) {
            NativeWindowMethods.LOGFONT nativeFont = new NativeWindowMethods.LOGFONT(false);
            font.ToLogFont(nativeFont);
            NativeWindowMethods.ImmSetCompositionFont(hIMC, nativeFont);
        }

        // Returns an array containing substrings of string separated wherever in the 'value' 
        // string there was the start of a clause specified in the 'clauseInfo' array.
        private static ClauseInfo[] SplitCompositionIntoClauses(string value, int[] clauseInfo) {
            return SplitCompositionIntoClauses(value, clauseInfo, null);
        }

        private static ClauseInfo[] SplitCompositionIntoClauses(string value, int[] clauseInfo, byte[] compAttr) {
            // An empty offset array yields no clauses rather than failing on the Length - 1
            // allocation below.
            if (clauseInfo.Length == 0) {
                return new ClauseInfo[0];
            }

            if (compAttr == null) {
                compAttr = new byte[value.Length];
                System.Array.Clear(compAttr, 0, value.Length);
            }

            // N+1 offsets delimit N clauses. For example, value "abcde" with offsets {0, 3, 5}
            // gives "abc" and "de".
            ClauseInfo[] retVal = new ClauseInfo[clauseInfo.Length - 1];

            int lastIndex = 0;
            for (int i = 0; i < retVal.Length; i++) {
                // Each clause runs from the previous boundary to the next offset. Its style is
                // taken from the attribute of its first character only.
                int curIndex = clauseInfo[i + 1];
                retVal[i] = new ClauseInfo(value.Substring(lastIndex, curIndex - lastIndex),
                                           GetTextStyle(compAttr[lastIndex]));
                lastIndex = curIndex;
            }

            return retVal;
        }

        #endregion //Methods

        #region Properties

        protected IntPtr HIMC
        {
            get
            {
                return this.hIMC;
            }
        }

        /// <summary>
        /// False when the window had no input context, in which case the IMM calls have no context
        /// to act on.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return (IntPtr.Zero != this.hIMC);
            }
        }

        /// <summary>
        /// RegisterWindowMessage returns the same id for the same name, so registering once and
        /// caching the value is enough.
        /// </summary>
        private static int MSIMEMouseOperationId
        {
            get
            {
                if (msIMEMouseOperationId == -1) {
                    msIMEMouseOperationId = NativeWindowMethods.RegisterWindowMessage(MSIMEMouseOperationName);
                }

                return msIMEMouseOperationId;
            }
        }

        #endregion //Properties
    }

    /// <summary>
    /// Immutable pair of one clause's text and the display style derived from its first character's
    /// attribute.
    /// </summary>
    internal class ClauseInfo {
        private string clauseText;
        private IMETextStyle textStyle;

        public ClauseInfo(string clauseText, IMETextStyle textStyle) {
            this.clauseText = clauseText;
            this.textStyle = textStyle;
        }

        public string ClauseText {
            get { return clauseText; }
        }

        public IMETextStyle TextStyle {
            get { return textStyle; }
        }
    }
}
