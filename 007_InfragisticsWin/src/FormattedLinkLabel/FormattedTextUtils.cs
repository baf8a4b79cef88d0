/*
 * Provides the static helpers the formatted text code relies on: picking the lowest or highest
 * element by a comparer, rectangle containment and overlap tests, building URIs and loading images
 * through an optional ImageCache, turning plain text into text, space and line-break nodes,
 * shading colors, and walking element and node trees. Image loading starts in CreateURI, which
 * resolves a string against a base or the current directory, and continues in ImageFromURI, which
 * checks the cache before reading file or web bytes. FilterIn and FilterOut wrap a sequence in
 * MeetsCriteriaEnumerable, whose enumerator skips rejected items lazily, and criteria combine
 * through the complement and chain classes. ParseTreeMinimizer rewrites a parsed node tree
 * bottom-up, rerunning phases until none of them changes it.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Net;

    /// <summary>
    /// Simple utility class which serves as a container for several static utility methods used by the FormattedLinkLabel.
    /// </summary>
    internal class FormattedTextUtils
    {
        /// <summary>
        /// Returns the element the comparer ranks lowest, or null for an empty sequence; GetMinMax
        /// settles ties.
        /// </summary>
        internal static UIElement GetMinimum(IEnumerable<UIElement> items, IComparer<UIElement> comparer)
        {
            return GetMinMax(items, comparer, true);
        }

        internal static UIElement GetMaximum(IEnumerable<UIElement> items, IComparer<UIElement> comparer)
        {
            return GetMinMax(items, comparer, /* min = */ false);
        }

        /// <summary>
        /// The first item seeds the result, and a later item replaces it only on a strictly smaller
        /// (or larger) comparison, so among equal items the earliest wins. For an empty sequence
        /// the loop never runs and null is returned.
        /// </summary>
        internal static UIElement GetMinMax(IEnumerable<UIElement> items, IComparer<UIElement> comparer, bool min)
        {
            UIElement minOrMax = null;
            bool first = true;

            foreach (UIElement item in items)
            {
                if (first)
                {
                    first = false;
                    minOrMax = item;
                    continue;
                }
                // The candidate is passed first, so a negative result means item ranks below the
                // current pick.
                int comp = comparer.Compare(item, minOrMax);
                if (min ? comp < 0 : comp > 0)
                {
                    minOrMax = item;
                }
            }
            return minOrMax;
        }

        /// <summary>
        /// Returns defMinMaxVal only for an empty array; otherwise it scans from the first element,
        /// so {4, 9, 2} gives 2 with min true and 9 with min false.
        /// </summary>
        internal static int GetMinMax(int[] arr, bool min, int defMinMaxVal)
        {
            if (arr.Length == 0)
            {
                return defMinMaxVal;
            }
            int minOrMax = arr[0];

            for (int i = 1; i < arr.Length; i++)
            {
                int n = arr[i];
                if (min ? n < minOrMax : n > minOrMax)
                {
                    minOrMax = n;
                }
            }
            return minOrMax;
        }

        /// <summary>
        /// Returns the first element without enumerating further, or default(T) when the sequence
        /// is empty, so a caller cannot tell an empty sequence from one whose first element is
        /// default(T).
        /// </summary>
        internal static T GetFirstItem<T>(IEnumerable<T> e)
        {
            foreach (T item in e)
            {
                return item;
            }
            return default(T);
        }

        /// <summary>
        /// Returns the element of a sequence holding exactly one item. It returns null for an empty
        /// sequence, and also as soon as a second item follows a non-null one, so the walk stops
        /// early instead of counting everything.
        /// </summary>
        internal static object GetFirstAndOnlyFirstItem(IEnumerable e)
        {
            object item = null;
            foreach (object o in e)
            {
                if (null == item)
                {
                    item = o;
                } 
                else
                {
                    return null;
                }
            }
            return item;
        }

        /// <summary>
        /// Compares only horizontal extents and ignores Y entirely: a with X 0 and Width 100
        /// contains b with X 10 and Width 40, whatever their vertical positions.
        /// </summary>
        internal static bool ContainsHorizontally(Rectangle a, Rectangle b)
        {
            return a.Left <= b.Left && a.Right >= b.Right;
        }

        /// <summary>
        /// The vertical counterpart of ContainsHorizontally; it uses only Top and Bottom and
        /// ignores X.
        /// </summary>
        internal static bool ContainsVertically(Rectangle a, Rectangle b)
        {
            return a.Top <= b.Top && a.Bottom >= b.Bottom;
        }

        /// <summary>
        /// Compares only the vertical spans, built as ranges from Y and Height, so two rectangles
        /// side by side at the same height intersect here even though they do not overlap.
        /// </summary>
        internal static bool IntersectsVertically(Rectangle a, Rectangle b)
        {
            FormattedTextEditInfo.Range rangeA = new FormattedTextEditInfo.Range(a.Y, a.Height);
            FormattedTextEditInfo.Range rangeB = new FormattedTextEditInfo.Range(b.Y, b.Height);
            return rangeA.IntersectsWith(rangeB);
        }

        /// <summary>
        /// Half-open test: a point on a.Y counts as inside and a point on a.Bottom does not, so
        /// with Y 10 and Height 5 the rows 10 to 14 match.
        /// </summary>
        internal static bool IntersectsVertically(Rectangle a, Point p)
        {
            return p.Y >= a.Y && p.Y < a.Bottom;
        }

        /// <summary>
        /// A bad string does not throw; the exception from the Uri constructor comes back through
        /// error and the result is null.
        /// </summary>
        internal static Uri CreateURI(string url, out Exception error)
        {
            error = null;
            try
            {
                return new Uri(url);
            }
            catch (Exception e)
            {
                error = e;
            }
            return null;
        }

        /// <summary>
        /// Resolves url against uriBase with the Uri(Uri, string) constructor and reports failures
        /// through error with a null result, like the single-string overload.
        /// </summary>
        internal static Uri CreateURI(out Exception error, Uri uriBase, string url)
        {
            error = null;
            try
            {
                return new Uri(uriBase, url);
            } 
            catch (Exception e)
            {
                error = e;
            }
            return null;
        }

        /// <summary>
        /// With no base, url is first tried as an absolute URI, and only if that throws is it
        /// resolved against the current directory; the exception from that first attempt is
        /// discarded. With a base, url is always resolved against it.
        /// </summary>
        internal static Uri CreateURI(string baseURL, string url, out Exception error)
        {
            error = null;
            try
            {
                Uri uriBase;
                if (null == baseURL || 0 == baseURL.Length)
                {
                    try
                    {
                        return new Uri(url);
                    }
                    catch
                    {
                        // ok, assume local filename
                        baseURL = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
                    }
                }

                // A baseURL that cannot be parsed throws here and lands in the outer catch. In the
                // current-directory fallback, the trailing separator makes the directory itself
                // the base, so a url of a.png resolves inside it rather than beside it, because
                // relative resolution drops the base's last path segment.
                uriBase = new Uri(baseURL);
                return FormattedTextUtils.CreateURI(out error, uriBase, url);
            }
            catch (Exception e)
            {
                error = e;
            }
            return null;
        }

        /// <summary>
        /// Resolves imageURI against the owner's BaseURL and loads it through the owner's
        /// ImageCache; when no URI can be built, null is returned and error holds the reason from
        /// CreateURI.
        /// </summary>
        internal static Image ImageFromURI(IFormattedLinkLabelOwner owner, string imageURI, out Exception error)
        {
            Uri uri = FormattedTextUtils.CreateURI(owner.BaseURL, imageURI, out error);
            if (null != uri)
            {
                return FormattedTextUtils.ImageFromURI(uri, out error, owner.ImageCache);
            }
            return null;
        }

        /// <summary>
        /// Reads until Read returns zero, keeping each 1024-byte buffer and trimming any that came
        /// back short, then copies all pieces into one array of the exact total length. A 2500-byte
        /// stream read in full blocks gives pieces of 1024, 1024 and 452 bytes. Short reads in
        /// mid-stream are handled as well, since each piece keeps only the n bytes actually read.
        /// </summary>
        private static byte[] ReadStream(Stream stream)
        {
            List<byte[]> arrays = new List<byte[]>();
            int cBytes = 0;
            int n;
            do
            {
                byte[] region = new byte[1024];
                n = stream.Read(region, 0, 1024);
                if (n > 0)
                {
                    if (n < 1024)
                    {
                        byte[] cpy = new byte[n];
                        Array.Copy(region, 0, cpy, 0, n);
                        region = cpy;
                    }
                    cBytes += n;
                    arrays.Add(region);
                }
            } while (n > 0);

            // cBytes equals the sum of the piece lengths, so idx ends exactly at bytes.Length.
            byte[] bytes = new byte[cBytes];
            int idx = 0;
            foreach (byte[] cur in arrays)
            {
                Array.Copy(cur, 0, bytes, idx, cur.Length);
                idx += cur.Length;
            }
            return bytes;
        }

        /// <summary>
        /// Loads an image with no cache. File URIs are opened from LocalPath and any other scheme
        /// is fetched with WebClient. An exception from opening, reading or decoding ends up in
        /// error with a null image, and the stream and client are released in finally either way.
        /// </summary>
        internal static Image ImageFromURI(Uri imageURI, out Exception error)
        {
            error = null;
            Image img = null;

            WebClient client = null;
            Stream stream = null;
            try
            {
                if (imageURI.IsFile)
                {
                    stream = new FileStream(imageURI.LocalPath, FileMode.Open, FileAccess.Read);
                }
                else
                {
                    client = new WebClient();
                    stream = client.OpenRead(imageURI.ToString());
                }

                if (null != stream)
                {
                    // The bytes are buffered into a MemoryStream before Image.FromStream because a
                    // GDI+ image needs its stream for as long as the image lives, while the file
                    // or network stream is closed in the finally block below.
                    byte[] bytes = ReadStream(stream);
                    MemoryStream memStream = new MemoryStream(bytes);
                    img = Image.FromStream(memStream);
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            finally
            {
                if (null != stream)
                {
                    stream.Close();
                }
                if (null != client)
                {
                    client.Dispose();
                }
            }
            return img;
        }

        /// <summary>
        /// Passes a null base, so imageURI is taken as absolute or else relative to the current
        /// directory, and then loads through the cached overload.
        /// </summary>
        internal static Image ImageFromURI(string imageURI, out Exception error, ImageCache imageCache)
        {
            Uri uri = FormattedTextUtils.CreateURI(null, imageURI, out error);
            if (null != uri)
            {
                return FormattedTextUtils.ImageFromURI(uri, out error, imageCache);
            }
            return null;
        }

        /// <summary>
        /// A cache hit returns the stored image with error null and loads nothing. On a miss the
        /// image is loaded and stored under the URI even if the load failed; null is then stored,
        /// and later lookups for the same key return null with no error.
        /// </summary>
        internal static Image ImageFromURI(Uri imageURI, out Exception error, ImageCache imageCache)
        {
            error = null;
            Image img;
            if (null == imageCache ||
                !imageCache.GetCachedImage(imageURI, out img))
            {
                img = FormattedTextUtils.ImageFromURI(imageURI, out error);
                if (null != imageCache)
                {
                    imageCache.CacheImage(imageURI, img);
                }
            }
            return img;
        }

        /// <summary>
        /// Grows a rectangle over every element's Rect; an empty sequence returns Rectangle.Empty.
        /// </summary>
        internal static Rectangle UnionElemRects(IEnumerable<UIElement> elems)
        {
            Rectangle rect = Rectangle.Empty;
            foreach (UIElement elem in elems)
            {
                rect = Rectangle.Union(rect, elem.Rect);
            }
            return rect;
        }

        /// <summary>
        /// A null object is of no type; otherwise the check uses its runtime type.
        /// </summary>
        internal static bool IsObjectOfType(object obj, Type type)
        {
            return null != obj && FormattedTextUtils.IsObjectOfType(obj.GetType(), type);
        }

        /// <summary>
        /// True when objectType is typeToCheck, derives from it or implements it.
        /// </summary>
        internal static bool IsObjectOfType(Type objectType, Type typeToCheck)
        {
            return objectType == typeToCheck || typeToCheck.IsAssignableFrom(objectType);
        }

        /// <summary>
        /// Discards the parse error, so callers see only a null result.
        /// </summary>
        internal static NodeBase ParseToNode(string formattedText)
        {
            Exception e;
            return ParseToNode(formattedText, out e);
        }

        /// <summary>
        /// Returns null when parsing reports an error or yields nothing; otherwise the result is
        /// never the root block itself.
        /// </summary>
        internal static NodeBase ParseToNode(string formattedText, out Exception error)
        {
            ParsedFormattedTextValue parsed = ParsedFormattedTextValue.ParseFormattedText(formattedText, out error);
            if (null != error || null == parsed)
            {
                return null;
            }

            // since the parse always creates a root block node, extract the single child (if there is one)
            NodeBase root = parsed.RootNode;
            if (!root.HasChildNodes || root.HasSingleChild)
            {
                return root.FirstChildNode;
            }

            // there are multiple child nodes, wrap them in an unbound span
            List<NodeBase> nodes = new List<NodeBase>();
            // The children are copied into a list first so span.AddChildNode is not called while
            // root.ChildNodes is still being enumerated.
            foreach (NodeBase child in root.ChildNodes)
            {
                nodes.Add(child);
            }
            NodeSpan span = new NodeSpan();
            foreach (NodeBase child in nodes)
            {
                span.AddChildNode(child);
            }
            return span;
        }

        /// <summary>
        /// Sentinel for "no point" with both coordinates at int.MinValue; a new Point is built on
        /// each access, so callers test for it with ==.
        /// </summary>
        internal static Point NullPoint
        {
            get
            {
                return new Point(int.MinValue, int.MinValue);
            }
        }

        /// <summary>
        /// Overwrites every slot of arr with val in place; an empty array is left as it is.
        /// </summary>
        internal static void Initialize(int[] arr, int val)
        {
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = val;
            }
        }

        /// <summary>
        /// Converts plain text into edit nodes. When Parser.SplitString yields pieces, each piece
        /// equal to Parser.NEW_LINE becomes a NodeBreakLine and every other piece goes through a
        /// recursive call, and that list is returned without the trimming below. Otherwise the text
        /// is split into leading space, body and trailing space, and the body is cut at runs of
        /// several spaces.
        /// </summary>
        internal static List<NodeBase> CreateNodesForTextList(string text, bool createOnlyIfMultiple)
        {
            List<NodeBase> nodes;
            if (text != null)
            {
                string[] lines = Parser.SplitString(text, Parser.NEW_LINE);
                if (lines != null && lines.Length > 0)
                {
                    nodes = new List<NodeBase>();
                    for (int i = 0; i < lines.Length; i++)
                    {
                        if (lines[i] == Parser.NEW_LINE)
                        {
                            nodes.Add(new NodeBreakLine());
                        }
                        else
                        {
                            // Passing false makes the recursive call return a list rather than the
                            // null allowed when createOnlyIfMultiple is true, which AddRange would
                            // reject.
                            nodes.AddRange(CreateNodesForTextList(lines[i], false));
                        }
                    }
                    return nodes;
                }
            }

            string leadingSpace, trailingSpace;
            text = Parser.TrimStringHelper(text, out leadingSpace, out trailingSpace);
            string[] toks = null != text ? Parser.SplitAtMultipleConsecutiveSpaces(text) : null;

            // With createOnlyIfMultiple, the caller gets null when there is no leading space, no
            // trailing space and no token array, meaning the text would become at most one plain
            // NodeText.
            if (createOnlyIfMultiple && null == leadingSpace && null == trailingSpace && null == toks)
            {
                return null;
            }

            nodes = new List<NodeBase>();

            if (null != leadingSpace && leadingSpace.Length > 0)
            {
                nodes.Add(new NodeEditSpace(leadingSpace.Length));
            }

            // Tokens that start with whitespace become NodeEditSpace nodes sized by their length,
            // and the rest become NodeText. Leading space of length 2 with tokens "a", three
            // spaces and "b" gives EditSpace(2), Text a, EditSpace(3), Text b.
            if (null != toks && toks.Length > 0)
            {
                for (int i = 0; i < toks.Length; i++)
                {
                    string tok = toks[i];
                    NodeBase n = Parser.IsWhiteSpace(tok, 0) ? (NodeBase)new NodeEditSpace(tok.Length) : (NodeBase)new NodeText(tok);
                    nodes.Add(n);
                }
            }
            else if (null != text && text.Length > 0)
            {
                // Without tokens, the whole trimmed text becomes one NodeText.
                nodes.Add(new NodeText(text));
            }

            if (null != trailingSpace && trailingSpace.Length > 0)
            {
                nodes.Add(new NodeEditSpace(trailingSpace.Length));
            }
            return nodes;
        }

        internal static ISpellCheckTarget GetSpellCheckerTarget(FormattedTextEditInfo editInfo)
        {
            return editInfo.SpellCheckerTarget;
        }

        /// <summary>
        /// Scales brightness by shadeBy relative to its current value and clamps it to 0..1, so
        /// brightness 0.5 darkened by 0.2 becomes 0.4. If clamping leaves the brightness unchanged,
        /// the call retries in the opposite direction with half the factor, so pure white
        /// brightened by 0.2 is instead darkened by 0.1 to 0.9. The color is rebuilt from the
        /// original hue and saturation.
        /// </summary>
        internal static Color GetShadeHelper(Color baseColor, float shadeBy, bool darken)
        {
            // fetch initial brightness
            float oldBrightness = baseColor.GetBrightness();

            // compute new brightness
            float newBrightness = Math.Max(0, Math.Min(1f, oldBrightness + ((darken ? -1 : +1) * oldBrightness * shadeBy)));

            // bounds check - nothing to do
            if (newBrightness == oldBrightness)
            {
                // near black or white colors get shaded in the opposite direction instead
                if (0 != shadeBy)
                {
                    return GetShadeHelper(baseColor, shadeBy/2, !darken);
                }
                return baseColor;
            }

            return Infragistics.Shared.XPItemColor.ColorFromHLS(baseColor.GetHue(), newBrightness, baseColor.GetSaturation());
        }

        /// <summary>
        /// Filtering is lazy: nothing is tested until the result is enumerated, and each
        /// enumeration tests the underlying items again.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<T> FilterIn<T>( System.Collections.Generic.IEnumerable<T> items, IMeetsCriteria<T> criteria )
        {
            return new MeetsCriteriaEnumerable<T>(items, criteria);
        }

        /// <summary>
        /// Keeps the items the criteria reject by wrapping the criteria in MeetsCriteriaComplement.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<T> FilterOut<T>( System.Collections.Generic.IEnumerable<T> items, IMeetsCriteria<T> criteria )
        {
            return new MeetsCriteriaEnumerable<T>(items, new MeetsCriteriaComplement<T>(criteria));
        }

        /// <summary>
        /// Inverts another criteria object, consulting it on every call.
        /// </summary>
        internal class MeetsCriteriaComplement<T> : IMeetsCriteria<T>
        {
            IMeetsCriteria<T> i;
            
            internal MeetsCriteriaComplement( IMeetsCriteria<T> i ) { this.i = i; }

            public bool MeetsCriteria( T item )
            {
                return !i.MeetsCriteria(item);
            }
        }

        /// <summary>
        /// Combines several criteria with OR or AND and stops at the first one that decides: the
        /// first true under OR, the first false under AND. When none decides, the result is false
        /// under OR and true under AND, which is also what an empty array gives.
        /// </summary>
        internal class MeetsCriteriaChain<T> : IMeetsCriteria<T>
        {
            IMeetsCriteria<T>[] arr;
            bool combineUsingOr;

            internal MeetsCriteriaChain( IMeetsCriteria<T> x, IMeetsCriteria<T> y, bool combineUsingOr ) : this(new IMeetsCriteria<T>[]{x, y}, combineUsingOr) { }
            internal MeetsCriteriaChain( IMeetsCriteria<T>[] arr, bool combineUsingOr ) { this.arr = arr; this.combineUsingOr = combineUsingOr; }

            public bool MeetsCriteria( T item )
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    bool b = arr[i].MeetsCriteria(item);
                    if (combineUsingOr)
                    {
                        if (b)
                        {
                            return true;
                        }
                    } 
                    else
                    {
                        if (!b)
                        {
                            return false;
                        }
                    }
                }
                return !combineUsingOr;
            }
        }

        /// <summary>
        /// Accepts every item except the one instance given; since T is a reference type, !=
        /// compares references, so an equal but distinct object still passes.
        /// </summary>
        internal class MeetsCriteriaExcludeSingleItem<T> : IMeetsCriteria<T> where T: class
        {
            T item;
            internal MeetsCriteriaExcludeSingleItem(T item) { this.item = item; } 

            public bool MeetsCriteria(T o)
            {
                return item != o;
            }
        }

        /// <summary>
        /// Wraps a source enumerator and advances it past every item the criteria reject; Current
        /// returns the item stored by MoveNext.
        /// </summary>
        internal class MeetsCriteriaEnumerator<T> : System.Collections.Generic.IEnumerator<T>
        {
            System.Collections.Generic.IEnumerator<T> enumerator;
            IMeetsCriteria<T> meetsCriteriaCallback;
            T currentItem;

            internal MeetsCriteriaEnumerator( System.Collections.Generic.IEnumerator<T> enumerator, IMeetsCriteria<T> meetsCriteriaCallback )
            {
                this.enumerator = enumerator;
                this.meetsCriteriaCallback = meetsCriteriaCallback;
            }

            #region IEnumerator<T> Members

            /// <summary>
            /// Resets the source and clears the stored item so Current holds no stale value.
            /// </summary>
            public void Reset()
            {
                enumerator.Reset();
                currentItem = default(T);
            }

            /// <summary>
            /// Reads until an item passes or the source ends: for the source 1, 2, 3, 4 and a
            /// criteria accepting even numbers, the first call reads 1 and 2 and returns true with
            /// 2 as Current.
            /// </summary>
            public bool MoveNext()
            {
                do
                {
                    // get next item, check for enumeration end
                    if (!enumerator.MoveNext())
                    {
                        return false;
                    }
                    currentItem = enumerator.Current;
                } while (!this.meetsCriteriaCallback.MeetsCriteria(this.currentItem));
                return true;
            }

            #endregion

            #region IEnumerator<T> Members

            T System.Collections.Generic.IEnumerator<T>.Current
            {
                get
                {
                    return this.currentItem;
                }
            }

            /// <summary>
            /// Disposing releases the wrapped source enumerator.
            /// </summary>
            void IDisposable.Dispose()
            {
                enumerator.Dispose();
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get
                {
                    return ((System.Collections.Generic.IEnumerator<T>)this).Current;
                }
            }

            #endregion
        }

        /// <summary>
        /// Holds a sequence and a criteria; each GetEnumerator call starts a new filtered pass over
        /// a fresh source enumerator.
        /// </summary>
        internal class MeetsCriteriaEnumerable<T> : System.Collections.Generic.IEnumerable<T>
        {
            System.Collections.Generic.IEnumerable<T> e;
            IMeetsCriteria<T> i;

            internal MeetsCriteriaEnumerable(System.Collections.Generic.IEnumerable<T> e, IMeetsCriteria<T> i)
            {
                this.e = e;
                this.i = i;
            }

            /// <summary>
            /// Combines an array of criteria through MeetsCriteriaChain before filtering.
            /// </summary>
            internal MeetsCriteriaEnumerable(System.Collections.Generic.IEnumerable<T> e, IMeetsCriteria<T>[] criteria, bool combineUsingOr) : this(e, new MeetsCriteriaChain<T>(criteria, combineUsingOr)) { }
            #region IEnumerable<T> Members

            System.Collections.Generic.IEnumerator<T> System.Collections.Generic.IEnumerable<T>.GetEnumerator()
            {
                return new MeetsCriteriaEnumerator<T>(this.e.GetEnumerator(), this.i);
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((System.Collections.Generic.IEnumerable<T>)this).GetEnumerator();
            }

            #endregion
        }

        /// <summary>
        /// Passes items whose runtime type is the given type or derives from or implements it; null
        /// items fail.
        /// </summary>
        internal class MeetsCriteria_Type<T> : IMeetsCriteria<T>
        {
            private System.Type type;

            internal MeetsCriteria_Type(System.Type type)
            {
                this.type = type;
            }

            public bool MeetsCriteria(T item)
            {
                return FormattedTextUtils.IsObjectOfType(item, this.type);
            }
        }

        /// <summary>
        /// Enumerates an element and then all its descendants depth first, each parent before its
        /// children: for R with children A (holding A1) and B, the order is R, A, A1, B.
        /// </summary>
        internal class TrivialDescendantEnumerable : System.Collections.Generic.IEnumerable<UIElement>
        {
            UIElement elem;

            internal TrivialDescendantEnumerable(UIElement elem)
            {
                this.elem = elem;
            }

            #region IEnumerable<UIElement> Members

            System.Collections.Generic.IEnumerator<UIElement> System.Collections.Generic.IEnumerable<UIElement>.GetEnumerator()
            {
                return new TrivialDescendantEnumerator(this.elem);
            }

            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((System.Collections.Generic.IEnumerable<UIElement>)this).GetEnumerator();
            }

            #endregion

            /// <summary>
            /// index is -1 before the first MoveNext, which yields elem itself and stores its child
            /// collection. Later calls hand out children by index, and a child with children of its
            /// own gets a nested enumerator that runs until it is exhausted.
            /// </summary>
            class TrivialDescendantEnumerator : System.Collections.Generic.IEnumerator<UIElement>
            {
                UIElement elem;
                int index;
                UIElementsCollection childElems;
                System.Collections.Generic.IEnumerator<UIElement> childEnumerator;
                UIElement current;

                internal TrivialDescendantEnumerator(UIElement elem)
                {
                    this.elem = elem;
                    this.Reset();
                }

                #region IEnumerator<UIElement> Members

                public void Reset()
                {
                    this.index = -1;
                    this.childElems = null;
                    this.childEnumerator = null;
                    this.current = null;
                }

                public bool MoveNext()
                {
                    // Clearing current first makes the method return false once the children run
                    // out.
                    this.current = null;
                    if (null != this.childEnumerator)
                    {
                        if (this.childEnumerator.MoveNext())
                        {
                            this.current = childEnumerator.Current;
                            return true;
                        }
                        this.childEnumerator = null;
                    }

                    if (this.index >= 0)
                    {
                        if (null != this.childElems && this.index < childElems.Count)
                        {
                            UIElement child = this.childElems[this.index++];
                            if (child.HasChildElements)
                            {
                                // The recursive call succeeds at once, because a fresh nested
                                // enumerator first yields its own root, the child.
                                this.childEnumerator = new TrivialDescendantEnumerator(child);
                                return this.MoveNext();
                            } else
                            {
                                this.current = child;
                            }
                        }
                    }
                    else
                    {
                        this.index = 0;
                        // A leaf gets a null collection, so the next call finds nothing and ends
                        // the walk.
                        this.childElems = this.elem.HasChildElements ? this.elem.ChildElements : null;
                        this.current = this.elem;
                    }
                    return null != this.current;
                }

                UIElement System.Collections.Generic.IEnumerator<UIElement>.Current
                {
                    get
                    {
                        return this.current;
                    }
                }

                void IDisposable.Dispose()
                {
                }

                #endregion

                #region IEnumerator Members

                object System.Collections.IEnumerator.Current
                {
                    get
                    {
                        return ((System.Collections.Generic.IEnumerator<UIElement>)this).Current;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Yields the UI elements attached to a node's cached line items, skipping null line items
        /// and null elements, then does the same for each child node recursively, so a parent's
        /// elements come before its children's. The work runs lazily as the caller enumerates.
        /// </summary>
        internal class CachedElementIterator : IEnumerable<UIElement>
        {
            NodeBase node;

            internal CachedElementIterator( NodeBase node )
            {
                this.node = node;
            }

            #region IEnumerable<UIElement> Members

            IEnumerator<UIElement> IEnumerable<UIElement>.GetEnumerator()
            {
                for (int i = 0; i < this.node.CachedLineItems.Count; i++)
                {
                    LineItem liCur = this.node.CachedLineItems[i];
                    if (null != liCur)
                    {
                        UIElement elem = liCur.Elem;
                        if (null != elem)
                        {
                            yield return elem;
                        }
                    }
                }

                foreach (NodeBase child in node.ChildNodes)
                {
                    foreach (UIElement elem in new CachedElementIterator(child))
                    {
                        yield return elem;
                    }
                }
            }
            #endregion

            #region IEnumerable Members

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return ((IEnumerable<UIElement>)this).GetEnumerator();
            }
            #endregion
        }

        /// <summary>
        /// Rewrites a parsed node tree in place. It drops empty or redundant formatting nodes,
        /// merges neighbours with equal styles, and joins adjacent text and space nodes. Each
        /// node's children are minimized before the node, and every phase repeats until it stops
        /// changing that node.
        /// </summary>
        internal class ParseTreeMinimizer
        {
            enum Phase
            {
                MergeFormattingNodesWithChild,
                MergeSiblingFormattingNodes,
                MergeSiblingTextNodes,
                RemoveNOOPNodes,
            }

            private ParseTreeMinimizer() { }

            /// <summary>
            /// Set only by RemoveNode; every rewrite in the phases ends with some node being
            /// removed, so this records whether anything changed.
            /// </summary>
            private bool treeChanged;

            private void RemoveNode(NodeBase n)
            {
                n.RemoveSelf();
                this.treeChanged = true;
            }

            /// <summary>
            /// Entry point that minimizes the children of n, not n itself, and reports whether any
            /// node was removed.
            /// </summary>
            internal static bool MinimizeParseTree(NodeBase n)
            {
                ParseTreeMinimizer ptm = new ParseTreeMinimizer();
                ptm.MinimizeChildren(n);
                return ptm.treeChanged;
            }

            /// <summary>
            /// The next sibling is read after Minimize(cur), because the phases may have merged
            /// cur's old next sibling into cur and removed it. When cur itself was removed, the
            /// walk resumes from the sibling after the node visited before it, or from the first
            /// child when cur was the first one visited.
            /// </summary>
            private void MinimizeChildren(NodeBase n)
            {
                NodeBase lastMinimized = null;

                NodeBase predecessor = null;
                for (NodeBase cur = n.FirstChildNode; null != cur; cur = predecessor )
                {
                    bool nodeRemoved = this.Minimize(cur);
                    if (nodeRemoved)
                    {
                        predecessor = lastMinimized != null ? lastMinimized.NextSiblingNode : n.FirstChildNode;
                    }
                    else
                    {
                        predecessor = cur.NextSiblingNode;
                    }
                    lastMinimized = cur;
                }
            }

            /// <summary>
            /// The phases run in a fixed order, with RemoveNOOPNodes both first and last, and once
            /// one of them decides n must go the rest are skipped. If n survives but something
            /// changed, its children are minimized again, since merges may have moved nodes under n
            /// or altered them. Returns whether n was removed.
            /// </summary>
            private bool Minimize(NodeBase n)
            {
                // first minimize the children
                this.MinimizeChildren(n);

                bool removeNode = false;
                bool changedTree = false;

                // A skipped call does not assign its out argument, so a true removeNode from an
                // earlier phase survives to the removal check.
                changedTree |= !removeNode && this.MinimizeLoop(n, Phase.RemoveNOOPNodes, out removeNode);
                changedTree |= !removeNode && this.MinimizeLoop(n, Phase.MergeSiblingFormattingNodes, out removeNode);
                changedTree |= !removeNode && this.MinimizeLoop(n, Phase.MergeFormattingNodesWithChild, out removeNode);
                changedTree |= !removeNode && this.MinimizeLoop(n, Phase.MergeSiblingTextNodes, out removeNode);
                changedTree |= !removeNode && this.MinimizeLoop(n, Phase.RemoveNOOPNodes, out removeNode);

                if (removeNode)
                {
                    this.RemoveNode(n);
                } 
                else if (changedTree)
                {
                    // the tree changed, so minimize the children once more
                    this.MinimizeChildren(n);
                }

                return removeNode;
            }

            /// <summary>
            /// Reruns one phase while it reports a change and stops early once it asks for n's
            /// removal. A phase that asks for removal without changing the tree ends the loop at
            /// once, and removeNode carries that request out.
            /// </summary>
            private bool MinimizeLoop(NodeBase n, Phase phase, out bool removeNode)
            {
                bool changedTree = false;
                while (this.Minimize(n, phase, out removeNode))
                {
                    changedTree = true;
                    if (removeNode) break;
                }
                return changedTree;
            }

            /// <summary>
            /// Span nodes supply their own Style, and other nodes supply their span equivalent.
            /// That equivalent may be null, and a null makes the merge and removal rules below pass
            /// over the node.
            /// </summary>
            static StyleInfo GetSpanEquivalentHelper(NodeBase n)
            {
                return n is NodeSpan ? n.Style : n.GetSpanEquivalent();
            }

            /// <summary>
            /// Applies one phase to n and returns whether it changed the tree. Other nodes are
            /// removed here directly, but removing n itself is requested through removeNode and
            /// left to the caller.
            /// </summary>
            private bool Minimize(NodeBase n, Phase phase, out bool removeNode)
            {
                bool changedTree = false;
                removeNode = false;
                NodeBase p = n.Parent;
                NodeBase sibling = n.NextSiblingNode;

                switch (phase)
                {
                    case Phase.MergeFormattingNodesWithChild:
                        if (n.IsFormattingNode && n.HasSingleChild && n.FirstChildNode.IsFormattingNode)
                        {
                            NodeBase cur = n.FirstChildNode;
                            // When the child is a span, n's style is folded into the child's style
                            // and n is dropped. Otherwise, when n is a span, the child's span
                            // equivalent absorbs n's style and becomes n's style, and the child is
                            // removed. The first argument to MergeStyles is the style that is
                            // kept.
                            if (cur is NodeSpan)
                            {
                                StyleInfo si = GetSpanEquivalentHelper(n);
                                if (null != si)
                                {
                                    // move styling info, remove self
                                    StyleInfo.MergeStyles((cur).Style, si);
                                    removeNode = true;
                                }
                            }
                            else if (n is NodeSpan)
                            {
                                StyleInfo si = GetSpanEquivalentHelper(cur);
                                if (null != si)
                                {
                                    // move styling info, but remove only the intermediate node
                                    StyleInfo.MergeStyles(si, n.Style);
                                    n.Style = si;
                                    this.RemoveNode(cur);
                                    changedTree = true;
                                }
                            }
                        }
                        break;

                    case Phase.RemoveNOOPNodes:
                        // Besides no-op nodes, a formatting node is dropped when its
                        // span-equivalent style is a subset of a formatting parent's span
                        // equivalent, or of the style resolved for its parent, since it then adds
                        // no formatting of its own.
                        if (IsNodeNOOP(n))
                        {
                            removeNode = true;
                        }

                        if (false == removeNode && n.IsFormattingNode)
                        {
                            if (null != p && p.IsFormattingNode)
                            {
                                StyleInfo si = GetSpanEquivalentHelper(n);
                                StyleInfo psi = null != si ? GetSpanEquivalentHelper(p) : null;
                                if (null != si && null != psi && si.IsSubsetOf(psi))
                                {
                                    removeNode = true;
                                }
                            }

                            if (false == removeNode && null != p)
                            {
                                StyleInfo si = GetSpanEquivalentHelper(n);
                                if (null != si)
                                {
                                    StyleInfo fp = StyleInfo.ResolveStyle(p);
                                    if (null != fp && si.IsSubsetOf(fp))
                                    {
                                        removeNode = true;
                                    }
                                }
                            }
                        }
                        break;

                    case Phase.MergeSiblingTextNodes:
                        // Only exact types are merged, not subclasses. Text followed by text is
                        // joined, two NodeNBSP or two NodeEditSpace nodes add up their counts, and
                        // a single edit space between words is folded into the neighbouring text.
                        if (n is NodeText && sibling is NodeText)
                        {
                            Type thisT = n.GetType();
                            Type otherT = sibling.GetType();

                            if (typeof(NodeText) == thisT && typeof(NodeText) == otherT)
                            {
                                NodeText textThis = n as NodeText;
                                NodeText otherText = sibling as NodeText;
                                textThis.Text = Parser.Join(textThis.Text, otherText.Text);
                                this.RemoveNode(otherText);
                                changedTree = true;
                            }
                            else if (typeof(NodeNBSP) == thisT && typeof(NodeNBSP) == otherT)
                            {
                                ((NodeNBSP)n).SpaceCount += ((NodeNBSP)sibling).SpaceCount;

                                ((NodeNBSP)sibling).SpaceCount = 0;
                                this.RemoveNode(sibling);

                                changedTree = true;
                            }
                            else if (typeof(NodeEditSpace) == thisT && typeof(NodeEditSpace) == otherT)
                            {
                                ((NodeEditSpace)n).SpaceCount += ((NodeEditSpace)sibling).SpaceCount;
                                ((NodeEditSpace)sibling).SpaceCount = 0;
                                this.RemoveNode(sibling);
                                changedTree = true;
                            }
                            else if (typeof(NodeText) == thisT && typeof(NodeEditSpace) == otherT)
                            {
                                // Text absorbs a following one-space edit space only when the text
                                // does not end with a space and the next non-formatting node in
                                // the block is non-empty text that does not begin with one.
                                // "Hello", one space, "world" becomes "Hello " and "world", which
                                // a later pass of this loop can join if they are siblings.
                                NodeEditSpace spNext = sibling as NodeEditSpace;
                                NodeText successor = GetSuccessor(sibling) as NodeText;
                                NodeText prevText = n as NodeText;
                                if (1 == spNext.SpaceCount && false == Parser.EndsWithSpace(prevText.Text) && successor != null && false == string.IsNullOrEmpty(successor.Text) && false == Parser.BeginsWithSpace(successor.Text))
                                {
                                    // up the previous node's text to contain the trailing edit space
                                    prevText.Text += spNext.Text;
                                    this.RemoveNode(spNext);
                                    changedTree = true;
                                }
                            }
                            else if (typeof(NodeEditSpace) == thisT && typeof(NodeText) == sibling.GetType())
                            {
                                // The mirror case prepends an edit space of at most one space to
                                // the following text and removes the space node through
                                // removeNode. This happens only when the nearest text before it in
                                // the same block does not end with a space.
                                NodeEditSpace prevSp = n as NodeEditSpace;
                                NodeText nextText = sibling as NodeText;
                                if (prevSp.SpaceCount <= 1 && false == string.IsNullOrEmpty(nextText.Text) && false == Parser.BeginsWithSpace(nextText.Text))
                                {
                                    NodeText predecessor = GetPredecessor(prevSp) as NodeText;
                                    if (predecessor != null && false == Parser.EndsWithSpace(predecessor.Text))
                                    {
                                        nextText.Text = prevSp.Text + nextText.Text;
                                        removeNode = true;
                                    }
                                }
                            }
                        }
                        break;

                    case Phase.MergeSiblingFormattingNodes:
                        // merges the next sibling into this node when both formatting nodes
                        // have equal span equivalents
                        if (null != sibling && n.IsFormattingNode && sibling.IsFormattingNode)
                        {
                            bool isEquiv = false;
                            StyleInfo siThis = GetSpanEquivalentHelper(n);
                            // The sibling's span equivalent is fetched only when n has one, and if
                            // either is null the two nodes are not merged.
                            StyleInfo siOther = null != siThis ? GetSpanEquivalentHelper(sibling) : null;
                            if (null != siThis && null != siOther)
                            {
                                isEquiv = StyleInfo.Equals(siThis, siOther);
                            }

                            if (isEquiv)
                            {
                                NodeBase.MoveChildren(n, sibling);

                                // cut this node out of the parse tree
                                this.RemoveNode(sibling);
                                changedTree = true;
                            }
                        }
                        break;
                    default:
                        break;
                }
                return changedTree;
            }

            /// <summary>
            /// Returns the first non-formatting node after n in document order, looking at n's
            /// descendants, then later siblings, then the parent's later siblings; reaching a block
            /// node ends the search with null.
            /// </summary>
            static NodeBase GetSuccessor(NodeBase n)
            {
                NodeBase successor = null;
                GetSuccessor(n, ref successor, false);
                return successor;
            }

            /// <summary>
            /// trivial chooses where the search starts: at n itself when true, at n's first child
            /// when false. Each helper returns true once the search is settled, with or without a
            /// successor, and callers stop there.
            /// </summary>
            private static bool GetSuccessor(NodeBase n, ref NodeBase successor, bool trivial)
            {
                if (n != null)
                {
                    // see if first child is the successor
                    if (GetTrivialDescendantSuccessor(trivial ? n : n.FirstChildNode, ref successor))
                    {
                        return true;
                    }

                    // what about siblings
                    if (GetSiblingSuccessor(n, ref successor))
                    {
                        return true;
                    }

                    // maybe the parent's sibling is the successor (recursive up the tree)
                    if (GetSiblingSuccessor(n.Parent, ref successor))
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>
            /// Walks the siblings after n, checking each one together with its leading descendants,
            /// and returns false when the siblings run out before the search is settled.
            /// </summary>
            internal static bool GetSiblingSuccessor(NodeBase n, ref NodeBase successor)
            {
                while (n != null)
                {
                    // if this is a block, stop without a successor as the next sibling is unrelated to the caller
                    if (n is NodeBlock)
                    {
                        return true;
                    }

                    // walk our siblings
                    n = n.NextSiblingNode;

                    // since this node is a sibling, pass true to the trivial bool param so that the sibling itself is checked
                    if (GetSuccessor(n, ref successor, true))
                    {
                        return true;
                    }
                }
                return false;
            }

            /// <summary>
            /// A null n leaves the search open. For a formatting node whose first child is a text
            /// node, that text node becomes the successor.
            /// </summary>
            internal static bool GetTrivialDescendantSuccessor(NodeBase n, ref NodeBase successor)
            {
                // check for null first - this is the base case
                if (n == null)
                {
                    return false;
                }

                if (n is NodeBlock)
                {
                    // a block element ends the search without a successor
                    return true;
                }

                // if this isn't a formatting node, it's going to be the successor 
                if (!n.IsFormattingNode)
                {
                    successor = n;
                    return true;
                }

                // if the first child node is the successor, return it
                if (GetSuccessor(n.FirstChildNode, ref successor, true))
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Steps back over formatting nodes only, and a result in a different block than n is
            /// rejected, so the space merge above never looks across a block boundary.
            /// </summary>
            static NodeBase GetPredecessor(NodeBase n)
            {
                // find the first non formatting node that's not a block
                NodeBase predecessor = null != n ? n.GetPredecessor() : null;
                while (null != predecessor && predecessor.IsFormattingNode)
                {
                    predecessor = predecessor.GetPredecessor();
                }

                return null == predecessor || predecessor is NodeBlock || n.BlockNode != predecessor.BlockNode ? null : predecessor;
            }

            /// <summary>
            /// A node is a no-op when it is a formatting node without children, a span with no
            /// style or with a style whose ShouldSerialize returns false, or a text node whose text
            /// Parser.IsNullOrEmpty accepts.
            /// </summary>
            internal static bool IsNodeNOOP(NodeBase n)
            {
                if (!n.HasChildNodes && n.IsFormattingNode)
                {
                    return true;
                }

                if (n is NodeSpan)
                {
                    if (!n.HasStyle || !n.Style.ShouldSerialize())
                    {
                        return true;
                    }
                }

                if (n is NodeText && Parser.IsNullOrEmpty(((NodeText)n).Text))
                {
                    return true;
                }

                return false;
            }
        }

    }
}
