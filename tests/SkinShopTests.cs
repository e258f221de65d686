using System;
using System.Linq;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SkinShopTests
{
    // Creates T on a new inactive object, sets its fields as a scene would; activates it unless told not to.
    private static T Make<T>(bool active, params (string name, object value)[] fields) where T : Component
    {
        var go = new GameObject(typeof(T).Name);
        go.SetActive(false);
        T component = go.AddComponent<T>();
        foreach (var field in fields)
        {
            Fields.Set(component, field.name, field.value);
        }
        go.SetActive(active);
        return component;
    }

    private static GameObject Obj(string name = "Obj", bool active = false)
    {
        var go = new GameObject(name);
        go.SetActive(active);
        return go;
    }

    private static TextMeshProUGUI Label()
    {
        var label = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        label.transform.SetParent(new GameObject("Parent").transform);
        return label;
    }

    private static void Ads()
    {
        Make<ManagerAds>(true, ("apiInfor", new ApiInfor { IsUseReward = true, RewardId = "rewarded" }));
        Make<SaveData>(true);
        Engine.Step();
    }

    [Fact]
    public void ShopTabsAndDetailsShowAndOwnedPetsKeepTheirMarks()
    {
        Engine.Reset();
        PlayerPrefs.SetInt("Dog", 1);
        GameObject[] Many(int n) => Enumerable.Range(0, n).Select(i => Obj("O" + i, true)).ToArray();
        GameObject pet = Obj("Pet", true);
        for (int i = 0; i < 11; i++)
        {
            Obj("Child" + i).transform.SetParent(pet.transform);
        }
        shopController shop = Make<shopController>(true, ("shop", Many(2)), ("btnShop", Many(2)), ("btnShopSelected", Many(2)), ("detailPet", new[] { pet }),
            ("detailItem", Many(1)), ("detailCombo", Many(1)), ("detailGold", Obj()), ("detailStamina", Obj()), ("Pet", new[] { "Dog" }));
        Engine.Step();
        Assert.False(pet.activeSelf);

        shop.btnShopSelect(1);
        shop.btn_detailPet(0);
        Assert.True(shop.shop[1].activeSelf && !shop.shop[0].activeSelf && shop.btnShopSelected[1].activeSelf && !shop.btnShop[1].activeSelf);
        Assert.True(pet.activeSelf && pet.transform.GetChild(5).gameObject.activeSelf && pet.transform.GetChild(10).gameObject.activeSelf);
        shop.btnXPet(0);
        Assert.False(pet.activeSelf);
    }

    [Fact]
    public void PanelsCloseAtTheEndOfTheirHideAnimation()
    {
        Engine.Reset();
        var special = Make<SpecialPanel>(true, ("animator", Obj("Anim").AddComponent<Animator>()));
        special.ClosePanelAnim();
        Assert.True(((Animator)typeof(SpecialPanel).GetField("animator", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(special)).GetBool("Hide"));
        special.Close();
        Assert.False(special.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void CoinRequestGivesItsCoinsForAnAdAtHomeAndInStickClash(bool stickClash)
    {
        Engine.Reset();
        Ads();
        var animator = Obj("Anim").AddComponent<Animator>();
        TextMeshProUGUI text = Label();
        var request = Make<CoinRequestUI>(true, ("coinText", text), ("animator", animator), ("gameRemote", new GameRemote { RequestCoinCount = 150 }));
        Assert.Equal("+150", text.text);

        if (stickClash)
        {
            request.GetCoinAdsStickClash();
        }
        else
        {
            request.GetCoinsAdsHome();
        }

        Assert.Equal(stickClash ? 0 : 150, SaveData.Instance.Coin);
        Assert.Equal(stickClash ? 150 : 0, DataStickClashController.Instance().Coin);
        Assert.True(animator.GetBool("Close"));
    }

    private static PetUIManager Pets(PetItemUI[] items)
    {
        var data = ScriptableObject.CreateInstance<PetsScriptableObject>();
        data.listPettInfo = new[]
        {
            new PetInfo { idPet = 0, namePet = "Dog", numberAds = 2, description = "Barks" },
            new PetInfo { idPet = 1, namePet = "Pig", numberAds = 0, coinPerSecValues = 3 }
        };
        (string, object)[] fields =
        {
            ("petItemUIs", items), ("dataPets", data), ("skeletonPets", Obj().AddComponent<SkeletonGraphic>()), ("skeletonPlayer", Obj().AddComponent<SkeletonGraphic>()),
            ("skeletonCoinPets", Obj().AddComponent<SkeletonGraphic>()), ("headB25", Obj()), ("btnHandTutorial", Obj()), ("coinCanCollecText", Label()),
            ("txt_NamePetProfile", Label()), ("txt_DescriptionProfile", Label()), ("txt_ValueAdsProfile", Label()), ("txt_ValuePerCoins", Label()),
            ("btn_Ads", Obj()), ("btn_Select", Obj()), ("btn_UnSelect", Obj()), ("objPerCoins", Obj()), ("glowCircleVFX", Obj()),
            ("lineProgress", Obj().AddComponent<RectTransform>()), ("progress", Obj()), ("vfx", Obj().AddComponent<ParticleSystem>()),
            ("animator", Obj().AddComponent<Animator>())
        };
        return Make<PetUIManager>(true, fields);
    }

    private static PetItemUI PetTile()
    {
        return Make<PetItemUI>(true, ("img_Box", Obj().AddComponent<Image>()), ("sprite_Select", new Sprite()), ("sprite_Defaul", new Sprite()),
            ("tickUse", Obj()), ("img_Pet", Obj().AddComponent<Image>()));
    }

    private static bool Active(PetUIManager pets, string field)
    {
        return ((GameObject)typeof(PetUIManager).GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(pets)).activeSelf;
    }

    [Fact]
    public void APetUnlocksByAdsThenIsSelectedAndUnselectedWithItsTileMarked()
    {
        Engine.Reset();
        Ads();
        PetItemUI[] tiles = { PetTile(), PetTile() };
        PetUIManager pets = Pets(tiles);
        GameObject tick = (GameObject)typeof(PetItemUI).GetField("tickUse", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tiles[0]);
        Assert.True(Active(pets, "btn_Ads") && Active(pets, "btnHandTutorial"));

        pets.ClickBtnAds();
        Assert.True(Active(pets, "btn_Ads") && !Active(pets, "btnHandTutorial"));
        pets.ClickBtnAds();
        Assert.True(Active(pets, "btn_Select") && !Active(pets, "btn_Ads") && Active(pets, "glowCircleVFX"));
        Engine.Run(2f);
        Assert.False(Active(pets, "glowCircleVFX"));

        pets.ClickBtnSelect();
        Assert.Equal(0, PetUIManager.PetUsing);
        Assert.True(tick.activeSelf && Active(pets, "btn_UnSelect"));
        pets.ClickBtnUnSelect();
        Assert.Equal(-1, PetUIManager.PetUsing);
        Assert.False(tick.activeSelf);

        tiles[1].ClickItem();
        Assert.Equal(1, pets.indexIdPetSelect);
        pets.ClosePanelAnim();
        pets.ClosePanel();
        Assert.False(pets.gameObject.activeSelf);
    }

    [Fact]
    public void TheCoinPetEarnsItsCoinsPerSecondUntilClaimed()
    {
        Engine.Reset();
        Ads();
        PlayerPrefs.SetInt(PetUIManager.PetUsingKey, 1);
        PetUIManager.lastTimes = DateTime.Now.AddSeconds(-10).ToString("o");
        PetUIManager pets = Pets(new PetItemUI[0]);
        Engine.Step();

        pets.ClaimCoin();

        Assert.InRange(SaveData.Instance.Coin, 30, 33);
        Assert.Equal(0, pets.CoinCanCollect());
        PetUIManager.lastTimes = null;
    }
}
