/*
 * Supplies the factory type that the EvmeraSettings singleton base is parameterized with.
 */
using Evmera.Utility.Misc;
using UnityEngine;

namespace Evmera
{
    public class EvmeraSettingsFactory : SOFactory<EvmeraSettings>
    {
    }
}
