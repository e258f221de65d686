/*
 * Contract for reading, replacing and resetting the current SessionInfo value.
 */
namespace Evmera.Bootstrap
{
    internal interface ISessionManager
    {
        SessionInfo GetSessionInfo ();

        void UpdateSessionInfo (SessionInfo sessionInfo);

        void Reset ();
    }
}
