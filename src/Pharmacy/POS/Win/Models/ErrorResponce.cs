/*
 * Holds an error report: Reason, Type and Next strings plus a CallLog list, whose entries each
 * record At, Function and Message.
 */
using System;
using System.Collections.Generic;

namespace Pharmacy.POS.Win.Models
{
    public class CallLog
    {
        public string At { get; set; }
        public string Function { get; set; }
        public string Message { get; set; }
    }
    public class ErrorResponce
    {
        /// <summary>
        /// This list starts null until it is assigned, so check it before looping.
        /// </summary>
        public List<CallLog> CallLog { get; set; }
        public string Next { get; set; }
        public string Reason { get; set; }
        public string Type { get; set; }
    }
}
