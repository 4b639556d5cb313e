namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// A stored smart card request with its approval and deletion history. Approved stays null
    /// until an approver decides.
    /// </summary>
    public class DBSCRequestModel
    {
        public string RequestID { get; set; } = Guid.NewGuid().ToString();
        public DateTime DateRequested { get; set; }
        public string SCAssignedTo { get; set; } = string.Empty;
        public string FullName { get; set; } = string.Empty;
        public string ReasonForRequest { get; set; } = string.Empty;
        public string SCType { get; set; } = string.Empty;
        public string Requester { get; set; } = string.Empty;
        public string Approver { get; set; }
        public bool? Approved { get; set; }
        public string SerialNumber { get; set; }
        public bool? Deleted { get; set; }
        public string DeletedBy { get; set; }
    }
}
