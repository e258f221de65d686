using System.Collections.Generic;
using System.Linq;
using Firebase.Analytics;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class WordGameTests
{
    private static T Add<T>(GameObject go, params object[] fields) where T : Component
    {
        T component = go.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            Fields.Set(component, (string)fields[i], fields[i + 1]);
        }
        return component;
    }

    private static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    private static Image Img(GameObject parent, bool enabled = true)
    {
        var go = new GameObject("Image");
        go.transform.SetParent(parent.transform);
        Image image = go.AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    private static TextMeshProUGUI Label()
    {
        var label = new GameObject("Label").AddComponent<TextMeshProUGUI>();
        label.transform.SetParent(new GameObject("Parent").transform);
        return label;
    }

    /// <summary>
    /// Registers "Level", a level of the word CAT as its scene holds it: the word's slots parent
    /// and slot prefab, three letter items and the player; the test loads it.
    /// </summary>
    private static void AddLevel()
    {
        Engine.AddScene("Level", () =>
        {
            player = new GameObject("Player").AddComponent<BoxCollider2D>();
            player.tag = "Player";
            GameObject prefab = Hidden("Slot");
            Add<LetterSlotController>(prefab, "dotweenAnim", prefab.AddComponent<DG.Tweening.DOTweenAnimation>(), "letterDisplayBG", Img(prefab, false), "letterDisplay", Img(prefab, false), "letterDisplayFake", Img(Hidden("Fake")));
            letters = new LetterIngameController[3];
            for (int i = 0; i < 3; i++)
            {
                var item = new GameObject("Letter" + i);
                letters[i] = Add<LetterIngameController>(item, "myCollider", item.AddComponent<BoxCollider2D>(), "displayLetterSpriteRender", item.AddComponent<SpriteRenderer>());
            }
            GameObject manager = Hidden("Word");
            wordParent = new GameObject("WordParent", typeof(RectTransform));
            WordInGameManager word = Add<WordInGameManager>(manager, "wordParentRect", wordParent.GetComponent<RectTransform>(), "listLetterInGameController", letters,
                "letterWordInGame", "CAT".Select((c, i) => new LetterInGameInfo { id = i, letter = c }).ToList());
            word.letterSlotPrefab = prefab;
            word.alphabetSprite = "ACT".Select(c => new AlphabetSprite { letter = c, letterSpriteGreen = new Sprite { name = c + "green" } }).ToArray();
            manager.SetActive(true);
        });
        Load("Level");
    }

    private static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step();
        Engine.Step();
    }

    private static Collider2D player;
    private static LetterIngameController[] letters;
    private static GameObject wordParent;

    private static LetterIngameController Item(int i) => letters[i];

    private static List<LetterSlotController> Slots => wordParent.GetComponentsInChildren<LetterSlotController>(true).ToList();

    private static void Pick(int i)
    {
        Engine.Touch(letters[i].GetComponent<Collider2D>(), player);
    }

    [Fact]
    public void ACollectedLetterShowsInItsSlotAndStaysCollectedInTheNextLevel()
    {
        Engine.Reset();
        AddLevel();
        Assert.Equal("Cgreen", Item(0).GetComponent<SpriteRenderer>().sprite.name);
        Assert.All(Slots, s => Assert.False(s.gameObject.activeSelf));

        LetterIngameController a = Item(1);
        Pick(1);
        Assert.False(a.gameObject.activeSelf);
        LetterSlotController slot = Slots[1];
        Assert.True(slot.gameObject.activeSelf);
        Assert.Equal("Agreen", ((Image)Fields_Get(slot, "letterDisplay")).sprite.name);
        Assert.False(WordInGameManager.Instance.IsWordComplete());

        Load("Level");
        Assert.Equal(new[] { false, true, false }, Slots.Select(s => s.gameObject.activeSelf && ((Image)Fields_Get(s, "letterDisplay")).enabled));
        // The two letters left take the level's first items; the third item is hidden.
        Assert.Equal(new[] { "Cgreen", "Tgreen" }, new[] { 0, 1 }.Select(i => Item(i).GetComponent<SpriteRenderer>().sprite.name));
        Assert.False(letters[2].gameObject.activeSelf);
    }

    private static object Fields_Get(object target, string name) => target.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
}
