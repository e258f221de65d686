using UnityEngine;
using DG.Tweening;

public class QuestionBlockItemController : MonoBehaviour
{
    public bool isBroke;
    private Vector2 startPos;

    [SerializeField] private SpriteRenderer spriteRenderer;
    [SerializeField] private Sprite normalSprite;
    [SerializeField] private Sprite brokeSprite;
    [SerializeField] private CoinItem coinItem;

    private void Start()
    {
        Init();
    }

    private void Init()
    {
        startPos = transform.position;
    }

    public void Broke()
    {
        // A hit counts only while the block rests at its start height, so hits during the bump are
        // ignored; a broken block gives nothing more.
        if (!isBroke && startPos.y == transform.position.y)
        {
            isBroke = true;
            spriteRenderer.sprite = brokeSprite;
            GameHandler.DelayCall(0.1f, ShowItem);
        }
    }

    private void ShowItem()
    {
        Vector2 des = startPos;
        des.y += 1f;
        // The bump goes 1 unit up in 0.1 s, then back to the start in 0.1 s.
        transform.DOMove(des, 0.1f).OnComplete(() => { transform.DOMove(startPos, 0.1f); });
        coinItem.gameObject.SetActive(true);
        coinItem.ShowWithQuestionBlock();
    }
}
