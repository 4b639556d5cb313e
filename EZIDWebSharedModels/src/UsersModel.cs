/*
 * Returns the result of a batch of user mappings, split into new, updated and failed entries. Each
 * failed entry keeps its mapping and the reason it failed.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class UserMappingResponse
	{
		public UserMappingResponse()
		{
		}

		/// <summary>
		/// All three lists start empty, so a batch with no entries of a kind serializes as an empty
		/// array, not null.
		/// </summary>
		[JsonPropertyName("SuccessfulEntries")]
		public List<DBUserMapingModel> SuccessfulEntries { get; set; } = new List<DBUserMapingModel>();

		[JsonPropertyName("FailedMapping")]
		public List<FailedUserMappingModel> FailedMapping { get; set; } = new List<FailedUserMappingModel>();

		[JsonPropertyName("UpdatedEntries")]
		public List<DBUserMapingModel> UpdatedEntries { get; set; } = new List<DBUserMapingModel>();
	}

	public class FailedUserMappingModel
	{
		public FailedUserMappingModel()
		{
		}

		/// <summary>
		/// Stores the given mapping and reason in place of the default empty values.
		/// </summary>
		public FailedUserMappingModel(DBUserMapingModel dBUser, string reason)
		{
			UserMappingObj = dBUser;
			Reason = reason;
		}

		[JsonPropertyName("UserMappingObj")]
		public DBUserMapingModel UserMappingObj { get; set; } = new DBUserMapingModel();

		[JsonPropertyName("Reason")]
		public string Reason { get; set; } = string.Empty;
	}
}
