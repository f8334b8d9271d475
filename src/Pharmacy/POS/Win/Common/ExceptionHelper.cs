/*
 * Flattens an exception chain into one display string: the outer message comes first, then each
 * inner exception's message, following InnerException until it runs out. A null exception gives an
 * empty string.
 */
using System;
using System.Text;

namespace Pharmacy.POS.Win.Common
{
    public class ExceptionHelper
    {
        public static string GetErrorMessage(Exception ex)
        {
            string v = ex?.Message;
            if (v == null)
            {
                v = "";
            }
            StringBuilder stringBuilder = new StringBuilder(v);
            // Each inner message is added with a line break after it, but the outer message,
            // passed to the constructor, gets none.
            while (ex?.InnerException != null)
            {
                ex = ex.InnerException;
                Exception exception = ex;
                string value = (exception != null) ? exception.Message : null;
                stringBuilder.AppendLine(value ?? "");
            }
            while (ex?.InnerException?.InnerException != null)
            {
                ex = ex.InnerException.InnerException;
                Exception exception2 = ex;
                string value2 = (exception2 != null) ? exception2.Message : null;
                stringBuilder.AppendLine(value2 ?? "");
            }
            return stringBuilder.ToString();
        }
    }
}
