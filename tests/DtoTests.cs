/*
 * Checks the display and lookup text that GISData builds for each record type, and IssueDTO's
 * convenience members, on plain objects with no app or service.
 */
using bramevan.Service.DataAccess.DTO;
using Xunit;

namespace bramevan.Tests
{
	public class DtoTests
	{
		[Fact]
		public void AddressRecordGivesItsAddressText()
		{
			var gis = new GISData { RecordType = RecordType.Address, StreetNumber = "1200", FullStreet = "Main St", PostalCity = "Sacramento", State = "CA", ZipCode = "95814" };

			Assert.Equal("1200 Main St, Sacramento, CA, 95814", gis.FullAddress);
			Assert.Equal(gis.FullAddress, gis.FullAddressForLookup);
		}

		[Fact]
		public void EachRecordTypeGivesItsOwnText()
		{
			var park = new GISData { RecordType = RecordType.Park, LocationID = "P12", LocationDescription = "Oak Park", PostalCity = "Sacramento", State = "CA", ZipCode = "95817" };
			// A park shows its description before its id, while its lookup text starts at the id.
			Assert.Equal("Oak Park, P12, Sacramento, CA, 95817", park.FullAddress);
			Assert.Equal("P12, Sacramento, CA, 95817", park.FullAddressForLookup);

			// Intersections take Description and ignore LocationDescription.
			var intersection = new GISData { RecordType = RecordType.Intersection, Description = "Main St & 5th St", LocationDescription = "unused", PostalCity = "Sacramento", State = "CA", ZipCode = "95814" };
			Assert.Equal("Main St & 5th St, Sacramento, CA, 95814", intersection.FullAddress);

			// A parcel gives an empty string even with an APN set.
			Assert.Equal("", new GISData { RecordType = RecordType.Parcel, APN = "001-002-003" }.FullAddress);
		}

		[Fact]
		public void AddressPrefersFullAddressWithUnitThenFullStreetThenStreetName()
		{
			var gis = new GISData { RecordType = RecordType.Address, StreetNumber = "45", StreetName = "Main Ave", Unit = "4", PostalCity = "Sacramento", State = "CA", ZipCode = "95814" };
			Assert.Equal("45 Main Ave # 4, Sacramento, CA, 95814", gis.FullAddress);

			// Each step sets a field that outranks the last. FullAddressWithUnit already holds the
			// unit, so the " # 4" suffix is dropped.
			gis.FullStreet = "Main Avenue";
			Assert.Equal("45 Main Avenue # 4, Sacramento, CA, 95814", gis.FullAddress);

			gis.FullAddressWithUnit = "45 Main Avenue Unit 4";
			Assert.Equal("45 Main Avenue Unit 4, Sacramento, CA, 95814", gis.FullAddress);
		}

		[Fact]
		public void IssueCategoryReadsThroughNullChainAndItsSetterBuildsIt()
		{
			// A chain that stops at Service, with no category, reads as an empty string rather
			// than throwing.
			var issue = new IssueDTO { JurisdictionService = new JurisdictionServiceDTO { Service = new ServiceDTO() } };
			Assert.Equal("", issue.JurisdictionCategoryServiceName);

			// The setter builds the missing JurisdictionService, Service and ServiceCategory to
			// hold the name.
			issue = new IssueDTO { JurisdictionCategoryServiceName = "Streets" };
			Assert.Equal("Streets", issue.JurisdictionService.Service.ServiceCategory.CategoryName);
			Assert.Equal("Streets", issue.JurisdictionCategoryServiceName);
		}

		[Fact]
		public void IssueStatusAndImages()
		{
			var issue = new IssueDTO();
			Assert.Equal("", issue.Status);
			Assert.Null(issue.MainImage);

			// Setting Status fills IssueStatus while IssueStatusID stays 0. The first image added
			// becomes MainImage, with or without bytes.
			issue.Status = "Open";
			issue.AddImage("first.jpg");
			issue.AddImage("second.jpg", new byte[] { 1 });

			Assert.Equal("Open", issue.IssueStatus.Status);
			Assert.Equal(0, issue.IssueStatusID);
			Assert.Equal("first.jpg", issue.MainImage.ImagePath);
			Assert.Equal(2, issue.IssueImages.Count);
		}
	}
}
