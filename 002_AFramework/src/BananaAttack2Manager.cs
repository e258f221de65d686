using UnityEngine;

/// <summary>
/// Boss 8's thrown bananas: a throw sends a resting banana from a point, along the throw's
/// direction mirrored to the side the boss faces; parking puts every banana away again.
/// </summary>
public class BananaAttack2Manager : SingletonMonoBehaviour<BananaAttack2Manager>
{
    [SerializeField]
    private BananaAttack2_Boss8[] bananas;

    [SerializeField]
    private Vector2 direction;

    [SerializeField]
    private float force;

    // When all bananas are in flight, none is thrown.
    public void Throw(Vector3 position, bool toLeft)
    {
        foreach (BananaAttack2_Boss8 banana in bananas)
        {
            if (!banana.gameObject.activeSelf)
            {
                banana.transform.position = position;
                banana.gameObject.SetActive(true);
                banana.AddForce(new Vector2(toLeft ? -direction.x : direction.x, direction.y), force);
                return;
            }
        }
    }

    public void ParkAllBanana()
    {
        foreach (BananaAttack2_Boss8 banana in bananas)
        {
            banana.gameObject.SetActive(false);
            banana.transform.position = transform.position;
        }
    }
}
