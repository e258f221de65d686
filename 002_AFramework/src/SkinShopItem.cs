/*
 * Drives one cell in the skin shop grid. The manager calls SetData with the cell's index and shop
 * type; SetData writes the level label and notification dot, then CheckItem sets the lock, check
 * mark and headB25 from the theme data and saved flags. checkHasSetData records that CheckItem has
 * run, so OnEnable and OnDisable touch the cell only after its first setup. A click hands the
 * index and type back to SkinShopMgr, which updates the preview and buttons.
 */
using System.Collections;
using DG.Tweening;
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static GameExtensions;

public class SkinShopItem : MonoBehaviour
{
    [Header("General")]
    [SerializeField] private SkeletonGraphic playerFire;
    [SerializeField] private Image frameImage;
    [SerializeField] private Sprite lockSprite, clickSprite;
    [SerializeField] private GameObject lockObject, checkObject, headB25, notificationImage;
    [SerializeField] private TextMeshProUGUI unlockLevelInfoText;
    [SerializeField] private SkinShopType skinShopType;
    [SerializeField] private int skinIndex;
    /// <summary>
    /// False until CheckItem first finishes. Before that, skinIndex and skinShopType hold only
    /// their serialized values, so the enable and disable hooks skip their work.
    /// </summary>
    private bool checkHasSetData;

    /// <summary>
    /// Must run before the cell is usable. skinIndex indexes the list for the given type on the
    /// theme, so it has to be in range for that list.
    /// </summary>
    public void SetData(int _index, SkinShopType _skinShopType)
    {
        skinIndex = _index;
        skinShopType = _skinShopType;
        MainThemesData currentTheme = GetSkin();

        notificationImage.SetActive(false);

        if (skinShopType == SkinShopType.Premium)
        {
            unlockLevelInfoText.transform.parent.gameObject.SetActive(false);
        }
        else if (skinShopType == SkinShopType.Rescue)
        {
            // Labels show the stored level plus one, so a level of 4 reads as Lv.5. The dot
            // appears when the unlock level is exactly one above the player's level, that is, when
            // the next level unlocks it.
            unlockLevelInfoText.text = "Lv." + (currentTheme.rescue[skinIndex].level + 1).ToString();
            if (currentTheme.rescue[skinIndex].level == GameController.ShareInstance.playerData.level + 1)
                notificationImage.SetActive(true);
        }
        else if (skinShopType == SkinShopType.Coin)
        {
            int unlockLevel = currentTheme.coin[skinIndex].level;
            unlockLevelInfoText.text = "Lv." + (unlockLevel + 1).ToString();
            // Cell 8 on the coin tab takes its label from rescue entry 9 whenever its own unlock
            // level is below 9. This matches the same swap in SkinShopMgr.CheckSkin.
            if (unlockLevel < 9 && skinIndex == 8)
                unlockLevelInfoText.text = "Lv." + (currentTheme.rescue[9].level + 1).ToString();

            if (unlockLevel == GameController.ShareInstance.playerData.level + 1)
                notificationImage.SetActive(true);
        }
        else if (skinShopType == SkinShopType.Weapon)
        {
            // The label here names the next weapon, not this one: it is the next sibling cell's
            // skinIndex plus one, shown only while that weapon is still locked. The sibling is
            // found by child position, so cells must sit in index order under one parent. It reads
            // whatever skinIndex the sibling holds at that moment.
            SkinShopItem nextWeapon = transform.parent.childCount > skinIndex + 1 ? transform.parent.GetChild(skinIndex + 1).GetComponent<SkinShopItem>() : null;
            if (nextWeapon != null && currentTheme.GetWeapons()[skinIndex + 1].isLocked)
            {
                unlockLevelInfoText.text = "Lv." + (nextWeapon.skinIndex + 1).ToString();
                unlockLevelInfoText.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                unlockLevelInfoText.transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            unlockLevelInfoText.transform.parent.gameObject.SetActive(false);
        }

        CheckItem();
    }

    /// <summary>
    /// Refreshes on every re-show, so the lock and check state follow changes made while the cell
    /// was hidden.
    /// </summary>
    private void OnEnable()
    {
        if (checkHasSetData)
        {
            CheckItem();
        }
    }

    private void OnDisable()
    {
        // Because the lock is hidden on disable, CheckItem's weapon branch finds it inactive when
        // the cell is shown again and takes the plain SetActive path. The shrink tween therefore
        // plays only for a cell that stayed active with its lock showing.
        if (checkHasSetData)
        {
            if (lockObject)
                lockObject.SetActive(false);
        }
    }

    /// <summary>
    /// Recomputes the display state for the current type and also writes unlock state back. Premium
    /// entries are marked unlocked unconditionally, coin entries have their saved flag set to
    /// isUnlocked, and rescue entries change only in memory.
    /// </summary>
    private void CheckItem()
    {
        MainThemesData currentTheme = GetSkin();

        switch (skinShopType)
        {
            case SkinShopType.Premium:
                // Every premium cell counts as owned as soon as it is checked. Cell 0 also marks
                // the whole theme as default, and that default flag, saved under the theme name,
                // drives the check mark.
                currentTheme.premium[skinIndex].isUnlocked = true;
                lockObject.SetActive(false);


                GameData.SetDataBool(currentTheme.premium[skinIndex].themeName, true);

                if (skinIndex == 0)
                    currentTheme.isDefault = true;

                GameData.SetDataBool(currentTheme.themeName, currentTheme.isDefault);
                checkObject.SetActive(currentTheme.isDefault);
                // headB25 shows here only when rescue entry 1's flag is saved, the theme is not
                // default, and the theme name matches the one literal tested.
                headB25.SetActive(GameData.GetDataBool(currentTheme.rescue[1].themeName) && !currentTheme.isDefault && currentTheme.themeName == "FBLifeFemaleTheme");

                break;
            case SkinShopType.Rescue:
                // An entry unlocks once the player's level reaches the entry's level. For example,
                // entry level 3 unlocks at player level 3 and still shows its lock at player level
                // 2.
                if (currentTheme.rescue[skinIndex].level <= GameController.ShareInstance.playerData.level)
                {
                    currentTheme.rescue[skinIndex].isUnlocked = true;
                    lockObject.SetActive(false);
                }
                else
                {
                    lockObject.SetActive(true);
                }


                bool skinOn = GameData.GetDataBool(currentTheme.rescue[skinIndex].themeName);
                checkObject.SetActive(skinOn);

                headB25.SetActive(skinOn && currentTheme.themeName == "FBLifeFemaleTheme");
                break;
            case SkinShopType.Coin:
                if (currentTheme.coin[skinIndex].level <= GameController.ShareInstance.playerData.level)
                {
                    currentTheme.coin[skinIndex].isUnlocked = true;
                    lockObject.SetActive(false);
                }
                else
                    lockObject.SetActive(true);

                // Writing isUnlocked into the saved flag and then reading it back means the check
                // mark follows ownership by level for coin skins.
                GameData.SetDataBool(currentTheme.coin[skinIndex].themeName, currentTheme.coin[skinIndex].isUnlocked);

                skinOn = GameData.GetDataBool(currentTheme.coin[skinIndex].themeName);
                checkObject.SetActive(skinOn);

                headB25.SetActive(skinOn && currentTheme.themeName == "FBLifeFemaleTheme");
                break;
            case SkinShopType.Weapon:
                bool unlocked = currentTheme.GetWeapons()[skinIndex].isUnlocked;


                // An owned weapon whose lock still shows (it was unlocked since the last refresh)
                // plays the unlock sound and shrinks the lock to zero. After hiding it, the lock is
                // scaled back to one so it looks normal the next time it is shown. Otherwise the
                // lock shows while the weapon is still locked.
                if (unlocked && lockObject.activeSelf)
                {
                    SoundManager.Instance.Play(SoundManager.Instance.unlock);

                    lockObject.transform.DOScale(Vector3.zero, 0.1f).SetEase(Ease.OutQuad).OnComplete(() =>
                    {
                        lockObject.SetActive(false);
                        lockObject.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutQuad);
                    });
                }
                else
                {
                    lockObject.SetActive(!unlocked);
                }


                // Weapon selection is keyed by fireName rather than themeName.
                skinOn = GameData.GetDataBool(currentTheme.GetWeapons()[skinIndex].fireName);
                checkObject.SetActive(skinOn);

                // Cell 0 of the male theme literal never shows headB25, whatever is selected.
                if (currentTheme.themeName == "FBLifeMaleTheme" && skinIndex == 0)
                {
                    headB25.SetActive(false);
                }
                else
                {
                    headB25.SetActive(skinOn && currentTheme.themeName == "FBLifeFemaleTheme");
                }
                break;
        }

        checkHasSetData = true;
    }

    /// <summary>
    /// Ignored while the cell is hidden in the hierarchy. Coin cells respond only for the one theme
    /// name tested below.
    /// </summary>
    public void ItemClick()
    {
        if (gameObject.activeInHierarchy == false)
            return;

        MainThemesData currentTheme = GetSkin();

        //Khóa tạm
        if (skinShopType == SkinShopType.Coin && currentTheme.themeName != "FBLifeFemaleTheme")
            return;

        // Compares the player's level plus one with the number AsPositiveInt takes from the label,
        // which holds the unlock level plus one. Weapons are exempt because their label names the
        // next weapon. Turning the lock off and on restarts it, re-running its enable callbacks.
        if (GameController.ShareInstance.playerData.level + 1 < unlockLevelInfoText.text.AsPositiveInt() && skinShopType != SkinShopType.Weapon)
        {
            lockObject.SetActive(false);
            lockObject.SetActive(true);
        }

        // The index is written to the manager before CheckSkin, which then stores the same value
        // again together with the type.
        SkinShopMgr.Instance.skinIndex = skinIndex;
        SkinShopMgr.Instance.CheckSkin(skinIndex, skinShopType);
    }

    /// <summary>
    /// Waits until the manager singleton exists, then ends.
    /// </summary>
    private IEnumerator WaitNotNull()
    {
        yield return new WaitUntil(() => SkinShopMgr.Instance != null);
    }

    /// <summary>
    /// Previews this cell's skin on its own playerFire. First it clears needSave on every
    /// UIButtonAudio and UIElementEffect under the manager, inactive ones included. The preview is
    /// enlarged 1.5x. The callback given to ActiveGameObjectDelay with 0.15 then restores the saved
    /// CurrentTheme (DefaultTheme when none is stored), the normal scale and the home screen theme.
    /// </summary>
    private void SetSkin()
    {
        MainThemesData currentTheme = GetSkin();
        UIButtonAudio[] buttons = SkinShopMgr.Instance.GetComponentsInChildren<UIButtonAudio>(true);
        UIElementEffect[] elements = SkinShopMgr.Instance.GetComponentsInChildren<UIElementEffect>(true);

        foreach (UIButtonAudio button in buttons)
            button.needSave = false;

        foreach (UIElementEffect element in elements)
            element.needSave = false;

        playerFire.transform.parent.localScale = Vector3.one * 1.5f;

        if (skinShopType == SkinShopType.Premium)
        {
            playerFire.Skeleton.SetSkin(currentTheme.premium[skinIndex].themeName);
        }
        else if (skinShopType == SkinShopType.Rescue)
        {
            playerFire.Skeleton.SetSkin(currentTheme.rescue[skinIndex].themeName);
        }
        else if (skinShopType == SkinShopType.Coin)
        {
            playerFire.Skeleton.SetSkin(currentTheme.coin[skinIndex].themeName);
        }
        else if (skinShopType == SkinShopType.Weapon)
        {
            playerFire.Skeleton.SetSkin(currentTheme.GetWeapons()[skinIndex].fireName);
        }

        playerFire.Skeleton.SetSlotsToSetupPose();
        // Apply pushes the new skin onto the current animation pose now rather than on the next
        // update.
        playerFire.AnimationState.Apply(playerFire.Skeleton);

        playerFire.transform.GetChild(0).gameObject.ActiveGameObjectDelay(0.15f, () =>
        {
            playerFire.transform.GetChild(0).gameObject.SetActive(false);
            // Switching the child off and then on re-runs its enable callbacks.
            playerFire.transform.GetChild(0).gameObject.SetActive(true);

            playerFire.Skeleton.SetSkin(GameData.GetDataString("CurrentTheme", "DefaultTheme"));
            playerFire.Skeleton.SetSlotsToSetupPose();
            playerFire.AnimationState.Apply(playerFire.Skeleton);
            playerFire.transform.parent.localScale = Vector3.one;

            HomeSkinUI.UpdateTheme();
        });
    }
}
