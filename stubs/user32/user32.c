/* Stand-in for the two user32 calls the post-installer makes (GetSystemMenu, EnableMenuItem) where
 * there is no user32 (Mono on Linux): a window's system menu is the window handle, and each menu
 * item's enable flags (MF_ENABLED 0, MF_GRAYED 1, MF_DISABLED 2) are kept in a small table.
 * Built by gcc from WebScanCapPostInstall's csproj into bin/libuser32.so and mapped by the
 * dllmap in WebScanCapPostInstall.exe.config. */
#include <stddef.h>

#define MAX_ITEMS 64

static struct { void *menu; unsigned int item; unsigned int flags; } items[MAX_ITEMS];
static int count;

/* The window's system menu; with bRevert the menu is reset and no handle is returned. */
void *GetSystemMenu(void *hWnd, int bRevert)
{
    int i;
    if (!bRevert)
        return hWnd;
    for (i = 0; i < count; i++)
        if (items[i].menu == hWnd)
            items[i].flags = 0;
    return NULL;
}

/* Sets the item's enable flags and returns its previous ones (-1 for no menu). */
int EnableMenuItem(void *hMenu, unsigned int uIDEnableItem, unsigned int uEnable)
{
    int i, previous;
    if (hMenu == NULL)
        return -1;
    for (i = 0; i < count; i++)
        if (items[i].menu == hMenu && items[i].item == uIDEnableItem)
            break;
    if (i == count)
    {
        if (count == MAX_ITEMS)
            return -1;
        items[count].menu = hMenu;
        items[count].item = uIDEnableItem;
        items[count].flags = 0;
        count++;
    }
    previous = (int)items[i].flags;
    items[i].flags = uEnable & 3;
    return previous;
}
