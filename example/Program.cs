// The start: plays Unity's part. It registers the scenes on the start path (the splash, then the
// main menu with the menu's objects, then the first level), starts the engine with the splash,
// taps the menu's play button as a player would, runs a few seconds of game time and prints what
// the program logged, what the menu showed and which scene is active.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private static Button tapToPlay;

    public static void Main()
    {
        Engine.AddScene("Splash", () => new GameObject("Splash").AddComponent<SplashController>());
        Engine.AddScene(SceneName.MAIN_MENU, BuildMainMenu);
        Engine.AddScene("level01", () => { });
        SceneManager.activeSceneChanged += (from, to) => Console.WriteLine($"scene: {from.name} -> {to.name} at {Time.time:F2} s");
        Engine.Start("Splash");
        Engine.Run(3f);
        PrintMenu();
        Console.WriteLine("tap: play");
        tapToPlay.onClick.Invoke();
        Engine.Run(2f);
        Console.WriteLine($"active scene: {SceneManager.GetActiveScene().name}");
    }

    // The main menu scene: the game's data and loader, the fader, and the menu with its buttons,
    // texts and popups, their fields set as the scene sets them.
    private static void BuildMainMenu()
    {
        var gameObject = new GameObject("GameController");
        gameObject.SetActive(false);
        gameObject.AddComponent<GameController>().playerData.level = 1;
        gameObject.SetActive(true);
        new GameObject("SaveData").AddComponent<SaveData>();
        var ads = new GameObject("ManagerAds");
        ads.SetActive(false);
        Set(ads.AddComponent<ManagerAds>(), "apiInfor", new ApiInfor { IsUseReward = true, IsUseInterstitial = true, RewardId = "rewarded", InterstitialId = "interstitial" });
        ads.SetActive(true);
        new GameObject("SceneMgr").AddComponent<SceneMgr>();
        var fader = new GameObject("Fader");
        fader.SetActive(false);
        Set(new GameObject("UIController").AddComponent<UIController>(), "fader", fader);

        var menuObject = new GameObject("MainMenu");
        menuObject.SetActive(false);
        var menu = menuObject.AddComponent<MainMenuManager>();
        foreach (string name in new[] { "completedObjects", "failedObject", "playButton", "tapToPlayButton", "confetti", "doubleReward", "dailyRewardPopup", "boxGroupPanel", "specialOfferPopup" })
        {
            var child = new GameObject(name);
            child.SetActive(false);
            child.transform.SetParent(menuObject.transform);
            Set(menu, name, child);
        }
        foreach (string name in new[] { "doubleRewardText", "timePackOfferText", "levelText", "magnetTimeRewardText", "coinAdsText" })
        {
            var group = new GameObject(name + "Group");
            group.transform.SetParent(menuObject.transform);
            var text = new GameObject(name).AddComponent<TextMeshProUGUI>();
            text.transform.SetParent(group.transform);
            Set(menu, name, text);
        }
        tapToPlay = Get(menu, "tapToPlayButton").AddComponent<Button>();
        tapToPlay.onClick.AddListener(() => menu.PlayGame());
        menuObject.SetActive(true);
    }

    private static void PrintMenu()
    {
        var menu = UnityEngine.Object.FindObjectOfType<MainMenuManager>();
        string Text(string name) => ((TMP_Text)typeof(MainMenuManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu)).text;
        Console.WriteLine($"menu: {Text("levelText")}, coins by ad {Text("coinAdsText")}, magnet {Text("magnetTimeRewardText")}, time pack {Text("timePackOfferText")}");
        Console.WriteLine($"menu: tap to play shown {Get(menu, "tapToPlayButton").activeSelf}, daily reward open {Get(menu, "dailyRewardPopup").activeSelf}");
    }

    private static GameObject Get(MainMenuManager menu, string name)
    {
        return (GameObject)typeof(MainMenuManager).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu);
    }

    private static void Set(object target, string name, object value)
    {
        target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }
}
