using System;
using UnityEngine;

namespace AFramework.Promo
{
    /// <summary>
    /// Public field names serve as the serialized keys, so renaming one stops it loading from
    /// existing data.
    /// </summary>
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
        /// <summary>
        /// Private and unmarked, so Unity's serializer leaves it out.
        /// </summary>
        private Texture mCacheTexture;

        public bool IsValid()
        {
            return default(bool);
        }

        public Texture GetImageTexture(bool cache)
        {
            return null;
        }

        /// <summary>
        /// Null checks such as data == null also run through this operator.
        /// </summary>
        public static bool operator ==(PromoData left, PromoData right)
        {
            return default(bool);
        }

        public static bool operator !=(PromoData left, PromoData right)
        {
            return default(bool);
        }
    }
}
