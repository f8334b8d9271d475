/*
 * Static entry point that takes one HTTP exchange's details, a log destination name and the
 * calling method's name.
 */
using Newtonsoft.Json;
using NLog;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Pharmacy.POS.Win.Manager
{
    public static class HttpRequestResponseLogger
    {

        /// <summary>
        /// The compiler fills classfilePath with the caller's source file path when the argument is
        /// omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string whereToStoreLog, string url, HttpMethodType method, IDictionary<string, string> headers, object requestBody, int responseStatusCode, object responseBody, string methodName, [CallerFilePath] string classfilePath = "")
        {
        }
    }
}
