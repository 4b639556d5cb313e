/*
 * Carries a subscription's smart card and PIN settings as JSON. Each property keeps its
 * initializer default until a constructor or the deserializer sets it.
 */
using System.Text.Json.Serialization;

namespace EZIDWeb.Shared.Models
{
	public class SCInfoModel
	{
		public SCInfoModel()
		{
		}

		/// <summary>
		/// Copies every policy field from the subscription record. The government ID flag comes
		/// from gov, not from sub.
		/// </summary>
		public SCInfoModel(DBSubModel sub, bool gov)
		{
			AssignedToUser = sub.AssignedToUser;
			PinRetries = sub.PinRetries;
			TouchPolicy = sub.TouchPolicy;
			PinPolicy = sub.PinPolicy;
			MinPinLength = sub.MinPinLength;
			UpperCasePin = sub.UpperCasePin;
			SpecialCharactersPin = sub.SpecialCharactersPin;
			LowerCasePin = sub.LowerCasePin;
			NumbersPin = sub.NumbersPin;
			GovID = gov;
			PUKRecovery = sub.PUKRecovery;
		}

		/// <summary>
		/// Sets only retries, touch policy and PIN policy. The rest keep their defaults, so a model
		/// built from details has MinPinLength 6, LowerCasePin and NumbersPin true, and
		/// AssignedToUser, GovID, UpperCasePin, SpecialCharactersPin and PUKRecovery false.
		/// </summary>
		public SCInfoModel(AssingSCDetails details)
		{
			PinRetries = details.PinRetries;
			TouchPolicy = details.TouchPolicy;
			PinPolicy = details.PinPolicy;
		}

		[JsonPropertyName("AssignedToUser")]
		public bool AssignedToUser { get; set; }

		[JsonPropertyName("GovID")]
		public bool GovID { get; set; }

		[JsonPropertyName("PinRetries")]
		public int PinRetries { get; set; } = 4;

		[JsonPropertyName("TouchPolicy")]
		public string TouchPolicy { get; set; } = EZIDConstants.ALWAYS;

		[JsonPropertyName("PinPolicy")]
		public string PinPolicy { get; set; } = EZIDConstants.ALWAYS;

		[JsonPropertyName("MinPinLength")]
		public int MinPinLength { get; set; } = 6;

		[JsonPropertyName("UpperCasePin")]
		public bool UpperCasePin { get; set; }

		[JsonPropertyName("SpecialCharactersPin")]
		public bool SpecialCharactersPin { get; set; }

		[JsonPropertyName("LowerCasePin")]
		public bool LowerCasePin { get; set; } = true;

		[JsonPropertyName("NumbersPin")]
		public bool NumbersPin { get; set; } = true;

		[JsonPropertyName("PUKRecovery")]
		public bool PUKRecovery { get; set; }
	}
}
