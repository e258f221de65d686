/*
 * A heart pickup with a Spine animation that only animates while the game is InGame. Enabling it
 * plays a looping idle, and a Player entering its trigger collects it. Collecting plays the
 * deactivate animation, sends the heart boost to UiController with the current skin and 15.01, and
 * despawns the object.
 */
using Spine.Unity;
using UnityEngine;

public class HeartInGame : MonoBehaviour
{
    [SerializeField] private bool isAds;
    public SkeletonAnimation playerSkeleton;

    private void OnEnable()
    {
        if (ZalnorioConstants.GAME_STATE == ZalnorioConstants.GameState.InGame)
            this.SetAnimation("idle", true);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "Player")
        {
            this.CollectHeart();
        }
    }

    public void SetAnimation(string name, bool loop, float time = 1, bool forMagnetActive = false)
    {
        if (ZalnorioConstants.GAME_STATE == ZalnorioConstants.GameState.InGame)
        {
            playerSkeleton.AnimationState.TimeScale = time;
            var track = playerSkeleton.AnimationState.SetAnimation(0, name, loop);
            // When the track completes, it queues ANIM_MAGNET_ACTIVE. That call passes
            // forMagnetActive as true, so the chain stops after one step instead of repeating.
            track.Complete += delegate
            {
                if (forMagnetActive == false)
                    this.SetAnimation(ZalnorioConstants.ANIM_MAGNET_ACTIVE, false, 1, true);
            };
        }
    }
    private void CollectHeart()
    {
        this.SetAnimation(ZalnorioConstants.ANIM_MAGNET_DEACTIVE, false, 0.7f, true);
        EventController.OnSFX(ZalnorioConstants.HEART_COLLECT);
        UiController.instance.SetCollectBoostItem(ZalnorioConstants.BOOST_HEART, GlobalValue.currentSkin, 15.01f);
        this.isAds = false;
        SimplePool2.Despawn(this.gameObject);
    }
}
