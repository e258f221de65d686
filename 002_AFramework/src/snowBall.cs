using UnityEngine;
using UnityEngine.SceneManagement;

public class snowBall : MonoBehaviour
{
    public static snowBall SB;
    public float index;

    private void Awake() {
        SB = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        index = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Spins clockwise at 250 degrees per second.
        transform.Rotate(new Vector3(0, 0, -1) * Time.deltaTime * 250.0f);
    }
    private void OnTriggerEnter2D(Collider2D other) {
        // Each "ball" contact grows the snowball. After 10 contacts, index is 2, radius has grown
        // by 0.05 and mass by 0.18.
        if (other.tag == "ball") {
            index += 0.2f;
            GetComponent<CircleCollider2D>().radius += 0.005f;
            GetComponent<Rigidbody2D>().mass += 0.018f;
        }
    }
}
