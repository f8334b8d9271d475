using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Pharmacy.POS.Win.View
{
    /// <summary>
    /// The search line at the top of the search forms: the caption, the text (Enter searches) and the
    /// button 10 pixels to its right; Escape closes the form.
    /// </summary>
    public static class SearchLine
    {
        /// <summary>Lays the line out and adds it to the form ahead of the controls added after it.</summary>
        public static void Add(Form form, LabelControl label, string caption, TextEdit text, int textLeft, int textWidth, SimpleButton button, string buttonText, int buttonWidth, EventHandler search)
        {
            label.AutoSize = true;
            label.Location = new Point(12, 16);
            label.Text = caption;
            text.Location = new Point(textLeft, 12);
            text.Size = new Size(textWidth, 22);
            text.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter)
                    search(s, e);
            };
            button.Location = new Point(textLeft + textWidth + 10, 10);
            button.Size = new Size(buttonWidth, 26);
            button.Text = buttonText;
            button.Click += search;
            form.Controls.Add(label);
            form.Controls.Add(text);
            form.Controls.Add(button);
            form.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                    form.Close();
            };
        }
    }
}
