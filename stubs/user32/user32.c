/* Stand-in for Windows' user32.dll, which this machine lacks: Mono loads it as libuser32.so for "user32.dll".
   It keeps a table of top-level windows that a test sets, and records the last message and the foreground
   request that it was sent. Only the functions that MetaWebEx imports, and the test's own. */
#include <stdint.h>

#define MAX_WINDOWS 16
#define GWL_STYLE (-16)

typedef struct { void *handle; uint16_t className[64]; uint32_t processId; int32_t style; } Window;

static Window windows[MAX_WINDOWS];
static int windowCount;
static void *foregroundWindow;
static void *messageWindow;
static uint32_t message, messageWParam;
static int32_t messageLParam;

static int SameText(const uint16_t *a, const uint16_t *b)
{
    while (*a && *a == *b) { a++; b++; }
    return *a == *b;
}

static Window *FindWindowByHandle(void *handle)
{
    for (int i = 0; i < windowCount; i++)
        if (windows[i].handle == handle) return &windows[i];
    return 0;
}

/* The test's side: set the table, read what was sent. */
void AddTopLevelWindow(void *handle, const uint16_t *className, uint32_t processId, int32_t style)
{
    if (windowCount == MAX_WINDOWS) return;
    Window *window = &windows[windowCount++];
    int i = 0;
    for (; className[i] && i < 63; i++) window->className[i] = className[i];
    window->className[i] = 0;
    window->handle = handle;
    window->processId = processId;
    window->style = style;
}

void RemoveTopLevelWindows(void)
{
    windowCount = 0;
    foregroundWindow = messageWindow = 0;
}

void *GetLastMessage(uint32_t *sentMessage, uint32_t *wParam, int32_t *lParam)
{
    *sentMessage = message; *wParam = messageWParam; *lParam = messageLParam;
    return messageWindow;
}

/* user32 */
void *FindWindowExW(void *parent, void *childAfter, const uint16_t *className, const uint16_t *windowName)
{
    Window *after = FindWindowByHandle(childAfter);
    for (int i = after ? (int)(after - windows) + 1 : 0; i < windowCount; i++)
        if (SameText(windows[i].className, className)) return windows[i].handle;
    return 0;
}

uint32_t GetWindowThreadProcessId(void *handle, uint32_t *processId)
{
    Window *window = FindWindowByHandle(handle);
    *processId = window ? window->processId : 0;
    return window ? 1 : 0;
}

int32_t GetWindowLongW(void *handle, int32_t index)
{
    Window *window = FindWindowByHandle(handle);
    return (window && index == GWL_STYLE) ? window->style : 0;
}

int32_t SendMessageW(void *handle, uint32_t sentMessage, uint32_t wParam, int32_t lParam)
{
    messageWindow = handle; message = sentMessage; messageWParam = wParam; messageLParam = lParam;
    return 0;
}

int32_t SetForegroundWindow(void *handle)
{
    if (!FindWindowByHandle(handle)) return 0;
    foregroundWindow = handle;
    return 1;
}

void *GetForegroundWindow(void)
{
    return foregroundWindow;
}
