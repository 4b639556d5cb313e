namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// One of the user's own smart card requests, as listed on the home page.
    /// </summary>
    public class SmartcardDetailsModel
    {
        public string RequestID { get; set; }
        public string SCType { get; set; }
        public DateTime DateRequested { get; set; }
        public string Status { get; set; }
    }
}
