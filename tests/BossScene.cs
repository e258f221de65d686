using System.Linq;
using Spine.Unity;
using UnityEngine;

/// <summary>The level and the bosses the boss tests build, as their scenes hold them.</summary>
public static class BossScene
{
    // The level around a boss: the game, its ads, the player's data and body, the world. No ground
    // holds bodies here, so gravity is off unless a test needs it.
    public static GameObject World()
    {
        Engine.Reset();
        Physics2D.gravity = Vector2.zero;
        new GameObject("Game").AddComponent<GameController>();
        var ads = Inactive("Ads").AddComponent<ManagerAds>();
        Fields.Set(ads, "apiInfor", new ApiInfor { IsUseBanner = true, BannerId = "banner" });
        ads.gameObject.SetActive(true);
        new GameObject("Data").AddComponent<DataManager>().playerData.itemMelee.attack = 30;
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<PlayerController>();
        player.AddComponent<Player>();
        new GameObject("World").AddComponent<WorldGameController>().player = player;
        return player;
    }

    public static GameObject Inactive(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    // A boss as its scene holds it, left inactive for the test's own fields: the skeleton on a
    // child (boss 7 has it on its own object), its animations 1 s long (an event at t s for
    // "Name:event@t", 0.5 s without @) and the anim_ fields naming them; a trigger body, a
    // 400-wide HP bar, and the fields given.
    public static T Boss<T>(string[] anims, params (string field, object value)[] fields) where T : BossBase
    {
        var go = Inactive(typeof(T).Name);
        var spine = (typeof(T) == typeof(Boss_07) ? go : Inactive("Spine")).AddComponent<SkeletonAnimation>();
        if (spine.gameObject != go)
        {
            spine.transform.SetParent(go.transform);
            spine.gameObject.SetActive(true);
        }
        spine.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        var data = spine.skeletonDataAsset.GetSkeletonData(false);
        go.AddComponent<BoxCollider2D>().isTrigger = true;
        var body = go.AddComponent<Rigidbody2D>();
        T boss = go.AddComponent<T>();
        foreach (string spec in anims.Concat(new[] { "Animation1", "Idle" }))
        {
            string[] parts = spec.Split(':');
            var events = parts.Skip(1).Select(e => e.Split('@')).Select(e => new Spine.Event(e.Length > 1 ? float.Parse(e[1], System.Globalization.CultureInfo.InvariantCulture) : 0.5f, new Spine.EventData(e[0]))).ToArray();
            if (!data.Animations.Any(a => a.Name == parts[0]))
            {
                data.Animations.Add(new Spine.Animation(parts[0], 1f, events));
            }
            if (typeof(T).GetField("anim_" + parts[0], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
            {
                Fields.Set(boss, "anim_" + parts[0], parts[0]);
            }
        }
        var bar = new GameObject("Bar").AddComponent<RectTransform>();
        bar.sizeDelta = new Vector2(400f, 20f);
        Fields.Set(boss, "skeletonAnimation", spine);
        Fields.Set(boss, "rb2", body);
        Fields.Set(boss, "heathValue", bar);
        Fields.Set(boss, "bossHeath", 100f);
        Fields.Set(boss, "objCoinKillBoss", Inactive("Coin"));
        foreach (var (field, value) in fields)
        {
            Fields.Set(boss, field, value);
        }
        return boss;
    }

    public static Transform At(float x, float y = 0f)
    {
        var t = new GameObject("Point").transform;
        t.position = new Vector3(x, y, 0f);
        return t;
    }

    public static string Anim(BossBase boss, int track = 0) => boss.GetComponentInChildren<SkeletonAnimation>().AnimationState.GetCurrent(track)?.ToString();

    // The animations track 0 plays in turn over the seconds, stopping once the last one wanted
    // starts.
    public static string Watch(BossBase boss, float seconds, string until = null)
    {
        var seen = new System.Collections.Generic.List<string>();
        for (float t = 0f; t < seconds && (until == null || seen.LastOrDefault() != until); t += 1f / 60f)
        {
            Engine.Step();
            if (Anim(boss) != seen.LastOrDefault())
            {
                seen.Add(Anim(boss));
            }
        }
        return string.Join(" ", seen);
    }

    // The player's sword, on the boss's right, touching the boss's body as a swing does.
    public static void Sword(BossBase boss)
    {
        var sword = new GameObject("Sword") { layer = 12, tag = TagName.Item };
        sword.transform.position = boss.transform.position + Vector3.right;
        sword.AddComponent<StopBulletCtr>();
        Engine.Touch(sword.AddComponent<BoxCollider2D>(), boss.gameObject.AddComponent<BoxCollider2D>());
    }

    public static void Hit(BossBase boss) => boss.TakeDameByPlayer(new object[] { 30, null, Vector2.zero });
}
