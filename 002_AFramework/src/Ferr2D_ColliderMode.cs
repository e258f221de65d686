/// <summary>
/// Collider kinds a path can build, with None for building no collider.
/// </summary>
public enum Ferr2D_ColliderMode
{ None, Polygon2D, Edge2D, Mesh3D }
