using System;

namespace Evmera.Core2
{
    /// <summary>
    /// Relays a signal to the handlers added to it; Raise calls them.
    /// </summary>
    internal class ActionRelay
    {
        private Action handlers;

        public void Add(Action handler)
        {
            handlers += handler;
        }

        public void Remove(Action handler)
        {
            handlers -= handler;
        }

        public void Raise()
        {
            handlers?.Invoke();
        }
    }
}
