/*
 * Collider shapes that can be chosen for the caps at a path's ends.
 */
using System.Linq;using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

public enum Ferr2D_CapColliderType
{ Rectangle, Circle, Connected, ConnectedSharp, IntersectionSharp, IntersectionTop, IntersectionEdge }
