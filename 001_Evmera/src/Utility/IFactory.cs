/*
 * Factory contracts taking zero to three inputs; the out and in modifiers allow variant
 * assignment, for example IFactory<string> to IFactory<object>.
 */
namespace Evmera.Utility
{
    public interface IFactory<out T>
    {
        T Create ();
    }

    public interface IFactory<out T, in W>
    {
        T Create (W input);
    }

    public interface IFactory<out T, in W, in U>
    {
        T Create (W a, U b);
    }

    public interface IFactory<out T, in W, in U, in X>
    {
        T Create (W a, U b, X c);
    }
}
