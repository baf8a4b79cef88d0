/*
 * Caches loaded images in a Hashtable keyed by a URI's text up to and including the query, so URIs
 * that differ only in the fragment share one entry; a stored null counts as cached.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using System;
    using System.Drawing;
    using System.Collections;

    internal class ImageCache
    {
        Hashtable table = new Hashtable();

        internal ImageCache() { }

        /// <summary>
        /// The key is the scheme, authority, path and query, so images on different hosts or
        /// with different schemes get separate slots.
        /// </summary>
        private static object GetKey(Uri uri)
        {
            return uri.GetLeftPart(UriPartial.Query);
        }

        internal void CacheImage(Uri uri, Image img)
        {
            this.table[GetKey(uri)] = img;
        }

        internal bool IsImageCached(Uri uri)
        {
            return this.table.ContainsKey(GetKey(uri));
        }

        internal void ClearCachedImage(Uri uri)
        {
            object key = GetKey(uri);
            if (this.table.ContainsKey(key))
            {
                this.table.Remove(key);
            }
        }

        /// <summary>
        /// Returns null both when the key is absent and when null was stored; the overload with an
        /// out parameter tells these apart.
        /// </summary>
        internal Image GetCachedImage(Uri uri)
        {
            return (Image)this.table[GetKey(uri)];
        }

        internal bool GetCachedImage(Uri uri, out Image img)
        {
            img = null;
            object key = GetKey(uri);
            if (this.table.ContainsKey(key))
            {
                img = (Image)this.table[GetKey(uri)];
                return true;
            }
            return false;
        }
    }
}
