/*
 * Describes a certificate authority attached to a domain: its name, agent URL and template name.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class DBDomainCAsModel
	{
		public DBDomainCAsModel() { }

		/// <summary>
		/// Copy constructor that copies the four properties one at a time; because they are
		/// strings, the new instance shares no mutable state with old.
		/// </summary>
		public DBDomainCAsModel(DBDomainCAsModel old)
		{
			DomainID = old.DomainID;
			CAName = old.CAName;
			AgentURL = old.AgentURL;
			TemplateName = old.TemplateName;
		}

		[JsonPropertyName("DomainID")]
		public string? DomainID { get; set; }

		[JsonPropertyName("CAName")]
		public string? CAName { get; set; }

		[JsonPropertyName("AgentURL")]
		public string? AgentURL { get; set; }

		[JsonPropertyName("TemplateName")]
		public string TemplateName {  get; set; } = String.Empty;
	}
}
