using System.Collections;
using UnityEngine;

/// <summary>
/// A rock a boss throws down: after its delay it falls onto its spot (a warning marks the spot
/// meanwhile when asked), hurts the player it touches, and once it may be destroyed it goes on
/// the hit.
/// </summary>
public class ThrowRock : MonoBehaviour
{
    public class InitData
    {
        public int Index;
        public float Timedele;
        public bool isShowWarning;
        public Vector3 objLocationPos;
    }

    [SerializeField]
    private GameObject rock;

    [SerializeField]
    private GameObject warning;

    [SerializeField]
    private int dame = 1;

    public bool isCanDestroy;

    public int index;

    public void Init(int index)
    {
        Init(new InitData { Index = index, objLocationPos = transform.position });
    }

    public void Init(InitData data)
    {
        index = data.Index;
        transform.position = data.objLocationPos;
        StartCoroutine(Fall(data.Timedele, data.isShowWarning));
    }

    private IEnumerator Fall(float delay, bool isShowWarning)
    {
        rock.SetActive(false);
        warning.SetActive(isShowWarning);
        yield return new WaitForSeconds(delay);
        warning.SetActive(false);
        rock.SetActive(true);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (rock.activeSelf && collision.CompareTag("Player"))
        {
            PlayerController.instance.HitDame(dame, transform.position, true);
            if (isCanDestroy)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
