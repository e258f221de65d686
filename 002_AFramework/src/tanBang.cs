/*
 * Plays a melting effect while tan(true) is set: a tiled water sprite widens and this object's
 * scale grows, both up to a cap. Turning melting off snaps the water back to its starting width.
 */
using UnityEngine;

public class tanBang : MonoBehaviour
{
    float waterSize;
    SpriteRenderer waterSprite;
    public GameObject water;
    public float snowScaleMax;
    bool tanbang;


    // Start is called before the first frame update
    void Start()
    {
        tanbang = false;
        waterSprite = water.GetComponent<SpriteRenderer>();
        waterSprite.drawMode = SpriteDrawMode.Tiled;
        waterSize = waterSprite.size.x;
        // Overwrites any Inspector value with the starting x scale.
        snowScaleMax = gameObject.transform.localScale.x;
    }

    // Update is called once per frame
    void Update()
    {

        if (tanbang) {
            if (waterSize < 40)
            {
                // Grows 3.25 units a second up to a cap of 40 wide, and the last step can pass 40
                // slightly; the height stays 8.
                waterSize += Time.deltaTime * 3.25f;
                waterSprite.size = new Vector2(waterSize, 8);

            }
            if (transform.localScale.x < 60)
            {
                transform.localScale = transform.localScale + new Vector3(4 * Time.deltaTime, 4 * Time.deltaTime, 0);
            }
        }
        
        if (tanbang == false) {
            // Reset every frame while not melting; the object's scale is not reset.
            waterSize = 3f;
            waterSprite.size = new Vector2(waterSize, 8);
        }

    }

    public void tan(bool melting) {
        tanbang = melting;
    }

}
