/*
 * Maps a response holding a timestamp and a list of transaction records, each with amount,
 * operation id, phone and end time.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace UzumBank_Library.ResponceModels
{
    public class TransactionsByPointsResponceModel
    {
        public List<Datum> data { get; set; }
        public long timestamp { get; set; }
    }

    public class Datum
    {
        /// <summary>
        /// Typed as object, so endTime accepts any JSON value, including null.
        /// </summary>
        public object endTime { get; set; }
        public long amount { get; set; }
        public string operationId { get; set; }
        public string phone { get; set; }
    }
}
