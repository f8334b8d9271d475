// Stand-in for DevExpress 18.2 Utils, Data, LookAndFeel, UserSkins, Persistent and XtraSplashScreen, written from the callers.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum Locations { Default, Left, Top, Right, Bottom }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        Font font; Color backColor = Color.Empty, foreColor = Color.Empty;
        public event EventHandler Changed;
        /// <summary>
        /// Assigning Font does not turn on Options.UseFont here, whereas DevExpress sets UseFont
        /// when a font is assigned. None of the Use flags is read in this stub.
        /// </summary>
        public Font Font { get => font ?? Control.DefaultFont; set { font = value; OnChanged(); } }
        public Color BackColor { get => backColor; set { backColor = value; OnChanged(); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; OnChanged(); } }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        internal bool HasFont => font != null;
        internal Font FontOrNull => font;
        internal void Reset() { font = null; backColor = foreColor = Color.Empty; }
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public bool IsEmpty => string.IsNullOrEmpty(FormatString);
        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (IsEmpty) return Convert.ToString(value);
            try
            {
                if (FormatString.Contains("{0")) return string.Format(FormatString, value);
                return value is IFormattable f ? f.ToString(FormatString, null) : value.ToString();
            }
            catch (FormatException) { return Convert.ToString(value); }
        }
    }

    public class OptionsLayoutBase { public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase(); }

    public class DxImageUri { public string Uri { get; set; } }

    public class ImageOptions
    {
        public Image Image { get; set; }
        public Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public DxImageUri ImageUri { get; } = new DxImageUri();
    }
}

namespace DevExpress.Utils.Svg { public class SvgImage { } }

namespace DevExpress.Utils.Menu { public interface IDXMenuManager { } }

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Data.Extensions { internal static class NamespaceMarker { } }

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        string skinName = "DevExpress Style";
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public event EventHandler StyleChanged;
        /// <summary>
        /// Changing the skin only raises StyleChanged and nothing is redrawn in another skin,
        /// unlike DevExpress, where skinned controls repaint in the new skin.
        /// </summary>
        public string SkinName { get => skinName; set { if (skinName == value) return; skinName = value; StyleChanged?.Invoke(this, EventArgs.Empty); } }
    }
}

namespace DevExpress.UserSkins
{
    /// <summary>
    /// Register does nothing here, so no bonus skins become available by name, unlike DevExpress,
    /// which registers them.
    /// </summary>
    public static class BonusSkins { public static void Register() { } }
}

namespace DevExpress.Persistent.Validation { internal static class NamespaceMarker { } }

namespace DevExpress.Persistent.Base.Security
{
    public interface IAuthenticationStandardUser
    {
        string UserName { get; }
        bool ChangePasswordOnFirstLogon { get; set; }
        bool ComparePassword(string password);
        void SetPassword(string password);
    }
}

namespace DevExpress.Persistent.Base
{
    // LoginViewModel names these; nothing calls the two delegates.
    public static class PasswordCryptographer
    {
        public static bool EnableRfc2898 { get; set; }
        public static Func<string, string> HashPasswordDelegate;
        public static Func<string, string, bool> VerifyHashedPasswordDelegate;
    }
}

namespace DevExpress.XtraSplashScreen
{
    // The wait form runs on its own UI thread so it keeps painting while the caller's thread works.
    public static class SplashScreenManager
    {
        static Form form; static Thread thread; static readonly object sync = new object();

        /// <summary>
        /// This stub ignores parentForm, useFadeIn and useFadeOut. The form is always centered on
        /// the screen and shows without fading, whereas DevExpress fades it in and out when asked.
        /// </summary>
        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            lock (sync)
            {
                if (form != null) { if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash form has already been opened."); return; }
                var ready = new ManualResetEvent(false);
                Exception error = null;
                thread = new Thread(() =>
                {
                    Form f;
                    try
                    {
                        f = (Form)Activator.CreateInstance(splashFormType);
                        f.StartPosition = FormStartPosition.CenterScreen; f.ShowInTaskbar = false; f.TopMost = true;
                        f.Shown += (s, e) => ready.Set();
                        form = f;
                    }
                    catch (Exception ex) { error = ex; ready.Set(); return; }
                    Application.Run(f);
                }) { IsBackground = true, Name = "SplashScreen" };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne(10000);
                if (error != null) { form = null; throw error is System.Reflection.TargetInvocationException t && t.InnerException != null ? t.InnerException : error; }
            }
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            Form f; Thread t;
            lock (sync) { f = form; t = thread; form = null; thread = null; }
            if (f == null) { if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash form has already been closed."); return; }
            try { if (f.IsHandleCreated) f.Invoke(new Action(f.Close)); else f.Close(); } catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
            t?.Join(5000);
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : DevExpress.XtraEditors.XtraForm
    {
        public WaitForm() { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.CenterScreen; ShowInTaskbar = false; }
    }
}
