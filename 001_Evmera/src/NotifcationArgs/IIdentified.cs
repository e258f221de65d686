/*
 * Base contract for notification arguments that expose an integer Id.
 */
namespace Evmera.NotifcationArgs
{
    public interface IIdentified
    {
        int Id { get; }
    }
}
