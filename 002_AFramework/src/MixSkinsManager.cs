/*
 * Builds combined Spine skins at runtime for skeletons shown as SkeletonAnimation or as
 * SkeletonGraphic. Each method loads the skin library from Resources and creates a new skin. It
 * adds the target skeleton's default skin and then the default skins of selected library entries.
 * It finishes with SetSkin and SetSlotsToSetupPose. Animation variants read each entry's mainSke
 * and Graphic variants read ogSke. StoreMainSkeleton holds the shared state: the random variants
 * save the chosen skin in skinCurrent, which SetSkinSkeletonEnableSkill adds back later, and
 * mainSke is stored on first use if it is still empty.
 */
using Spine.Unity;
using UnityEngine;
using Spine;
using Com.LuisPedroFonseca.ProCamera2D;


public class MixSkinsManager : SingletonMonoBehaviour<MixSkinsManager>
{
    /// <summary>
    /// Gives the skeleton a random appearance from the library over a base skeleton, and records
    /// the choice for later calls.
    /// </summary>
    public void SetSkinSkeleton(SkeletonAnimation ske)
    {
        Skeleton skeleton = ske.Skeleton;
        
        // The library is loaded on every call; if it is missing, the skeleton is left unchanged.
        SkinsLibrarySO skinLibrary = Resources.Load<SkinsLibrarySO>("Arr Character Library File/SkinCharacterLib");
            if (skinLibrary != null)
            {
                Skeleton baseSkeleton = null;
                // Compares the string forms of the two skeletons: when they differ, the stored
                // main skeleton is the base; otherwise library entry 0 is.
                if (ske.Skeleton.ToString() != skinLibrary.arrSkins[0].mainSke.Skeleton.ToString())
                { baseSkeleton = StoreMainSkeleton.Instance.mainSke.Skeleton; }
                else
                { baseSkeleton = skinLibrary.arrSkins[0].mainSke.Skeleton; }

                // Skins are added in order, so later ones replace earlier attachments with the
                // same slot and name.
                Skin skin = new Skin("newSkin");
                skin.AddSkin(skeleton.Data.DefaultSkin);
                skin.AddSkin(baseSkeleton.Data.DefaultSkin);
                
                int count = GachaFrenzySO.Instance.listSkinsForCurrentPack.GetCount;
                // The int overload excludes the upper bound: with a count of 5 the index is 1 to
                // 4, so entry 0 is never picked here.
                int randomSkin = Random.Range(1, count);
               
                Skin skinMain = skinLibrary.arrSkins[randomSkin].mainSke.skeletonDataAsset.GetSkeletonData(true).DefaultSkin;
                skin.AddSkin(skinMain);
                // Saved so SetSkinSkeletonEnableSkill can layer the same random appearance over
                // the skill skin.
                StoreMainSkeleton.Instance.skinCurrent = skinMain;

                skeleton.SetSkin(skin);
                // Resets slots so the new skin's attachments show at once.
                skeleton.SetSlotsToSetupPose();
            }
    }

    /// <summary>
    /// The first call with no stored main skeleton stores this one, so the stored skeleton always
    /// exists below.
    /// </summary>
    public void SetSkinSkeletonEnableSkill(SkeletonAnimation ske)
    {
        Skeleton skeleton = ske.Skeleton;
        Skeleton mainSke = null;
        if (StoreMainSkeleton.Instance.mainSke == null)
        {
            mainSke = ske.Skeleton;
            StoreMainSkeleton.Instance.mainSke = ske;
        }
        Skeleton storedSkeleton = StoreMainSkeleton.Instance.mainSke.Skeleton;
        SkinsLibrarySO skinLibrary = Resources.Load<SkinsLibrarySO>("Arr Character Library File/SkinCharacterLib");

        if (skinLibrary != null)
        {
            Skin skin = new Skin("newSkin");
            skin.AddSkin(skeleton.Data.DefaultSkin);
            skin.AddSkin(storedSkeleton.Data.DefaultSkin);
            skin.AddSkin(skinLibrary.arrSkins[19].mainSke.Skeleton.Data.DefaultSkin);
            // Added last so the recorded appearance overrides entry 19 where they share
            // attachments.
            skin.AddSkin(StoreMainSkeleton.Instance.skinCurrent);
            skeleton.SetSkin(skin);
            skeleton.SetSlotsToSetupPose();
        }
    }

    public void SetSkinSkeleton(SkeletonAnimation ske, int indexSkin, int indexSkill)
    {
        Skeleton skeleton = ske.Skeleton;
        Skeleton mainSke = null;
        if(StoreMainSkeleton.Instance.mainSke == null)
        {
            mainSke = ske.Skeleton;
            StoreMainSkeleton.Instance.mainSke = ske;
        }
        Debug.LogError("Skin: " + StoreMainSkeleton.Instance.mainSke.name);
        // Records the skeleton being dressed for other users of StoreMainSkeleton.
        StoreMainSkeleton.Instance.ske = skeleton;
        Skeleton storedSkeleton = StoreMainSkeleton.Instance.mainSke.Skeleton;
        SkinsLibrarySO skinLibrary = Resources.Load<SkinsLibrarySO>("Arr Character Library File/SkinCharacterLib");

        if (skinLibrary != null)
        {
            Skin skin = new Skin("newSkin");
            skin.AddSkin(skeleton.Data.DefaultSkin);
            // Entry 0 acts as the base, with the chosen skin and then the skill layered over it;
            // both indices must be within arrSkins.
            skin.AddSkin(skinLibrary.arrSkins[0].mainSke.Skeleton.Data.DefaultSkin);
            skin.AddSkin(skinLibrary.arrSkins[indexSkin].mainSke.Skeleton.Data.DefaultSkin);
            skin.AddSkin(skinLibrary.arrSkins[indexSkill].mainSke.Skeleton.Data.DefaultSkin);
            skeleton.SetSkin(skin);
            skeleton.SetSlotsToSetupPose();
        }
    }

    /// <summary>
    /// Adds only the chosen skill entry over the skeleton's own default skin, with no base or
    /// appearance layer.
    /// </summary>
    public void SetSkillSkeleton(SkeletonAnimation ske,int indexSkill)
    {
        Skeleton skeleton = ske.Skeleton;

        SkinsLibrarySO skinLibrary = Resources.Load<SkinsLibrarySO>("Arr Character Library File/SkinCharacterLib");

        if (skinLibrary != null)
        {
            Skin skin = new Skin("newSkin");
            skin.AddSkin(skeleton.Data.DefaultSkin);

            skin.AddSkin(skinLibrary.arrSkins[indexSkill].mainSke.Skeleton.Data.DefaultSkin);
            skeleton.SetSkin(skin);
            skeleton.SetSlotsToSetupPose();
        }
    }

    /// <summary>
    /// Same steps as the random SkeletonAnimation variant, but reads ogSke entries and the stored
    /// ogSke.
    /// </summary>
    public void SetSkinSkeletonGraphic(SkeletonGraphic ske)
    {
        Skeleton skeleton = ske.Skeleton;
        int count = GachaFrenzySO.Instance.listSkinsForCurrentPack.GetCount;
        int randomSkin = Random.Range(1, count);
        SkinsLibrarySO skinLibrary = Resources.Load<SkinsLibrarySO>("Arr Character Library File/SkinCharacterLib");

        if (skinLibrary != null)
        {

            Skeleton baseSkeleton = null;
            if(ske.Skeleton.ToString() != skinLibrary.arrSkins[0].ogSke.Skeleton.ToString())
            { baseSkeleton = StoreMainSkeleton.Instance.ogSke.Skeleton; }
            else
            { baseSkeleton = skinLibrary.arrSkins[0].ogSke.Skeleton;}
            Skin skin = new Skin("newSkin");
            skin.AddSkin(skeleton.Data.DefaultSkin);
            skin.AddSkin(baseSkeleton.Data.DefaultSkin);
            
            // A non-empty initialSkinName is looked up by name in baseSkeleton's data; otherwise the
            // entry's own default skin is used.
            Skin skinMain = skinLibrary.arrSkins[randomSkin].ogSke.initialSkinName != "" ? baseSkeleton.Data.FindSkin(skinLibrary.arrSkins[randomSkin].ogSke.initialSkinName) : skinLibrary.arrSkins[randomSkin].ogSke.skeletonDataAsset.GetSkeletonData(true).DefaultSkin;
            skin.AddSkin(skinMain);
            StoreMainSkeleton.Instance.skinCurrent = skinMain;

            skeleton.SetSkin(skin);
            skeleton.SetSlotsToSetupPose();
        }
    }

    /// <summary>
    /// Graphic counterpart of SetSkillSkeleton, taking the skill from the entry's ogSke.
    /// </summary>
    public void SetSkillSkeletonGraphic(SkeletonGraphic ske, int indexSkill)
    {
        Skeleton skeleton = ske.Skeleton;

        SkinsLibrarySO skinLibrary = Resources.Load<SkinsLibrarySO>("Arr Character Library File/SkinCharacterLib");

        if (skinLibrary != null)
        {
            Skin skin = new Skin("newSkin");
            skin.AddSkin(skeleton.Data.DefaultSkin);

            skin.AddSkin(skinLibrary.arrSkins[indexSkill].ogSke.Skeleton.Data.DefaultSkin);
            skeleton.SetSkin(skin);
            skeleton.SetSlotsToSetupPose();
        }
    }

    /// <summary>
    /// Graphic counterpart of the indexed variant: entry 0, then indexSkin, then indexSkill, all
    /// from ogSke.
    /// </summary>
    public void SetSkinSkeletonGraphic(SkeletonGraphic ske, int indexSkin, int indexSkill)
    {
        Skeleton skeleton = ske.Skeleton;
        StoreMainSkeleton.Instance.ske = skeleton;
        Skeleton storedSkeleton = StoreMainSkeleton.Instance.ogSke.Skeleton;
        SkinsLibrarySO skinLibrary = Resources.Load<SkinsLibrarySO>("Arr Character Library File/SkinCharacterLib");

        if (skinLibrary != null)
        {
            Skin skin = new Skin("newSkin");
            skin.AddSkin(skeleton.Data.DefaultSkin);
            skin.AddSkin(skinLibrary.arrSkins[0].ogSke.Skeleton.Data.DefaultSkin);
            skin.AddSkin(skinLibrary.arrSkins[indexSkin].ogSke.Skeleton.Data.DefaultSkin);
            skin.AddSkin(skinLibrary.arrSkins[indexSkill].ogSke.Skeleton.Data.DefaultSkin);
            skeleton.SetSkin(skin);
            skeleton.SetSlotsToSetupPose();
        }
    }
}
