using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using bramevan.Service.DataAccess.DTO;

namespace bramevan.Core.Client.Services
{
	/// <summary>
	/// Client of the city's web service, over HTTP with JSON. Its address is the setting
	/// BRAMEVAN_SERVICE_URL, else the service on this machine.
	/// </summary>
	public class CommonService
	{
		readonly HttpClient _client;

		public CommonService()
		{
			_client = new HttpClient { BaseAddress = new Uri(Environment.GetEnvironmentVariable("BRAMEVAN_SERVICE_URL") ?? "http://127.0.0.1:5080/") };
		}

		/// <summary>At most max addresses whose text contains the typed text.</summary>
		public Task<List<AddressHint>> GetAddressHintsAsync(string text, int max)
		{
			return _client.GetFromJsonAsync<List<AddressHint>>($"addresshints?text={Uri.EscapeDataString(text)}&max={max}");
		}

		/// <summary>The GIS data of the nearest address within bufferFeet of the point, or null.</summary>
		public Task<GISData> GetGISDataAsync(double latitude, double longitude, int bufferFeet)
		{
			return _client.GetFromJsonAsync<GISData>(FormattableString.Invariant($"gisdata?latitude={latitude}&longitude={longitude}&buffer={bufferFeet}"));
		}

		/// <summary>The issues near the point, within the radius the service sets.</summary>
		public Task<List<IssueDTO>> GetIssuesNearAsync(double latitude, double longitude)
		{
			return _client.GetFromJsonAsync<List<IssueDTO>>(FormattableString.Invariant($"issues?latitude={latitude}&longitude={longitude}"));
		}

		public Task<IssueDTO> GetIssueAsync(long issueId)
		{
			return _client.GetFromJsonAsync<IssueDTO>($"issues/{issueId}");
		}
	}
}
