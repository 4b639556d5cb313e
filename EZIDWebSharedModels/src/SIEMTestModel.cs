/*
 * Records who asked for a SIEM test, its details, and when it was made.
 */
using System;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class SIEMTestModel
	{
		public SIEMTestModel()
		{

		}

		[JsonPropertyName("UserRequested")]
		public string UserRequested { get; set; } = string.Empty;
		[JsonPropertyName("Details")]
		public string Details { get; set; } = string.Empty;
		/// <summary>
		/// Takes the UTC time at construction, and a DateTested in incoming JSON replaces it.
		/// </summary>
		[JsonPropertyName("DateTested")]
		public DateTime DateTested { get; set; } = DateTime.UtcNow;

	}
}
