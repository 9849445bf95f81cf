/*
 * Holds location data for one of four record kinds (parcel, address, park or intersection), with
 * shared coordinates and fields for each kind. The RecordType value decides which fields matter.
 * GetFullAddress reads it to build a one-line address, and FullAddress and FullAddressForLookup
 * call it with the lookup flag off and on. Parcel records, and any value outside the handled
 * cases, yield an empty string. Jurisdiction is a read-only alias for City, so it changes whenever
 * City does.
 */
namespace bramevan.Service.DataAccess.DTO
{
	public class GISData
	{
		// address, intersection, or best available on the fly
		public double Latitude { get; set; }
		public double Longitude { get; set; }

		// XY from GPS, not found in a query
		public double XCoordinate { get; set; }
		public double YCoordinate { get; set; }

		// intersection or park
		public int Distance { get; set; }
		
		public RecordType RecordType { get; set; }

		// park
		public string LocationID { get; set; }
		public string LocationDescription { get; set; } // also intersection's Description

		// address and parks
		public string City { get; set; }
		public string State { get; set; }
		public string ZipCode { get; set; }

		// park view
		public string PostalCity { get; set; }

		// parcel only (should be addressID, but legacy)
		public string APN { get; set; }

		// address only
		public string AddressID { get; set; }
		public string StreetNumber { get; set; }
		public string StreetName { get; set; }
		public string Unit { get; set; }

		// intersection only
		public string IntersectionID { get; set; }
		public string Description { get; set; }

		public string Jurisdiction
		{
			get
			{
				return City;
			}
		}
		public string ThomasBrothersCell { get; set; }
		public string SupervisorDistrictNumber { get; set; }
		public string CodeComplianceZone { get; set; }
		public string WasteManagementAccountNumber { get; set; }
		public string WasteManagementPremiseNumber { get; set; }

		public string FullStreet { get; set; }
		public string FullAddressWithUnit { get; set; }

		/// <summary>
		/// Display form of the address; for a park it puts LocationDescription ahead of LocationID.
		/// </summary>
		public string FullAddress
		{
			get
			{
				return GetFullAddress(false);
			}
		}

		/// <summary>
		/// Lookup form of the address; for a park it drops LocationDescription, so only the ID,
		/// postal city, state and zip remain.
		/// </summary>
		public string FullAddressForLookup
		{
			get
			{
				return GetFullAddress(true);
			}
		}

		#region private methods

		/// <summary>
		/// Each non-empty case ends with PostalCity, State and ZipCode rather than City, and
		/// string.Format renders a null part as empty text. Example: a park with description "Main
		/// Park", ID "P1", postal city "Springfield", state "CA" and zip "90000" gives "P1,
		/// Springfield, CA, 90000" for lookup and "Main Park, P1, Springfield, CA, 90000"
		/// otherwise.
		/// </summary>
		private string GetFullAddress(bool addressLookup)
        {
			string address;

			switch (RecordType)
			{
				case RecordType.Park:
					if (addressLookup)
                    {
						address = string.Format("{0}, {1}, {2}, {3}", LocationID, PostalCity, State, ZipCode);
					}
					else
                    {
						address = string.Format("{0}, {1}, {2}, {3}, {4}", LocationDescription, LocationID, PostalCity, State, ZipCode);
					}
					break;

				// Intersections ignore the lookup flag and use Description as the first part.
				case RecordType.Intersection:
					address = string.Format("{0}, {1}, {2}, {3}", Description, PostalCity, State, ZipCode);
					break;

				case RecordType.Address:
					// Uses the first non-empty source, in order: FullAddressWithUnit as is, then
					// FullStreet, then StreetName. The last two are prefixed with StreetNumber and
					// get " # Unit" when Unit is set, e.g. 12, "Oak St" and unit "4" give "12 Oak
					// St # 4, …".
					if (!string.IsNullOrEmpty(FullAddressWithUnit))
					{
						address = string.Format("{0}, {1}, {2}, {3}", FullAddressWithUnit, PostalCity, State, ZipCode);
					}
					else if (!string.IsNullOrEmpty(FullStreet))
					{
						address = string.Format("{0} {1}, {2}, {3}, {4}", StreetNumber, FullStreet + (string.IsNullOrEmpty(Unit) ? "" : " # " + Unit), PostalCity, State, ZipCode);
					}
					else
					{
						address = string.Format("{0} {1}, {2}, {3}, {4}", StreetNumber, StreetName + (string.IsNullOrEmpty(Unit) ? "" : " # " + Unit), PostalCity, State, ZipCode);
					}
					break;

				default:
					address = "";
					break;
			}

			return address;
		}

		#endregion
	}

	/// <summary>
	/// Parcel is 0, the default, so an unset RecordType produces an empty full address.
	/// </summary>
	public enum RecordType
	{
		Parcel,
		Address,
		Park,
		Intersection
	}
}
