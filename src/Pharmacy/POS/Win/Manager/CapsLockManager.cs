using System.Runtime.InteropServices;

namespace Pharmacy.POS.Win.Manager
{
    /// <summary>
    /// Works on the system-wide keyboard state, so the change is seen by every window, not only
    /// this application.
    /// </summary>
    public static class CapsLockManager
    {
        #region Windows API
        // Import the GetKeyState function from user32.dll
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern short GetKeyState(int keyCode);

        // Import the keybd_event function from user32.dll
        [DllImport("user32.dll")]
        public static extern void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);
        #endregion

        /// <summary>
        /// Checks if Caps Lock is currently ON.
        /// </summary>
        /// <returns>True if Caps Lock is ON, false otherwise.</returns>
        public static bool IsCapsLockOn()
        {
            const int VK_CAPITAL = 0x14; // Virtual-Key Code for Caps Lock
            // GetKeyState sets the low bit when the key's toggle state is on, so this reads the
            // lock state rather than whether the key is held down.
            return (GetKeyState(VK_CAPITAL) & 0x0001) != 0; // Check the least significant bit
        }

        /// <summary>
        /// Enables Caps Lock if it is currently OFF.
        /// </summary>
        public static void EnableCapsLock()
        {
            // Checking first keeps the call idempotent, since a blind toggle would flip an already
            // enabled Caps Lock off.
            if (!IsCapsLockOn())
            {
                ToggleCapsLock();
            }
        }

        /// <summary>
        /// Disables Caps Lock if it is currently ON.
        /// </summary>
        public static void DisableCapsLock()
        {
            // Same guard as enabling: only a lock that is on gets toggled, so repeated calls leave
            // it off.
            if (IsCapsLockOn())
            {
                ToggleCapsLock();
            }
        }

        /// <summary>
        /// Toggles the state of Caps Lock by simulating a key press.
        /// </summary>
        private static void ToggleCapsLock()
        {
            // Virtual Key Code for Caps Lock
            const byte VK_CAPITAL = 0x14;
            // Scan Code for Caps Lock
            const byte scanCode = 0x45;

            // Send key down event
            keybd_event(VK_CAPITAL, scanCode, 0x0001, 0);
            // Send key up event
            keybd_event(VK_CAPITAL, scanCode, 0x0001 | 0x0002, 0);
        }
    }
}
