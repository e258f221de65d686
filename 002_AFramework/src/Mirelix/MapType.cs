/*
 * Serializable choice between a vertical and a horizontal map layout.
 */
using System;

namespace Mirelix
{
    [Serializable]
    public enum MapType
    {
        Vertical,
        Horizontal
    }
}
