namespace ClickLibrary.Services
{
    /// <summary>
    /// Header values the Click services put on the request content; the holder of the former
    /// ClickLibrary assembly is not in this source.
    /// </summary>
    internal static class Headers
    {
        /// <summary>Media type of every JSON body sent to Click.</summary>
        internal const string contentMediaType = "application/json";
    }
}
