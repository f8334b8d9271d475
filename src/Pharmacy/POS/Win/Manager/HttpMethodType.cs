/*
 * Lists the HTTP verbs plus Other; members take implicit values from 0 (Get) to 9 (Other).
 */
namespace Pharmacy.POS.Win.Manager
{
    public enum HttpMethodType
    {
        Get,
        Post,
        Put,
        Delete,
        Patch,
        Head,
        Options,
        Trace,
        Connect,
        Other
    }
}
