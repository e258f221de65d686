using UnityEngine;

public class xich : MonoBehaviour
{
    SpriteRenderer sr;
    public static bool len;
    public bool xichlen;
    CapsuleCollider2D col;
    
    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        col = GetComponent<CapsuleCollider2D>();
        // Resets any value set in the Inspector, so the chain starts hidden.
        xichlen = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame, xichlen is copied to both the renderer and the collider, so the chain is
        // visible and collides only while it is true.
        if (xichlen == true)
        {
            sr.enabled = true;
            col.enabled = true;

        }
        else
        {
            sr.enabled = false;
            col.enabled = false;
        }
    }
}
