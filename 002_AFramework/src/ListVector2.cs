/*
 * Serializable wrapper around a list of points, which also exposes their x and y parts as separate
 * lists.
 */
using System;
using System.Collections.Generic;
using Spine;
using Spine.Unity;
using DG.Tweening;
using UnityEngine;

[Serializable]
public class ListVector2 
{
    public List<Vector2> listVector2;
    // The points' x and y, in their order.
    public List<float> x => listVector2.ConvertAll(v => v.x);
    /// <summary>
    /// Each read builds a new list, so changes to it do not reach the points, and a null list
    /// throws.
    /// </summary>
    public List<float> y => listVector2.ConvertAll(v => v.y);

    public ListVector2(List<Vector2> listVector2)
    {
        this.listVector2 = listVector2;
    }
}
