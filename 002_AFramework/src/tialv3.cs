using UnityEngine;

public class tialv3 : MonoBehaviour
{
    LineRenderer lr;

    public Transform pos1, pos2;

    Vector2 pos;

    public bool tiado;

    // Start is called before the first frame update
    void Start()
    {
        lr = GetComponent<LineRenderer>();
        
    }

    // Update is called once per frame
    void Update()
    {
        // Point 3 repeats pos1 and point 2 repeats pos2, so the four-point line goes out and folds
        // back on itself. It needs positionCount of at least 4.
        lr.SetPosition(0, pos1.position);
        lr.SetPosition(3, pos1.position);

        lr.SetPosition(1, pos2.position);
        lr.SetPosition(2, pos2.position);
        
        if (tiado == true)
        {
            // Moves pos2 toward pos at 10 units per second.
            pos2.position = Vector2.MoveTowards(pos2.transform.position, pos, 10 * Time.deltaTime);

        }
        
    }
}
