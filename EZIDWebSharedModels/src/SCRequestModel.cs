namespace EZIDWeb.Shared.Models
{
    /// <summary>
    /// A user's request for a new smart card, as filled in on the request form.
    /// </summary>
    public class SCRequestModel
    {
        public bool BehalfSomeone { get; set; }
        public string SomeOnesEmail { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
        public string ReasonForRequest { get; set; }
        public string SCType { get; set; }
    }
}
