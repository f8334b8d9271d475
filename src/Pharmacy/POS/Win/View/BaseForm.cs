using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Pharmacy.POS.Win.View
{
    /// <summary>
    /// Base of every form: the loading panel, which may be shown and closed from any thread, and
    /// data loading with the panel shown and errors to the cashier and the log.
    /// </summary>
    public class BaseForm : XtraForm
    {
        private LoadingForm loadingForm;

        public BaseForm()
        {
            KeyPreview = true;
            // The panel belongs to the form: it goes when the form closes (a logout, say).
            FormClosed += (s, e) => CloseLoadingPanel();
        }

        public void ShowLoadingPanel()
        {
            OnUiThread(() =>
            {
                if (loadingForm != null && !loadingForm.IsDisposed)
                    return;
                loadingForm = new LoadingForm { TopMost = true };
                loadingForm.Show();
                loadingForm.Refresh();
            });
        }

        public void BeginLoadingPanel() => ShowLoadingPanel();

        public void HideLoadingPanel() => CloseLoadingPanel();

        public void CloseLoadingPanel()
        {
            // Disposed rather than closed: Mono ignores Close on a form outside the modal form that
            // is active, so a panel shown while a dialog runs would stay open.
            OnUiThread(() =>
            {
                loadingForm?.Dispose();
                loadingForm = null;
            });
        }

        public void LoadData(Action action) => LoadData(new List<Action> { action });

        public void LoadData(List<Action> actions)
        {
            ShowLoadingPanel();
            try
            {
                foreach (Action action in actions)
                    action();
                CloseLoadingPanel();
            }
            catch (Exception ex)
            {
                CloseLoadingPanel();
                LoggerManager.Error(ex);
            }
        }

        /// <summary>
        /// Mono's BindingSource drops a designer's DataMember "Model": the source is pointed at the
        /// view model's model itself, again whenever the view model reports a change.
        /// </summary>
        protected static void BindModel(BindingSource modelBindingSource, BaseViewModel viewModel, Func<object> model)
        {
            viewModel.PropertyChanged += (s, e) =>
            {
                modelBindingSource.DataSource = model();
                modelBindingSource.ResetBindings(false);
            };
        }

        private void OnUiThread(Action action)
        {
            if (InvokeRequired && IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }
    }
}
