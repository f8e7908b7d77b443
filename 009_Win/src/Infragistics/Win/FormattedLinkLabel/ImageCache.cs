/*
 * Caches images in memory, keyed by the path and query of their URI, so that later lookups with an
 * equal path and query find the stored image. Every method derives its key through GetKey, and
 * callers first cache an image, then test for it, read it or clear it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace Infragistics.Win.FormattedLinkLabel
{
    internal class ImageCache
    {
        #region Member Variables

        private Hashtable table = new Hashtable();

        #endregion //Member Variables

        #region Constructor

        internal ImageCache()
        {
        }
        #endregion //Constructor

        #region GetKey (Private Static)

        static private object GetKey(Uri uri)
        {
            return uri.PathAndQuery;
        }
        #endregion //GetKey (Private Static)

        #region CacheImage

        internal void CacheImage(Uri uri, Image img)
        {
            table[GetKey(uri)] = img;
        }
        #endregion //CacheImage

        #region IsImageCached

        internal bool IsImageCached(Uri uri)
        {
            return table.ContainsKey(GetKey(uri));
        }
        #endregion //IsImageCached

        #region ClearCachedImage

        internal void ClearCachedImage(Uri uri)
        {
            object key = GetKey(uri);

            if (table.ContainsKey(key))
                table.Remove(key);
        }
        #endregion //ClearCachedImage

        #region GetCachedImage

        internal Image GetCachedImage(Uri uri)
        {
            // Yields null both for a missing key and for a stored value that is not an Image.
            return table[GetKey(uri)] as Image;
        }
        /// <summary>
        /// Returns true whenever the key is present, even if the stored value is null or not an
        /// Image, in which case img is null.
        /// </summary>
        internal bool GetCachedImage(Uri uri, out Image img)
        {
            img = null;
            object key = GetKey(uri);

            if (table.ContainsKey(key))
            {
                img = table[GetKey(uri)] as Image;
                return true;
            }

            return false;
        }
        #endregion //GetCachedImage
    }
}
