using System;
using Evmera.Native;
using UnityEngine;

namespace Evmera.Core2
{
    internal interface IPlatformUtils
    {
        string UserAgent();

        string StoreName();

        void AddInitializedHandler(Action handler);

        void RemoveInitializedHandler(Action handler);

        /// <summary>
        /// ApplicationSettings reads the string as the language only when the bool is true.
        /// </summary>
        void RequestSystemLanguage(Action<string, bool, int, string> onSystemLanguageResult);

        NativeIABData GetVolumeData();
    }
}
