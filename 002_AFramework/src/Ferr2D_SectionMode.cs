/*
 * How a path section is drawn: normally, inverted, or not at all.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using Color = UnityEngine.Color;
#pragma warning disable 0618

public enum Ferr2D_SectionMode
{ Normal, Invert, None }
