/*
 * HR record for a person, keyed by Email, carrying identity fields, status flags and deletion
 * tracking. The five-argument constructor marks the person active and derives Email and Alias from
 * the UPN. Other fields keep their initializer defaults, so strings start empty and LastUpdated
 * holds the UTC construction time.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBHRInfoModel
	{
		public DBHRInfoModel() { }

		public DBHRInfoModel(string firstName, string lastName, string upn, string email, string managerEmail)
		{
			FirstName = firstName;
			LastName = lastName;
			// A whitespace-only email counts as missing, so the UPN becomes the key instead.
			Email = String.IsNullOrWhiteSpace(email) ? upn : email; //stopping a bug that adds a blank email prohibiting duplicate invitations from being sent
			Alias = upn.Split("@")[0];
			Active = true;
			ManagerEmail = managerEmail;
		}

		[JsonPropertyName("FirstName")]
		public string? FirstName { get; set; }

		[JsonPropertyName("LastName")]
		public string? LastName { get; set; }

		[Key]
		[JsonPropertyName("Email")]
		public string? Email { get; set; }

		[JsonPropertyName("Alias")]
		public string? Alias { get; set; }

		[JsonPropertyName("ManagerEmail")]
		public string ManagerEmail { get; set; } = string.Empty;

		[JsonPropertyName("Clearances")]
		public string Clearances { get; set; } = string.Empty;

		[JsonPropertyName("CostCenter")]
		public string CostCenter { get; set; } = string.Empty;

		[JsonPropertyName("Active")]
		public bool Active { get; set; }

        /// <summary>
        /// Deleted, DeleteTime and RemovedFromDomains start as false, null and false, and no
        /// constructor sets them.
        /// </summary>
        [JsonPropertyName("Deleted")]
        public bool Deleted { get; set; }

		[JsonPropertyName("DeleteTime")]
		public DateTime? DeleteTime { get; set; }

		[JsonPropertyName("RemovedFromDomains")]
		public bool RemovedFromDomains { get; set; }

		[JsonPropertyName("LastUpdated")]
		public DateTime LastUpdated { get; set; } = DateTime.UtcNow;

		//Passbase integration properties
		[JsonPropertyName("MiddleName")]
		public string MiddleName { get; set; } = string.Empty;

		[JsonPropertyName("DocumentNumber")]
		public string DocumentNumber { get; set; } = string.Empty;

		[JsonPropertyName("DOB")]
		public string DOB { get; set; } = string.Empty;

		[JsonPropertyName("Country")]
		public string Country { get; set; } = string.Empty;
	}
}
