/*
 * Plays a short fly-in effect for a reward and credits the reward when the effect lands.
 * ShowFlying picks one of three coroutines by item type. Each coroutine clones a template under
 * this object, vibrates, plays a sound and tweens the clone to its target over 0.7 seconds. On
 * landing, heart and coin clones credit the count to SaveData and are destroyed. The magnet clone
 * instead plays its Open animation and hides content.
 */
using DG.Tweening;
using Firebase.Analytics;
using MoreMountains.NiceVibrations;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AddingItemsAds : SingletonMonoBehaviour<AddingItemsAds>
{
    [SerializeField]
    private GameObject content;

    [SerializeField]
    private GameObject heartFlying;
    [SerializeField]
    private GameObject coinFlying;
    [SerializeField]
    private GameObject magnetFlying;

    [SerializeField] private Image itemImage;
    [SerializeField] private TextMeshProUGUI itemCountText;
    [SerializeField] private Sprite[] itemSprites;
    [SerializeField] private GameObject[] coinObjects;

    private Vector2 startTrans;

    [SerializeField] private Transform coinTarget;
    [SerializeField] private Transform heartTarget;
    [SerializeField] private Transform magnetTarget;

    private int clickCount;
    /// <summary>
    /// keepObject is assigned before base.Awake() is called, so it is already set whenever the base
    /// method runs.
    /// </summary>
    public override void Awake()
    {
        keepObject = true;
        base.Awake();
    }
    /// <summary>
    /// Each call starts its own coroutine and its own clone, so several fly-ins can run at once. An
    /// item type outside the three cases does nothing.
    /// </summary>
    public void ShowFlying(FLyingItemType fLyingItemType, int count)
    {
        switch (fLyingItemType)
        {
            case FLyingItemType.Heart:
                StartCoroutine(ShowFlyingHeart(count));
                break;
            case FLyingItemType.Coin:
                StartCoroutine(ShowFlyingCoin(count));
                break;
            case FLyingItemType.Magnet:
                StartCoroutine(ShowFlyingMagnet(count));
                break;
        }
    }
    IEnumerator ShowFlyingHeart(int count)
    {
        // The clone starts at the template's position, and the template is only copied, never
        // moved, so the next call can reuse it.
        var item = Instantiate(heartFlying, heartFlying.transform.position, Quaternion.identity, transform);
        item.SetActive(true);
        SoundManager.instance.Vibration(2);
        SoundManager.instance.PlaySfx(SfxType.HeartUp);
        startTrans = item.transform.position;
        // Hearts are credited only when the tween completes, 0.7 seconds after the call, not at
        // the moment ShowFlying is called.
        item.transform.DOMove(heartTarget.position, 0.7f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            SoundManager.instance.PlaySfx(SfxType.Drop);
            item.SetActive(false);
            SaveData.Instance.AddedHeart(count);
            Destroy(item);
        });
        yield return new WaitForSeconds(1f);

    }
    IEnumerator ShowFlyingCoin(int count)
    {
        var item = Instantiate(coinFlying, coinFlying.transform.position, Quaternion.identity, transform);
        item.transform.parent = transform.transform;
        item.SetActive(true);
        SoundManager.instance.Vibration(2);
        SoundManager.instance.PlaySfx(SfxType.CoinUp);
        startTrans = item.transform.position;
        item.transform.DOMove(coinTarget.position, 0.7f).SetEase(Ease.OutQuad).OnComplete(() =>
        {
            SoundManager.instance.PlaySfx(SfxType.Drop);
            item.SetActive(false);
            // Whether the coins count as sale-off is read from FlyingCoinState at landing time,
            // not when the flight started.
            SaveData.Instance.AddedCoin(count, FlyingCoinState.isSaleOff);
            Destroy(item);
        });
        yield return new WaitForSeconds(1);
    }

    IEnumerator ShowFlyingMagnet(int count)
    {
        var item = Instantiate(magnetFlying, magnetFlying.transform.position, Quaternion.identity, transform);
        item.transform.parent = transform.transform;
        item.SetActive(true);
        SoundManager.instance.Vibration(2);
        SoundManager.instance.PlaySfx(SfxType.Upgrade);
        startTrans = item.transform.position;
        // No count is credited on this path. One second after landing, the copy is destroyed.
        item.transform.DOMove(magnetTarget.position, 0.7f).SetEase(Ease.OutQuad).OnComplete(() =>
               {
                   item.GetComponent<Animator>().SetTrigger("Open");
                   SoundManager.instance.PlaySfx(SfxType.MagnetBomb);
                   content.SetActive(false);
                   StartCoroutine(DelayDeactiveMagnet(item));
               });
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// The coroutine runs on this component, so deactivating its GameObject during the wait stops
    /// it. In that case neither the magnet deactivation nor the destroy runs.
    /// </summary>
    IEnumerator DelayDeactiveMagnet(GameObject item)
    {
        yield return new WaitForSeconds(1f);
        FlyingMagnet.Instance.DeactiveFlyingMagnet();
        Destroy(item);
    }
}
