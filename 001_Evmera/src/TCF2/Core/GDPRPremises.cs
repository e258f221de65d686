using UnityEngine;

namespace Evmera.TCF2.Core
{
    /// <summary>
    /// The GDPR consent a scene holds: whether the player is under the age of consent.
    /// </summary>
    public class GDPRPremises : Singleton<GDPRPremises>
    {
        [SerializeField] private bool isUnderAge;

        public bool IsUnderAge => isUnderAge;
    }
}
