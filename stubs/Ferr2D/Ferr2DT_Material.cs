// Stand-in for the Ferr2D terrain asset: a terrain material.
using UnityEngine;

public class Ferr2DT_Material : ScriptableObject
{
}
