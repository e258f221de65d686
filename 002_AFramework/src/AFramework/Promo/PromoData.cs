/*
 * Holds one promotion's game, link, media URLs and local file paths, and reports whether it can be
 * shown: both name and link must be set and at least one downloaded image or video must exist on
 * disk. The equality operators compare object identity rather than field values.
 */
using System;
using System.IO;
using UnityEngine;

namespace AFramework.Promo
{
    [Serializable]
    public class PromoData
    {
        // Fields
        public string game_name;
        public string location;
        public int max_stage;
        public string width;
        public string height;
        public string videoUrl;
        public string imageUrl;
        public string promoUrl;
        public string VideoFileDownloaded;
        public string ImageFileDownloaded;
        private Texture mCacheTexture;

        /// <summary>
        /// A promo can show once it names its game and link and its image or video is on disk.
        /// </summary>
        public bool IsValid()
        {
            // File.Exists returns false for a null or empty path, so an entry with no download
            // path recorded counts as invalid.
            return !string.IsNullOrEmpty(game_name) && !string.IsNullOrEmpty(promoUrl)
                && (File.Exists(ImageFileDownloaded) || File.Exists(VideoFileDownloaded));
        }

        public Texture GetImageTexture(bool cache)
        {
            return null;
        }

        public static bool operator ==(PromoData left, PromoData right)
        {
            // ReferenceEquals avoids calling this operator again. Two separate instances with
            // identical fields compare unequal, and two nulls compare equal.
            return ReferenceEquals(left, right);
        }

        public static bool operator !=(PromoData left, PromoData right)
        {
            return !(left == right);
        }
    }
}
