/*
 * JSON shapes of the FIRS gateway's core replies: an envelope with errorCode, a message and
 * responseData, which holds the list of each lookup. FIRSDataResponse carries a responseData that
 * maps straight onto a processor DTO.
 */
namespace Torvemex.Client.VFD
{
    /// <summary>
    /// GetResponseData in VFDProcessor parses every gateway reply it handles into this envelope,
    /// with T set to the expected payload type, then copies errorCode, errorMsg and exceptionMsg
    /// onto the caller's response and returns responseData.
    /// </summary>
    public class FIRSDataResponse<T>
    {
        public int errorCode { get; set; }
        public string errorMsg { get; set; }
        public string exceptionMsg { get; set; }
        public T responseData { get; set; }
    }

    /// <summary>
    /// This type does not derive from the shared envelope. Its message field is errorMessage rather
    /// than errorMsg, and it has no exceptionMsg. GetHSN reads errorMessage from it for the
    /// standard endpoint.
    /// </summary>
    public class HSCodeResponse
    {
        public int errorCode { get; set; }
        public string errorMessage { get; set; }
        public HSCodeInfo[] responseData { get; set; }
    }

    public class HSCodeInfo
    {
        public string hscode { get; set; }
        public string description { get; set; }
    }

    /// <summary>
    /// Because this type uses the shared envelope, GetHSN can fall back to exceptionMsg when
    /// errorMsg is null.
    /// </summary>
    public class HsnVatExemptResponse : FIRSDataResponse<HsnVatExemptInfo[]>
    {
    }

    public class HsnVatExemptInfo
    {
        public string harmonized_system_code { get; set; }
        public string description { get; set; }
        public string tariff { get; set; }
        public string tariff_category { get; set; }
        public string heading_no { get; set; }
    }

    public class TaxesResponse : FIRSDataResponse<TaxInfo[]>
    {
    }

    /// <summary>
    /// percent stays as text. GetTaxes parses it with the invariant culture and turns empty or "not
    /// available" into an editable rate of 0.
    /// </summary>
    public class TaxInfo
    {
        public string code { get; set; }
        public string value { get; set; }
        public string percent { get; set; }
    }

    public class CurrenciesResponse : FIRSDataResponse<CurrencyInfoData[]>
    {
    }

    public class CurrencyInfoData
    {
        public string code { get; set; }
    }

    /// <summary>
    /// This type is both parsed and returned. GetCountries reads responseData from the parsed reply
    /// and fills Countries on a new instance.
    /// </summary>
    public class CountriesResponse : FIRSDataResponse<CountryInfo[]>
    {
        public Country[] Countries { get; set; }
    }

    public class CountryInfo
    {
        public string country_code { get; set; }
        public string name { get; set; }
    }

    public class Country
    {
        public string CountryCode { get; set; }
        public string CountryName { get; set; }
    }

    /// <summary>
    /// GetServiceCodes parses this type straight from the reply bytes.
    /// </summary>
    public class FIRSServiceCodeResponse : FIRSDataResponse<ServiceCodeInfo[]>
    {
    }

    public class ServiceCodeInfo
    {
        public string code { get; set; }
        public string description { get; set; }
    }
}
