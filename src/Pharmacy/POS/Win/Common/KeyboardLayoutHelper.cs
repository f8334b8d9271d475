/*
 * Switches input to the first installed English layout and later switches back. The static
 * _previousLayout holds the layout to restore and also marks that a switch is in effect, so each
 * Set call should be paired with a later Restore call.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;

namespace Pharmacy.POS.Win.Common
{
    public static class KeyboardLayoutHelper
    {
        private static InputLanguage _previousLayout;

        [DllImport("user32.dll")]
        private static extern long ActivateKeyboardLayout(nint hkl, uint Flags);

        public static void SetEnglishLayout()
        {
            // Repeated calls keep the first saved layout. The layout is saved even when no English
            // layout is installed.
            if (_previousLayout == null)
            {
                _previousLayout = InputLanguage.CurrentInputLanguage;

                var eng = InputLanguage.InstalledInputLanguages.Cast<InputLanguage>()
                                       .FirstOrDefault(l => l.Culture.TwoLetterISOLanguageName.Equals("en", System.StringComparison.OrdinalIgnoreCase));
                if (eng != null)
                {
                    ActivateKeyboardLayout(eng.Handle, 1);
                }
            }
        }

        public static void RestorePreviousLayout()
        {
            if (_previousLayout != null)
            {
                ActivateKeyboardLayout(_previousLayout.Handle, 1);
                _previousLayout = null;
            }
        }
    }
}
