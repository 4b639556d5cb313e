/*
 * Stores the outcome of an ID document check for an HR user, keyed by ID. One constructor maps a
 * PassBaseModel result, while the other records a check made from separate values.
 */
using System.ComponentModel.DataAnnotations;

namespace EZIDWeb.Shared.Models
{
	public class DBIDAuthModel
	{
		public DBIDAuthModel() { }

		/// <summary>
		/// Every document field is read from the first entry of idInfo.resources; if that list is
		/// empty, First() throws InvalidOperationException.
		/// </summary>
		public DBIDAuthModel(DBHRInfoModel hrUser, PassBaseModel idInfo)
		{
			ID = idInfo.id;
			FirstName = hrUser.FirstName;
			LastName = hrUser.LastName;
			DocumentID = idInfo.resources.First().datapoints.document_number;
			Status = idInfo.status;
			HREmail = hrUser.Email;
			DocumentExpiry = idInfo.resources.First().datapoints.date_of_expiry;
			DOB = idInfo.resources.First().datapoints.date_of_birth;
			DocumentCountry = idInfo.resources.First().datapoints.document_origin_country;
			IDAuthenticityFactor = idInfo.resources.First().datapoints.id_authenticity_factor;
			FaceMatchFactor = idInfo.resources.First().datapoints.face_match_factor;
		}

		/// <summary>
		/// Status becomes "Approved" or "Rejected" from the flag, expiry and country become empty
		/// strings, and both match factors stay 0.
		/// </summary>
		public DBIDAuthModel(DBHRInfoModel hrUser, string id, string documentNumber, bool approved, string dob)
		{
			ID = id;
			FirstName = hrUser.FirstName;
			LastName = hrUser.LastName;
			DocumentID = documentNumber;
			Status = approved ? "Approved" : "Rejected";
			HREmail = hrUser.Email;
			DocumentExpiry = "";
			DOB = dob;
			DocumentCountry = "";
		}

		[Key]
		public string? ID { get; set; }

		public string? FirstName { get; set; }

		public string? LastName { get; set; }

		public string? DocumentID { get; set; }

		public string? Status { get; set; }

		public string? HREmail { get; set; }

		public string? DocumentExpiry { get; set; }

		public string? DOB { get; set; }

		public string? DocumentCountry { get; set; }

		public DateTime DateCreated { get; set; } = DateTime.UtcNow;

		public float IDAuthenticityFactor { get; set; }
		public float FaceMatchFactor { get; set; }

		/// <summary>
		/// Used starts false in every constructor.
		/// </summary>
		public bool Used { get; set; }
	}
}
