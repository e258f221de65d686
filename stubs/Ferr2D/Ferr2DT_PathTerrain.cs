// Stand-in for Ferr2D's path terrain: the vertex colour its mesh is built with. Build paints the
// colour on the terrain's renderer.
using UnityEngine;

public class Ferr2DT_PathTerrain : MonoBehaviour
{
    public Color vertexColor = Color.white;

    public void Build(bool aFullBuild = true)
    {
        Renderer meshRenderer = GetComponent<Renderer>();
        if (meshRenderer != null)
        {
            meshRenderer.material.color = vertexColor;
        }
    }
}
