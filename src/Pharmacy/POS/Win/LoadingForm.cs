/*
 * Builds a small fixed-size wait window in code, with no designer: a centred caption above a
 * marquee progress bar. The window has no control box and no taskbar button.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace Pharmacy.POS.Win
{
    /// <summary>
    /// The wait form shown while the program loads or checks something.
    /// </summary>
    public class LoadingForm : WaitForm
    {
        public LoadingForm()
        {
            Label label = new Label { Text = "Пожалуйста, подождите...", Dock = DockStyle.Top, Height = 30, TextAlign = ContentAlignment.MiddleCenter };
            ProgressBar progress = new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Top, Height = 18 };
            // Controls docked Top are laid out from the last added to the first, so the bar is
            // added before the label to end up below it.
            Controls.Add(progress);
            Controls.Add(label);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 60);
            Text = "Загрузка";
        }
    }
}
