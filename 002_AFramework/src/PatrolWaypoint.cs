/*
 * Waypoint that carries a stop chance, a stop duration and a variation for that duration.
 */
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

public class PatrolWaypoint : MonoBehaviour {

    public float StopProbability;
    public float StopDuration;
    public float StopDurationVariation;

}
