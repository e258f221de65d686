// Stand-in for the Time-Based Life System asset's lives manager (ExaGames.Common.TimeBasedLifeSystem):
// holds the player's lives; playing a level consumes one.
using UnityEngine;

namespace ExaGames.Common.TimeBasedLifeSystem
{
    public class LivesManager : MonoBehaviour
    {
        [SerializeField] private int lives = 5;

        /// <summary>Takes one life; false when none is left.</summary>
        public bool ConsumeLife()
        {
            if (lives <= 0)
            {
                return false;
            }
            lives--;
            return true;
        }
    }
}
