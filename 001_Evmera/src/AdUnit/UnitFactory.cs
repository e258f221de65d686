using UnityEngine;

namespace Evmera.AdUnit;

public static class UnitFactory
{
    /// <summary>
    /// Format strings take the render type as {0}.
    /// </summary>
    private const string TextureRenderTypeError = "Impossible to set texture to {0} render type";

    private const string MeshRenderTypeError = "Impossible to set mesh to {0} render type";

    private const string TextureValidationError = "Default texture did not pass validation";

    /// <summary>
    /// Name used when no explicit name is given, e.g. "AdUnit-100000".
    /// </summary>
    private const string ObjectNameFormat = "AdUnit-{0}";

    /// <summary>
    /// Starts at 100000 so generated names keep six digits until 999999.
    /// </summary>
    private static int unitCounter;

    /// <summary>
    /// Sprite scale: a 200-pixel-wide texture becomes 2 world units wide.
    /// </summary>
    private const float PixelsPerUnit = 100f;

    private const uint SpriteExtrude = 0u;

    /// <summary>
    /// Centre pivot, so sprites are placed around their middle.
    /// </summary>
    private static Vector2 spritePivot;

    /// <summary>
    /// Counter and pivot are set once, before first use of the factory.
    /// </summary>
    static UnitFactory()
    {
        unitCounter = 100000;
        spritePivot = new Vector2(0.5f, 0.5f);
    }

    /// <summary>
    /// Each overload currently returns null; callers must check before using the result.
    /// </summary>
    public static GameObject Create(UnitConfiguration config)
    {
        return null;
    }

    public static GameObject Create(UnitConfiguration config, string gameObjectName)
    {
        return null;
    }

    public static GameObject Create(UnitConfiguration config, Mesh mesh)
    {
        return null;
    }

    public static GameObject Create(UnitConfiguration config, Mesh mesh, string gameObjectName)
    {
        return null;
    }

    public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture)
    {
        return null;
    }

    public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture, string gameObjectName)
    {
        return null;
    }

    public static GameObject Create(UnitConfiguration config, Sprite defaultSprite)
    {
        return null;
    }

    public static GameObject Create(UnitConfiguration config, Sprite defaultSprite, string gameObjectName)
    {
        return null;
    }
}
