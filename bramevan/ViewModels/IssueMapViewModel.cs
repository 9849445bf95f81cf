using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using bramevan.Core.Client.Services;
using bramevan.Core.Data.Models;

namespace bramevan.ViewModels
{
	/// <summary>
	/// Issue markers and the issue display, shared by the map pages.
	/// </summary>
	public abstract class IssueMapViewModel
	{
		protected readonly CommonService CommonService = new CommonService();

		public async Task<List<MapMarker>> GetMarkerIssues(double latitude, double longitude)
		{
			var issues = await CommonService.GetIssuesNearAsync(latitude, longitude);
			return issues.Select(issue => new MapMarker(issue)).ToList();
		}

		/// <summary>
		/// Fetches the issue and shows its title, category, status and address in an alert.
		/// </summary>
		public async Task DisplayIssueSelected(long issueId)
		{
			var issue = await CommonService.GetIssueAsync(issueId);
			UserDialogs.Instance.Alert(string.Format("Category: {0}\nStatus: {1}\nAddress: {2}", issue.JurisdictionCategoryServiceName, issue.Status, issue.Address), issue.Title, "OK");
		}
	}
}
