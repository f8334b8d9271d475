using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Pharmacy.POS.Win.View.Cheque;

namespace Pharmacy.POS.Win.Tests
{
    /// <summary>
    /// Answers the message boxes and windows that the code under test shows, as a cashier would,
    /// and tells what the message boxes said.
    /// </summary>
    internal static class Dialogs
    {
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK) => Cashier(action, answer);

        /// <summary>
        /// Runs an action that opens modal windows: each window of a handled type is handled once
        /// it shows, message boxes are answered (OK unless told); the texts of the message boxes come back.
        /// </summary>
        public static List<string> Cashier(Action action, params (Type form, Action<Form> handle)[] handlers) =>
            Cashier(action, DialogResult.OK, handlers);

        public static List<string> Cashier(Action action, DialogResult answer, params (Type form, Action<Form> handle)[] handlers)
        {
            var texts = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Visible || handled.Contains(form))
                        continue;
                    if (form.GetType().FullName.Contains("MessageBox"))
                    {
                        handled.Add(form);
                        texts.Add(MessageText(form));
                        form.DialogResult = answer;
                        form.Close();
                        continue;
                    }
                    var handler = handlers.FirstOrDefault(h => h.form == form.GetType());
                    if (handler.handle == null)
                        continue;
                    handled.Add(form);
                    // Handled from the window's message loop, not inside this tick, so the windows
                    // it opens are answered by the next ticks; a handler that fails closes its
                    // window, and the failure comes back with the texts.
                    form.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            handler.handle(form);
                        }
                        catch (Exception ex)
                        {
                            texts.Add(ex.ToString());
                            form.Close();
                        }
                    }));
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
        }

        /// <summary>The rows a grid shows, in its order.</summary>
        public static List<T> Rows<T>(GridView view) =>
            Enumerable.Range(0, view.RowCount).Select(i => (T)view.GetRow(i)).ToList();

        /// <summary>A click on a button: the focus moves to it, so the field left takes its value, and it is pressed.</summary>
        public static void Click(Form form, string name)
        {
            var button = Field<SimpleButton>(form, name);
            button.Focus();
            button.PerformClick();
        }

        /// <summary>The quantity dialog: packs typed, then Save (and Cancel when it stays open).</summary>
        public static (Type, Action<Form>) Quantity(decimal packs) => (typeof(ChequeItemDetailView), form =>
        {
            var spin = Field<SpinEdit>(form, "spinEdit1");
            spin.Focus();
            spin.EditValue = packs;
            Click(form, "saveSimpleButton");
            if (form.DialogResult == DialogResult.None) Click(form, "cancelSimpleButton");
        });

        /// <summary>Calls a handler of the form's own, as the event it handles would.</summary>
        public static void Call(object owner, string method, params object[] arguments) =>
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, arguments);

        /// <summary>Keys typed into a control (a scanner types the same way).</summary>
        public static void Type(Control control, string keys)
        {
            MethodInfo onKeyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (char key in keys)
                onKeyPress.Invoke(control, new object[] { new KeyPressEventArgs(key) });
        }

        private static string MessageText(Form box)
        {
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field?.GetValue(box) as string ?? box.Text;
        }
    }
}
