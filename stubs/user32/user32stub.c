/* Stand-in for Windows' user32.dll global hotkeys (RegisterHotKey/UnregisterHotKey), which
 * Mono can't load: mapped in by the dllmap in norletro.exe.config. No hotkey is ever
 * registered, so both answer "not registered" (false). */
int RegisterHotKey(void *hWnd, int id, unsigned int fsModifiers, int vk)
{
    return 0;
}

int UnregisterHotKey(void *hWnd, int id)
{
    return 0;
}
