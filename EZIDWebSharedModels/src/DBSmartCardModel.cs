/*
 * Smart card inventory record keyed by SerialNumber, with three constructors: one assigns a card
 * to an alias from an SCAssignModel, one pairs a bare alias with a serial, and one adds a card
 * from an SCInventoryReqModel. String properties start empty rather than null.
 */
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace EZIDWeb.Shared.Models
{
	public class DBSmartCardModel
	{
		public DBSmartCardModel() { }

		public DBSmartCardModel(string alias, SCAssignModel assignReq, string scType)
		{
			SerialNumber = assignReq.SerialNumber;
			if (!string.IsNullOrWhiteSpace(assignReq.SmartCardCertificate))
			{
				// All whitespace, including line breaks, is removed, so a multi-line certificate
				// is stored as one unbroken string.
				AttestationCert = Regex.Replace(assignReq.SmartCardCertificate, @"\s+", "");
			}
			AssignedAlias = alias;
			SCType = scType;
		}

		public DBSmartCardModel(string alias, string serialNumber)
		{
			SerialNumber = serialNumber;
			AssignedAlias = alias;
		}

		public DBSmartCardModel(SCInventoryReqModel req)
		{
			SerialNumber = req.SerialNumber;
			// Unlike the assign constructor, this one copies the certificate as given, without
			// stripping whitespace.
			if (!string.IsNullOrWhiteSpace(req.AttestationCert))
			{
				AttestationCert = req.AttestationCert;
			}
			SCType = req.SCType;
		}

		[Key]
		public string SerialNumber { get; set; } = string.Empty;

		public string AttestationCert { get; set; } = string.Empty;

		public string AssignedAlias { get; set; } = string.Empty;

		public string ManagementKey { get; set; } = string.Empty;

		public string TemporaryPIN { get; set; } = string.Empty;

		public string SCType { get; set; } = string.Empty;

		public string FIDOCred { get; set; } = string.Empty; //userName for persistent FIDO2 key authentication

		public bool Deleted { get; set; }

		public bool LegacyCardUsed { get; set; }
	}
}
