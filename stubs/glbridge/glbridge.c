/* Stand-in for the SDK's native library glbridge (the device's side, not rebuilt): the debug
   initialisation and the redirection dialog. It keeps what it was asked (read through
   GlBridge.cs) and answers the dialog with the choice the host set (confirmed unless set). */
#include <string.h>

typedef void (*redirection_callback)(int confirmed);

static int debug_initialized;
static char last_url[4096];
static int confirm_choice = 1;

void EvmeraInitializeDebug(void)
{
    debug_initialized = 1;
}

void EvmeraShowRedirectionDialog(const char *url, redirection_callback callback)
{
    strncpy(last_url, url ? url : "", sizeof(last_url) - 1);
    if (callback)
    {
        callback(confirm_choice);
    }
}

int GlBridgeDebugInitialized(void)
{
    return debug_initialized;
}

const char *GlBridgeLastRedirectionUrl(void)
{
    return last_url;
}

void GlBridgeSetConfirm(int confirmed)
{
    confirm_choice = confirmed;
}
