/*
 * Fiscal data response: a numeric timestamp, an error message and the fiscal data payload.
 */
namespace UzumBank_Library.ResponceModels
{
    public class GetFiskalDataResponceModel
    {
        public long timestamp { get; set; }
        public string errorMessage { get; set; }
        public GetFiskalDataResponceData data { get; set; }
    }
}
