namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// The support form as the user fills it in; DBSupportReq is built from it.
    /// </summary>
    public class SupportRequestModel
    {
        public string SupportQuery { get; set; }
        public string ContactEmail { get; set; }
        public string ContactPhone { get; set; }
        public bool CallPrefered { get; set; }
    }
}
