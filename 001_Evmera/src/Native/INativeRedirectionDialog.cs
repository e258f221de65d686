/*
 * Asks native code to show a redirection dialog for a URL and to answer through a callback
 * pointer.
 */
using System;
using UnityEngine;

namespace Evmera.Native
{
    public interface INativeRedirectionDialog : INativeClass
    {
        void ShowRedirectionDialog (string url, IntPtr callback);
    }
}
