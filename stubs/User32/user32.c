/* Stand-in for the Windows keyboard-layout call of user32.dll (KeyboardLayoutHelper), built as
   libuser32.so beside the program for Mono. This machine has one keyboard layout, which is always
   active: the switch changes nothing and returns the layout handle it was given, as the call does
   when it succeeds. */
#include <stdint.h>

intptr_t ActivateKeyboardLayout(intptr_t hkl, unsigned int flags)
{
    (void)flags;
    return hkl;
}
