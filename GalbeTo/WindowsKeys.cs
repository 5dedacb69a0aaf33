/*
 * Lists virtual-key codes; VK_TAB holds 0x9, the Windows code for the Tab key.
 */
namespace GalbeTo {
    public enum WindowsKeys {
        VK_TAB = 0x9,
    }
}
