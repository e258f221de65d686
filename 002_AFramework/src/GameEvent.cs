using UnityEngine;

/// <summary>
/// The data sent with dispatched events.
/// </summary>
public static class GameEvent
{
    /// <summary>
    /// A special weapon starts (active) or stops.
    /// </summary>
    public class ActiveOrStopSpecialWeapon
    {
        public GameObject weapon;
        public bool active;

        public ActiveOrStopSpecialWeapon(GameObject weapon, bool active)
        {
            this.weapon = weapon;
            this.active = active;
        }
    }
}
