/*
 * Sends application messages to one NLog logger and, for errors, warnings and some info messages,
 * also to a modal DevExpress message box. The exception overloads turn the exception into text
 * through ExceptionHelper.GetErrorMessage before showing and logging it. Info, Trace and Fatal
 * only write to the log, and the ShowErrorBox overloads just forward to Error.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NLog;
using Pharmacy.POS.Win.Common;
using Pharmacy.POS.Win.Global;
using ExceptionHelper = Pharmacy.POS.Win.Common.ExceptionHelper;

namespace Pharmacy.POS.Win
{
    public static class LoggerManager
    {
        private static readonly Logger Logger;

        static LoggerManager()
        {
            // GetCurrentClassLogger names the logger after this class, so every entry written
            // through it carries the same logger name, whichever part of the application called
            // in.
            Logger = LogManager.GetCurrentClassLogger();
        }

        public static void Error(Exception ex)
        {
            string errorMessage = ExceptionHelper.GetErrorMessage(ex);
            // The box is modal and is shown before logging, so the log entry is written only after
            // the user closes it; Warning(string) and InfoWinthMessageBox log first instead.
            DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage,
            GlobalResource.ERROR_TITLE,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Error);
            Logger.Error(errorMessage);
        }

        public static void Error(string errorMessage)
        {
            // Hand and Error are the same MessageBoxIcon value, so both Error overloads show the
            // same icon.
            XtraMessageBox.Show(errorMessage, GlobalResource.ERROR_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            Logger.Error(errorMessage);
            
        }

        public static void ShowErrorBox(Exception ex) => Error(ex);

        public static void ShowErrorBox(string errorMessage) => Error(errorMessage);

        public static void Info(string message)
        {
            Logger.Info(message);
        }

        public static void InfoWinthMessageBox(string message)
        {
            
            Logger.Info(message);
            XtraMessageBox.Show(message, GlobalResource.INFORMATION_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        public static void Trace(string message)
        {
            Logger.Trace(message);
        }

        public static void Fatal(string message)
        {
            Logger.Fatal(message);
        }

        public static void Warning(string message)
        {
            Logger.Warn(message);
            XtraMessageBox.Show(message, GlobalResource.WARNING_TITLE, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        public static void Warning(Exception ex)
        {
            string errorMessage = ExceptionHelper.GetErrorMessage(ex);

            DevExpress.XtraEditors.XtraMessageBox.Show(errorMessage,
            GlobalResource.WARNING_TITLE,
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Warning);

            Logger.Warn(errorMessage);
        }

        private static string GetErrorMessage(Exception ex)
        {
            // Starts from the outer message and appends each inner exception's message down the
            // chain; a null exception gives an empty string. Example: an exception with two nested
            // inner exceptions produces three messages.
            var sb = new StringBuilder(ex?.Message ?? "");
            while (ex?.InnerException != null)
            {
                sb.AppendLine(ex.InnerException.Message);
                ex = ex.InnerException;
            }
            return sb.ToString();

        }
    }
}
