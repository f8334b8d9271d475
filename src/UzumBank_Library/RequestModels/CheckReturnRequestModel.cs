/*
 * Carries a single operation identifier as the whole request body.
 */
namespace UzumBank_Library.RequestModels
{
    public class CheckReturnRequestModel
    {
        public string operationId { get; set; }
    }
}
