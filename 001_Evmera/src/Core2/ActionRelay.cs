using System;

namespace Evmera.Core2
{
    /// <summary>
    /// Relays a signal to the handlers added to it; NH raises it.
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

        public void NH()
        {
            handlers?.Invoke();
        }
    }
}
