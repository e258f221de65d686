/*
 * Builds an active unit GameObject from a configuration. Public Create overloads check the
 * optional mesh, texture or sprite against the configuration's render type. They return null after
 * logging an error when the check fails. Overloads without a name draw one from a static counter.
 * Build then adds the renderer for the render type and the unit component for the unit type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evmera.AdUnit;

public static class UnitFactory
{
    private const string TextureRenderTypeError = "Impossible to set texture to {0} render type";

    private const string MeshRenderTypeError = "Impossible to set mesh to {0} render type";

    private const string TextureValidationError = "Default texture did not pass validation";

    private const string ObjectNameFormat = "AdUnit-{0}";

    /// <summary>
    /// Shared by all calls and starts at 100000, so the first generated name is "AdUnit-100000",
    /// then "AdUnit-100001".
    /// </summary>
    private static int unitCounter;

    /// <summary>
    /// A 200 x 100 pixel texture therefore becomes a sprite 2 x 1 world units in size.
    /// </summary>
    private const float PixelsPerUnit = 100f;

    private const uint SpriteExtrude = 0u;

    /// <summary>
    /// Centres the sprite on the object's position.
    /// </summary>
    private static Vector2 spritePivot;

    static UnitFactory()
    {
        unitCounter = 100000;
        spritePivot = new Vector2(0.5f, 0.5f);
    }

    public static GameObject Create(UnitConfiguration config)
    {
        return Create(config, NextName());
    }

    public static GameObject Create(UnitConfiguration config, string gameObjectName)
    {
        return Build(config, gameObjectName, null, null);
    }

    public static GameObject Create(UnitConfiguration config, Mesh mesh)
    {
        return Create(config, mesh, NextName());
    }

    /// <summary>
    /// A mesh is taken by the mesh render type only.
    /// </summary>
    public static GameObject Create(UnitConfiguration config, Mesh mesh, string gameObjectName)
    {
        // Any render type other than Mesh is rejected, so callers must handle a null result.
        if (config.RenderType != RenderType.Mesh)
        {
            Debug.LogError(string.Format(MeshRenderTypeError, config.RenderType));
            return null;
        }
        return Build(config, gameObjectName, mesh, null);
    }

    public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture)
    {
        return Create(config, defaultTexture, NextName());
    }

    /// <summary>
    /// The default texture becomes the unit's sprite; its size must suit the unit's ratio.
    /// </summary>
    public static GameObject Create(UnitConfiguration config, Texture2D defaultTexture, string gameObjectName)
    {
        // Rejects a null texture or one whose width and height do not suit the configured ratio.
        // The sprite covers the whole texture and then goes through the sprite overload, which
        // still rejects a Mesh render type.
        if (defaultTexture == null || !SizeConfigurator.IsSizeSuitsTargetRatio(defaultTexture.width, defaultTexture.height, config.Ratio))
        {
            Debug.LogError(TextureValidationError);
            return null;
        }
        Sprite sprite = Sprite.Create(defaultTexture, new Rect(0f, 0f, defaultTexture.width, defaultTexture.height), spritePivot, PixelsPerUnit, SpriteExtrude);
        return Create(config, sprite, gameObjectName);
    }

    public static GameObject Create(UnitConfiguration config, Sprite defaultSprite)
    {
        return Create(config, defaultSprite, NextName());
    }

    /// <summary>
    /// A default sprite is taken by the sprite and UI render types only.
    /// </summary>
    public static GameObject Create(UnitConfiguration config, Sprite defaultSprite, string gameObjectName)
    {
        // Every non-Mesh render type passes this check.
        if (config.RenderType == RenderType.Mesh)
        {
            Debug.LogError(string.Format(TextureRenderTypeError, config.RenderType));
            return null;
        }
        return Build(config, gameObjectName, null, defaultSprite);
    }

    private static string NextName()
    {
        // Post-increment: the name uses the current value, and the counter then moves on by one.
        return string.Format(ObjectNameFormat, unitCounter++);
    }

    /// <summary>
    /// Makes the unit's object with the renderer of its render type and the unit of its type,
    /// which wakes with the configuration set.
    /// </summary>
    private static GameObject Build(UnitConfiguration config, string gameObjectName, Mesh mesh, Sprite sprite)
    {
        var gameObject = new GameObject(gameObjectName);
        // Unity does not wake components on an inactive object. The unit therefore wakes only
        // after SetActive(true), once its configuration is assigned. Reordering these steps would
        // wake it without one.
        gameObject.SetActive(false);
        switch (config.RenderType)
        {
            case RenderType.Mesh:
                // Without a supplied mesh, a grid mesh is generated from the view data.
                gameObject.AddComponent<MeshFilter>().sharedMesh = mesh ?? CreateMesh(config.ViewData);
                gameObject.AddComponent<MeshRenderer>();
                break;
            case RenderType.Sprite:
                // The sprite is null when the object is built from the configuration alone.
                gameObject.AddComponent<SpriteRenderer>().sprite = sprite;
                break;
            case RenderType.UI:
                // Adding RectTransform replaces the plain Transform so that the Image can lay out
                // as UI.
                gameObject.AddComponent<RectTransform>();
                gameObject.AddComponent<Image>().sprite = sprite;
                break;
        }
        // Every type other than InMenu gets an InPlayUnit. The cast throws InvalidCastException if
        // the configuration's class does not match the type it reports.
        if (config.GetUnitType() == UnitType.InMenu)
        {
            gameObject.AddComponent<InMenuUnit>().InMenuConfiguration = (InMenuUnitConfiguration)config;
        }
        else
        {
            gameObject.AddComponent<InPlayUnit>().InPlayConfiguration = (InPlayUnitConfiguration)config;
        }
        gameObject.SetActive(true);
        return gameObject;
    }

    /// <summary>
    /// The generated unit mesh: a 5 x 5 grid on each side (11 x 11 when bent, always two-sided).
    /// </summary>
    private static Mesh CreateMesh(ViewData viewData)
    {
        BendSettings bend = viewData.GetBendSettings();
        // A null BendSettings counts as flat.
        bool bent = bend != null && bend.Bend;
        int columns = bent ? 11 : 5;
        // Bending forces a second side. Vertex counts are 11*11*2 = 242 when bent, 5*5 = 25 when
        // flat and single-sided, and 50 when flat and double-sided.
        int sides = bent || viewData.DoubleSided ? 2 : 1;
        var vertices = new Vector3[columns * columns * sides];
        for (int i = 0; i < vertices.Length; i++)
        {
            // The second side reuses the first side's grid positions, because the index wraps
            // every columns² vertices.
            int cell = i % (columns * columns);
            // Maps column and row to -0.5..0.5 with z = 0. For example, with 5 columns, cell 7 is
            // column 2 and row 1, giving (0, -0.25, 0).
            vertices[i] = new Vector3((float)(cell % columns) / (columns - 1) - 0.5f, (float)(cell / columns) / (columns - 1) - 0.5f, 0f);
        }
        return new Mesh { name = "EvmeraUnitMesh", vertices = vertices };
    }
}
