using System;

namespace Evmera.Core2
{
    /// <summary>
    /// Relays a value to the handlers added to it and keeps the last one relayed.
    /// </summary>
    internal class ValueActionRelay<T>
    {
        private Action<T> handlers;

        public T Value { get; private set; }

        public void Add(Action<T> handler)
        {
            handlers += handler;
        }

        public void Remove(Action<T> handler)
        {
            handlers -= handler;
        }

        public void Raise(T value)
        {
            Value = value;
            handlers?.Invoke(value);
        }
    }
}
