/*
 * When the player enters the trigger, presses the button and lowers the linked truckle item, then
 * returns both together. The collider stays off from the press until the return finishes, so each
 * press runs one full cycle: down over timeMove, a 0.25 s pause, then back over timeMove.
 */
using UnityEngine;
using DG.Tweening;

public class PushButtonTruckleController : MonoBehaviour
{

    [SerializeField] private TrucklePushButtonItemController trucklePushButtonItemController;
    [SerializeField] private Collider2D myCollider;
    [SerializeField] private GameObject buttonObject;

    [Header("Push Move"), SerializeField] private Transform posMove1;
    [SerializeField, Header("Back Move")] private Transform posMove2;
    [Range(0.5f, 5f)] public float timeMove = 1f;
    public Ease easeMove = Ease.OutElastic;
    public Ease easeMoveBack = Ease.OutElastic;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((collision.CompareTag("Player")))
        {
            // No new press until the button is back up.
            myCollider.enabled = false;
            trucklePushButtonItemController.MoveToGround(timeMove, easeMove);
            buttonObject.transform.position = posMove1.position;
            PressButton();
        }
    }


    public void PressButton()
    {
        // From the trigger the button already sits at posMove1, so this tween mostly holds it
        // there for timeMove before the delayed reset.
        buttonObject.transform.DOMove(posMove1.position, timeMove).SetEase(easeMove).OnComplete(() => GameHandler.DelayCall(0.25f, ResetButton));
    }

    public void ResetButton()
    {
        Sequence s = DOTween.Sequence();
        s.Append(buttonObject.transform.DOMove(posMove2.position, timeMove).SetEase(easeMoveBack));
        // Inserting at time 0 runs the truckle's rise alongside the button's return; the collider
        // comes back when the longer of the two ends.
        s.Insert(0, trucklePushButtonItemController.MoveToSky(timeMove, easeMoveBack)).OnComplete(() => myCollider.enabled = true);
    }
}
