// Stand-in for RawInput_dll, the raw-input library that tells a barcode scanner from the keyboard
// (CasherMainForm, BarcodeDefinderDetailView): new RawInput(windowHandle) and its KeyPressed event,
// whose e.KeyPressEvent.Source names the device a key came from. Windows' raw input is not to be had
// here: the events come from the keyboard input the window receives. Each key-down message for the
// window or one of its controls raises KeyPressed before the window handles it (as WM_INPUT comes
// before WM_KEYDOWN), naming the keyboard the system delivers it from; all keys arrive through the one
// system keyboard, so every key names it. Input to other windows (a dialog in front) raises nothing.
using System;
using System.Windows.Forms;

namespace RawInput_dll
{
    public class KeyPressEvent
    {
        /// <summary>The device's name, numbered as the library numbers keyboards.</summary>
        public string Source { get; internal set; }
    }

    public class InputEventArg : EventArgs
    {
        public InputEventArg(KeyPressEvent keyPressEvent) { KeyPressEvent = keyPressEvent; }
        public KeyPressEvent KeyPressEvent { get; private set; }
    }

    public class RawInput : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100, WM_SYSKEYDOWN = 0x0104;
        private const string SystemKeyboard = "Keyboard_01";
        private readonly IntPtr parentHandle;

        public event EventHandler<InputEventArg> KeyPressed;

        public RawInput(IntPtr parentHandle)
        {
            this.parentHandle = parentHandle;
            Application.AddMessageFilter(this);
            Control parent = Control.FromHandle(parentHandle);
            if (parent != null)
                parent.HandleDestroyed += (s, e) => Application.RemoveMessageFilter(this);
        }

        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
            if ((m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && IsOwnWindow(m.HWnd))
                KeyPressed?.Invoke(this, new InputEventArg(new KeyPressEvent { Source = SystemKeyboard }));
            return false;
        }

        private bool IsOwnWindow(IntPtr hwnd)
        {
            for (Control c = Control.FromChildHandle(hwnd); c != null; c = c.Parent)
                if (c.IsHandleCreated && c.Handle == parentHandle)
                    return true;
            return false;
        }
    }
}
