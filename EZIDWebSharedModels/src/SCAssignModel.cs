namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// Assigns an inventory card, by serial number, with its smart card certificate.
    /// </summary>
    public class SCAssignModel
    {
        public string SerialNumber { get; set; }
        public string SmartCardCertificate { get; set; }
    }
}
