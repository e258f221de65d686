using System;
using System.Collections.Generic;
using System.Linq;
using Evmera;
using Evmera.AdUnit;
using Evmera.AdUnit.Renderer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SdkAdUnitsTests : IDisposable
{
    private readonly List<Action> unsubscribe = new List<Action>();

    public SdkAdUnitsTests()
    {
        Engine.Reset();
    }

    public void Dispose()
    {
        unsubscribe.ForEach(a => a());
    }

    private static T Config<T>(float size, UnitRatio ratio, RenderType renderType = RenderType.Mesh, WidthHeight match = WidthHeight.Width) where T : UnitConfiguration, new()
    {
        var config = new T { ViewData = new ViewData { Size = size, Ratio = ratio, MatchWidthOrHeight = match } };
        Fields.Set(config, "renderType", renderType);
        return config;
    }

    private static Mesh MeshOf(int vertices) => new Mesh { vertices = new Vector3[vertices] };

    /// <summary>A unit as a scene holds it: its renderer's components, then the unit with its configuration.</summary>
    private static T PlaceUnit<T>(UnitConfiguration config, Mesh mesh = null) where T : BaseUnit
    {
        var go = new GameObject("Unit");
        go.SetActive(false);
        if (config.RenderType == RenderType.Mesh)
        {
            go.AddComponent<MeshFilter>().sharedMesh = mesh ?? MeshOf(50);
            go.AddComponent<MeshRenderer>();
        }
        else if (config.RenderType == RenderType.Sprite)
        {
            go.AddComponent<SpriteRenderer>();
        }
        else
        {
            go.AddComponent<RectTransform>();
            go.AddComponent<Image>();
        }
        T unit = go.AddComponent<T>();
        Fields.Set(unit, "configuration", config);
        go.SetActive(true);
        return unit;
    }

    private List<BaseUnit> Heard(Action<Action<BaseUnit>> add, Action<Action<BaseUnit>> remove)
    {
        var heard = new List<BaseUnit>();
        Action<BaseUnit> listener = heard.Add;
        add(listener);
        unsubscribe.Add(() => remove(listener));
        return heard;
    }

    [Fact]
    public void UnitsInASceneTakeTheirRendererKeepTheirRatioAndShowThePlaceholder()
    {
        var activated = Heard(a => EvmeraEvents.UnitActivated += a, a => EvmeraEvents.UnitActivated -= a);
        InPlayUnit world = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(3.88f, UnitRatio.Landscape));
        InMenuUnit menu = PlaceUnit<InMenuUnit>(Config<InMenuUnitConfiguration>(1f, UnitRatio.Portrait, RenderType.UI, WidthHeight.Height));

        Assert.Equal(new BaseUnit[] { world, menu }, activated);
        Assert.Equal(UnitType.InPlay, world.UnitType);
        Assert.IsType<MeshUnitRenderer>(world.Renderer);
        Assert.Equal(1f, world.transform.localScale.x, 3);
        Assert.Equal(9f / 16f, world.transform.localScale.y, 3);
        Material material = world.GetComponent<MeshRenderer>().sharedMaterial;
        Assert.Equal("ad_placeholder", material.mainTexture.name);
        Assert.Equal("AdUnlitShader", material.shader.name);

        Assert.Equal(UnitType.InMenu, menu.UnitType);
        Assert.Equal(UnitType.InMenu, menu.InMenuConfiguration.GetUnitType());
        Assert.IsType<UIUnitRenderer>(menu.Renderer);
        Assert.Equal(new Vector2(250f * 9f / 16f, 250f), ((RectTransform)menu.transform).sizeDelta);
        Assert.Equal("AdUIShader", menu.GetComponent<Image>().material.shader.name);
    }

    [Fact]
    public void TheFactoryMakesEachKindOfUnitAndRefusesWhatItsRenderTypeCannotTake()
    {
        var meshConfig = Config<InPlayUnitConfiguration>(1f, UnitRatio.Box);
        var spriteConfig = Config<InPlayUnitConfiguration>(2f, UnitRatio.Landscape, RenderType.Sprite);
        var uiConfig = Config<InMenuUnitConfiguration>(1f, UnitRatio.Box, RenderType.UI);
        var landscape = new Texture2D(320, 180) { name = "default" };

        GameObject generated = UnitFactory.Create(meshConfig);
        Assert.StartsWith("AdUnit-", generated.name);
        Assert.Equal(25, generated.GetComponent<MeshFilter>().sharedMesh.vertexCount);
        Assert.True(generated.GetComponent<InPlayUnit>().IsActivated);
        Assert.Equal("Board", UnitFactory.Create(meshConfig, "Board").name);
        Assert.True(UnitFactory.Create(meshConfig, MeshOf(242)).GetComponent<BaseUnit>().IsActivated);
        Assert.Equal("Billboard", UnitFactory.Create(meshConfig, MeshOf(50), "Billboard").name);

        GameObject sprite = UnitFactory.Create(spriteConfig, landscape);
        Assert.IsType<SpriteUnitRenderer>(sprite.GetComponent<InPlayUnit>().Renderer);
        Assert.Equal("default", sprite.GetComponent<SpriteRenderer>().sprite.texture.name);
        Assert.Equal(new Vector3(2f, 1.125f, 1f), sprite.transform.localScale);
        Assert.Equal("Poster", UnitFactory.Create(spriteConfig, landscape, "Poster").name);
        Sprite square = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero);
        Assert.NotNull(UnitFactory.Create(uiConfig, square).GetComponent<InMenuUnit>());
        Assert.Equal("Banner", UnitFactory.Create(uiConfig, square, "Banner").name);

        Assert.Null(UnitFactory.Create(meshConfig, square));
        Assert.Null(UnitFactory.Create(spriteConfig, MeshOf(50)));
        Assert.Null(UnitFactory.Create(spriteConfig, new Texture2D(100, 100)));
        Assert.Contains(Engine.Logs, l => l.message == "Impossible to set texture to Mesh render type");
        Assert.Contains(Engine.Logs, l => l.message == "Impossible to set mesh to Sprite render type");
        Assert.Contains(Engine.Logs, l => l.message == "Default texture did not pass validation");
    }

    [Fact]
    public void TheValidatorRefusesATooSmallSizeAndAMeshNotMadeByTheSdk()
    {
        var failed = Heard(a => EvmeraEvents.UnitActivationFailed += a, a => EvmeraEvents.UnitActivationFailed -= a);
        InPlayUnit flat = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(0f, UnitRatio.Box));
        InPlayUnit foreign = PlaceUnit<InPlayUnit>(Config<InPlayUnitConfiguration>(1f, UnitRatio.Box), MeshOf(24));

        Assert.Equal(new[] { flat, foreign }, failed);
        Assert.False(flat.IsActivated || foreign.IsActivated);
        Assert.Contains(Engine.Logs, l => l.type == LogType.Error && l.message.EndsWith("Size setting is invalid"));
        Assert.Contains(Engine.Logs, l => l.type == LogType.Error && l.message.EndsWith("Evmera generated mesh is required"));
    }
}
