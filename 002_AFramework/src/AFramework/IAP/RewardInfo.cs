/*
 * Serializable pair of a reward name and its amount.
 */
using System;
using UnityEngine;

namespace AFramework.IAP
{
    [Serializable]
    public class RewardInfo
    {
        public string Name;
        public int Amount;
    }
}
