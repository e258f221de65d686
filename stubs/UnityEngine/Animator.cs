// Stand-in for Unity's Animator (the host engine is not rebuilt): there is no state machine; it
// keeps its bool parameters and triggers as they are set and the state last played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        private string state;

        public void SetBool(string name, bool value) => parameters[name] = value;

        /// <summary>A trigger reads as a bool; with no transitions to use it, it stays set
        /// until reset.</summary>
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;

        public void SetTrigger(string name) => parameters[name] = true;

        public void ResetTrigger(string name) => parameters[name] = false;

        public void Play(string stateName) => state = stateName;

        /// <summary>Back to the defaults: no parameter set, no state played.</summary>
        public void Rebind()
        {
            parameters.Clear();
            state = null;
        }

        /// <summary>Evaluates the animator for deltaTime: with no state machine, nothing changes.</summary>
        public void Update(float deltaTime)
        {
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;

        internal AnimatorStateInfo(string state)
        {
            this.state = state;
        }

        public bool IsName(string name) => state == name;
    }
}
