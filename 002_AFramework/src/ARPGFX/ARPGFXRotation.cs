/*
 * Spins the object every frame at rotateVector degrees per second, about its own axes or the world
 * axes.
 */
using UnityEngine;

namespace ARPGFX
{
    public class ARPGFXRotation : MonoBehaviour
    {
        // Fields
        [Header("Rotation")]
        public Vector3 rotateVector;

        public spaceEnum rotateSpace;

        // Methods
        private void Start() { }

        private void Update()
        {
            // Scaling by deltaTime keeps the speed frame-rate independent, so (0,90,0) gives a
            // quarter turn per second.
            transform.Rotate(rotateVector * Time.deltaTime, rotateSpace == spaceEnum.Local ? Space.Self : Space.World);
        }

        // Enums
        public enum spaceEnum
        {
            Local = 0,
            World = 1
        }
    }
}
