using UnityEngine;

/// <summary>
/// Plays the level's shared star flashes and spawns one-off effects at a position.
/// </summary>
public class ParticlesController : SingletonMonoBehaviour<ParticlesController>
{
    [SerializeField] private ParticleSystem starFlashOne;
    [SerializeField] private ParticleSystem starFlashTres;

    public void StarFlashOne()
    {
        starFlashOne.Play();
    }

    public void StarFlashTres()
    {
        starFlashTres.Play();
    }

    public GameObject PlayVFXAnimationTwo(Vector3 position, GameObject vfx)
    {
        return Instantiate(vfx, position, Quaternion.identity);
    }
}
