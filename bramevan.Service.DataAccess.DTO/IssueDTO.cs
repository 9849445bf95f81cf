/*
 * Models a reported issue with its location, status, creator, notes, images and form answers, plus
 * nested jurisdiction, service and category objects. Convenience properties read through these
 * nested objects and fall back to an empty string or null when a link is missing. Their setters
 * instead build any missing link objects, so a flat value can be written into the tree. AddImage
 * creates the image list on first use before appending. The enums give numeric IDs, starting at 1,
 * for status, location identifier type and issue source.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace bramevan.Service.DataAccess.DTO
{
	public class IssueDTO
	{
		public int JurisdictionServiceID { get; set; }
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public int IssueStatusID { get; set; }
		public int? CreatedBy { get; set; }
		public System.DateTime? CreatedOn { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Address { get; set; }

		// temporary, used when reporting an issue
		public GISData GISData { get; set; }

		public List<IssueFormDataDTO> IssueFormData { get; set; }

		// temporary, used when reporting an issue if fieldvalue should be saved in dynamic form table
		public List<DynamicFormDataDTO> DynamicFormData { get; set; }

		public long IssueID { get; set; }
		public int? LastUpdatedBy { get; set; }
		public System.DateTime? LastUpdatedOn { get; set; }

		public string LocationIdentifier { get; set; }
		public int? LocationIdentifierTypeID { get; set; }

		public string CRMIssueID { get; set; }
		public string MapMarkerColor { get; set; }
		public JurisdictionServiceDTO JurisdictionService { get; set; }

		/// <summary>
		/// The getter returns "" unless JurisdictionService, its Service and that Service's
		/// ServiceCategory are all set. The setter creates each missing level in that order, so
		/// setting this on a fresh IssueDTO leaves three new objects with zero IDs behind.
		/// </summary>
		public string JurisdictionCategoryServiceName
		{
			get
			{
				string jurisdictionCategoryServiceName = "";

				if (JurisdictionService != null && JurisdictionService.Service != null && JurisdictionService.Service.ServiceCategory != null)
				{
					jurisdictionCategoryServiceName = JurisdictionService.Service.ServiceCategory.CategoryName;
				}

				return jurisdictionCategoryServiceName;
			}

			set
			{
				if (JurisdictionService == null)
				{
					JurisdictionService = new JurisdictionServiceDTO();
				}

				if (JurisdictionService.Service == null)
				{
					JurisdictionService.Service = new ServiceDTO();
				}

				if (JurisdictionService.Service.ServiceCategory == null)
				{
					JurisdictionService.Service.ServiceCategory = new ServiceCategoryDTO();
				}

				JurisdictionService.Service.ServiceCategory.CategoryName = value;
			}
		}

		public IssueStatusDTO IssueStatus { get; set; }
		public UserDTO CreatedByUser { get; set; }
		public UserDTO LastUpdatedByUser { get; set; }
		public List<IssueNoteDTO> IssueNotes { get; set; }
		public List<IssueImageDTO> IssueImages { get; set; }
		public LocationIdentifierTypeDTO LocationIdentifierType { get; set; }
		public int? IssueSourceID { get; set; }
		public bool Voted { get; set; }
		public int TotalVotes { get; set; }

		/// <summary>
		/// imageBytes may be omitted, leaving only a path; the new IssueImageDTO keeps DisplayOrder
		/// and its IDs at 0.
		/// </summary>
		public void AddImage(string imagePath, byte[] imageBytes = null)
		{
			if (IssueImages == null)
			{
				IssueImages = new List<IssueImageDTO>();
			}

			IssueImages.Add(new IssueImageDTO() { Image = new ImageDTO() {  ImageBytes = imageBytes, ImagePath =imagePath } });
		}

		/// <summary>
		/// Left out of data-contract serialization. Returns the first entry's Image, or null when
		/// the list is null or empty or when that first entry or its Image is null.
		/// </summary>
		[IgnoreDataMember]
		public ImageDTO MainImage
		{
			get
			{
				if (IssueImages != null && IssueImages.Any())
				{
					var image = IssueImages.FirstOrDefault()?.Image;

					if (image != null)
					{
						return image;
					}
				}

				return null;
			}
		}

		/// <summary>
		/// The setter creates an IssueStatusDTO when none exists and sets only the Status text, so
		/// IssueStatusID in that new object stays 0.
		/// </summary>
		public string Status
		{
			get
			{
				string status = "";
				
				if (IssueStatus != null)
				{
					status = IssueStatus.Status;
				}

				return status;
			}

			set
			{
				if (IssueStatus == null)
				{
					IssueStatus = new IssueStatusDTO();
				}

				IssueStatus.Status = value;
			}
		}
	}

	public enum IssueStatusEnum
	{
		Open = 1,
		Closed = 2,
		WaitingForImage = 3
	}

	public enum LocationIdentifierTypeEnum
	{
		Intersection = 1,
		Address = 2,
		Park = 3
	}

	public enum IssueSourceEnum
	{
		Connect311 = 1,
		Wufoo = 2,
		SeeClickFix = 3,
		Lagan = 4,
		OSC = 5
	}
}
