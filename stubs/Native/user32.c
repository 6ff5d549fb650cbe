/* Stand-in for user32's GetKeyState and GetAsyncKeyState under Mono: reads the real keyboard state of the X display ($DISPLAY). */
#include <pthread.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>

static Display *display;
static int tried;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* Windows virtual-key code to X keysym; 0 when unknown. */
static KeySym keysym_of(int vk)
{
    if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
    if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
    if (vk >= 0x60 && vk <= 0x69) return XK_KP_0 + (vk - 0x60);
    if (vk >= 0x70 && vk <= 0x7B) return XK_F1 + (vk - 0x70);
    switch (vk)
    {
        case 0x08: return XK_BackSpace;
        case 0x09: return XK_Tab;
        case 0x0D: return XK_Return;
        case 0x10: case 0xA0: return XK_Shift_L;
        case 0xA1: return XK_Shift_R;
        case 0x11: case 0xA2: return XK_Control_L;
        case 0xA3: return XK_Control_R;
        case 0x12: case 0xA4: return XK_Alt_L;
        case 0xA5: return XK_Alt_R;
        case 0x1B: return XK_Escape;
        case 0x20: return XK_space;
        case 0x21: return XK_Prior;
        case 0x22: return XK_Next;
        case 0x23: return XK_End;
        case 0x24: return XK_Home;
        case 0x25: return XK_Left;
        case 0x26: return XK_Up;
        case 0x27: return XK_Right;
        case 0x28: return XK_Down;
        case 0x2E: return XK_Delete;
    }
    return 0;
}

static int down(char *keys, KeySym sym)
{
    KeyCode code = sym ? XKeysymToKeycode(display, sym) : 0;
    return code && (keys[code / 8] & (1 << (code % 8)));
}

/* High bit set (negative) while the key is down. The generic Shift/Control/Alt codes count either side. */
short GetKeyState(int vk)
{
    char keys[32];
    int result = 0;
    pthread_mutex_lock(&lock);
    if (!tried)
    {
        tried = 1;
        display = XOpenDisplay(NULL);
    }
    if (display && XQueryKeymap(display, keys))
    {
        result = down(keys, keysym_of(vk))
            || (vk == 0x10 && down(keys, XK_Shift_R))
            || (vk == 0x11 && down(keys, XK_Control_R))
            || (vk == 0x12 && down(keys, XK_Alt_R));
    }
    pthread_mutex_unlock(&lock);
    return result ? (short)0x8000 : 0;
}

/* The X display's keymap is the same for every thread, so this answers as GetKeyState does. */
short GetAsyncKeyState(int vk)
{
    return GetKeyState(vk);
}
