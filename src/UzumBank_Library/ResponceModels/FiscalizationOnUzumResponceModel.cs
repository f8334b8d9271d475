/*
 * Fiscalization response that wraps its data payload with a numeric timestamp.
 */
namespace UzumBank_Library.ResponceModels
{
    public class FiscalizationOnUzumResponceModel
    {
        public FiscalizationOnUzumResponceData data { get; set; }
        public long timestamp { get; set; }
    }
}
