using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The player in a level, read as instance and ShareInstance: its HP, the revive protection, the
/// respawn at the active checkpoint, and the skins and skills it owns, saved in PlayerPrefs.
/// </summary>
public class PlayerController : SingletonMonoBehaviour<PlayerController>, IWeight
{
    public const string SKIN = "Skin";

    [Serializable]
    public class Skin
    {
        public string name;
        public bool unlocked;
        public bool using1;
    }

    [Serializable]
    public class Skill
    {
        public string name;
        public bool acquired;
    }

    public Transform cameraTarget;
    public int maxHp = 300;
    public int hp = 300;
    public bool isDead;
    public string currentSkin;
    public string currentSkill;

    public Dictionary<string, Skin> dictSkin = new Dictionary<string, Skin>();
    public Dictionary<string, Skill> dictSkill = new Dictionary<string, Skill>();

    [SerializeField] private List<Skin> skins = new List<Skin>();
    [SerializeField] private List<Skill> skills = new List<Skill>();

    private float protectionTimeLeft;

    public static PlayerController ShareInstance => Instance;

    /// <summary>
    /// The load the player puts on a rope elevator it stands on.
    /// </summary>
    public float weight => 1f;

    public bool IsProtected => protectionTimeLeft > 0f;

    /// <summary>
    /// The player's state as bosses read and set it: DEATH while dead.
    /// </summary>
    public TypeState state
    {
        get => isDead ? TypeState.DEATH : TypeState.IDLE;
        set => isDead = value == TypeState.DEATH;
    }

    public Transform TF => transform;

    public UnitAnimation GetUnitAnimation()
    {
        return GetComponent<UnitAnimation>();
    }

    /// <summary>
    /// A boss's hit: HitDame from where the player stands, knocked back when the push is not zero.
    /// </summary>
    public void SetTakeDame(int dame, Vector2 knockBack, Transform attacker, string effect)
    {
        HitDame(dame, transform.position, knockBack != Vector2.zero);
    }

    public override void Awake()
    {
        base.Awake();
        foreach (Skin skin in skins)
        {
            skin.unlocked = skin.unlocked || PlayerPrefs.GetInt(SKIN + "_" + skin.name, 0) == 1;
            dictSkin[skin.name] = skin;
        }
        foreach (Skill skill in skills)
        {
            skill.acquired = skill.acquired || PlayerPrefs.GetInt("Skill_" + skill.name, 0) == 1;
            dictSkill[skill.name] = skill;
        }
    }

    private void Update()
    {
        if (protectionTimeLeft > 0f)
        {
            protectionTimeLeft -= Time.deltaTime;
        }
    }

    public void recoverHP(int value)
    {
        hp = Mathf.Min(maxHp, hp + value);
    }

    /// <summary>
    /// Takes damage unless protected; at 0 HP the player dies.
    /// </summary>
    public void HitDame(int dame, Vector3 fromPos, bool knockBack)
    {
        if (isDead || IsProtected)
        {
            return;
        }
        hp = Mathf.Max(0, hp - dame);
        if (hp == 0)
        {
            isDead = true;
            UIController.instance.CharacterDie();
        }
    }

    public void SetReviveProtection(float time)
    {
        protectionTimeLeft = time;
    }

    /// <summary>
    /// Puts the player back at the level's active checkpoint.
    /// </summary>
    public void RegisterPlayerRespawn()
    {
        transform.position = LevelManager.instance.GetCheckPointPos();
    }

    public void ResetAfterRevive()
    {
        hp = maxHp;
        isDead = false;
    }

    public Skill FindSkill(string key)
    {
        dictSkill.TryGetValue(key, out Skill skill);
        return skill;
    }

    /// <summary>
    /// The skill at this index is acquired and becomes the player's skill.
    /// </summary>
    public void PlayerAction_AfterSkillCollected(int skillIndex, Sprite avatar)
    {
        Skill skill = dictSkill.ElementAt(skillIndex).Value;
        skill.acquired = true;
        currentSkill = skill.name;
        UpdateSave();
    }

    /// <summary>
    /// Unlocks the skin at this index and wears it; the callback gets false when it was owned.
    /// </summary>
    public void PlayerAction_AfterSkinCollected(int skinIndex, Sprite avatar, Action<bool> callBack)
    {
        Skin skin = dictSkin.ElementAt(skinIndex).Value;
        if (skin.unlocked)
        {
            callBack?.Invoke(false);
            return;
        }
        skin.unlocked = true;
        foreach (Skin other in dictSkin.Values)
        {
            other.using1 = other == skin;
        }
        currentSkin = skin.name;
        UpdateSave();
        callBack?.Invoke(true);
    }

    /// <summary>
    /// Saves the player's level, owned skins and acquired skills.
    /// </summary>
    public static void UpdateSave()
    {
        if (GameController.instance != null)
        {
            PlayerPrefs.SetInt("level", GameController.instance.playerData.level);
        }
        if (Instance == null)
        {
            return;
        }
        foreach (Skin skin in Instance.dictSkin.Values)
        {
            PlayerPrefs.SetInt(SKIN + "_" + skin.name, skin.unlocked ? 1 : 0);
        }
        foreach (Skill skill in Instance.dictSkill.Values)
        {
            PlayerPrefs.SetInt("Skill_" + skill.name, skill.acquired ? 1 : 0);
        }
    }
}
