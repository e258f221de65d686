/* Stand-in for the SDK's native library glbridge (the device's side, not rebuilt): the debug
   initialisation, the redirection dialog and the readback of a GPU buffer (here memory). It keeps what it was asked (read through
   GlBridge.cs) and answers the dialog with the choice the host set (confirmed unless set). */
#include <string.h>

typedef void (*redirection_callback)(int confirmed);
typedef void (*readback_callback)(int state);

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

/* Copies size bytes of the source buffer into the target; the callback hears 2 (completed) or
   3 (failed). */
void SetTextureData(void *target, const void *source, int size, readback_callback context)
{
    int ok = target != 0 && source != 0 && size > 0;
    if (ok)
    {
        memcpy(target, source, (size_t)size);
    }
    if (context)
    {
        context(ok ? 2 : 3);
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
