namespace ClickLibrary
{
    /// <summary>
    /// Strings of the former ClickLibrary assembly's resources (Localization.resx), which are not in
    /// this source. Key names are the resource keys the code uses; the values are what the Click Pass
    /// merchant API expects of the headers, and the Russian message text.
    /// </summary>
    internal static class Localization
    {
        /// <summary>Message thrown when the amount or the one-time code is out of format.</summary>
        internal static string ClickManager_PaymentWithClickPass_Неверный_формат_параметров_платежа => "Неверный формат параметров платежа";

        /// <summary>Name of the fixed request header (APIservice.CallApi).</summary>
        internal static string Double_0_______________8e9__ => "Accept";

        /// <summary>Value of that header: Click answers in JSON.</summary>
        internal static string Double_1_aMALQ => "application/json";

        /// <summary>Name of the signed header: "merchant_user_id:digest:timestamp".</summary>
        internal static string APIservice_CallApi_Authorization => "Auth";

        /// <summary>Separator between the parts of the Auth header value.</summary>
        internal static string APIservice_GetAuthValue________ => ":";

        /// <summary>Format of one SHA-1 byte: two lowercase hex digits.</summary>
        internal static string APIservice_GetDigest_x2 => "x2";
    }
}
