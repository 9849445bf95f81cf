// Stand-in for the city's web service: a small ASP.NET service on this machine that answers the
// app's calls from its own data file, data.json: address hints, the GIS data of a point, the issues
// near a point and one issue. It listens at the setting BRAMEVAN_SERVICE_URL, else on loopback.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using bramevan.Service.DataAccess.DTO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

Backend.Build(Environment.GetEnvironmentVariable("BRAMEVAN_SERVICE_URL") ?? "http://127.0.0.1:5080/").Run();

public static class Backend
{
	/// <summary>Issues within this many feet of a point are near it.</summary>
	const double RadiusFeet = 5280;

	public static WebApplication Build(string url)
	{
		var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
		var app = WebApplication.Create();
		app.Urls.Add(url);
		app.MapGet("/addresshints", (string text, int max) => data.Addresses.Select(a => a.FullAddress)
			.Where(a => a.Contains(text, StringComparison.OrdinalIgnoreCase)).Take(max).Select(a => new AddressHint { FullAddress = a }));
		app.MapGet("/gisdata", (double latitude, double longitude, double buffer) => Results.Text(JsonSerializer.Serialize(data.Addresses
			.Select(a => (Record: a, Feet: Feet(latitude, longitude, a.Latitude, a.Longitude)))
			.Where(a => a.Feet <= buffer).OrderBy(a => a.Feet).Select(a => a.Record).FirstOrDefault(), JsonSerializerOptions.Web), "application/json"));
		app.MapGet("/issues", (double latitude, double longitude) =>
			data.Issues.Where(i => Feet(latitude, longitude, i.Latitude.Value, i.Longitude.Value) <= RadiusFeet));
		app.MapGet("/issues/{id}", (long id) => data.Issues.FirstOrDefault(i => i.IssueID == id) is IssueDTO issue ? Results.Json(issue) : Results.NotFound());
		return app;
	}

	/// <summary>The great-circle distance between two points, in feet.</summary>
	static double Feet(double latitude1, double longitude1, double latitude2, double longitude2)
	{
		double Radians(double degrees) => degrees * Math.PI / 180;
		var a = Math.Pow(Math.Sin(Radians(latitude2 - latitude1) / 2), 2)
			+ Math.Cos(Radians(latitude1)) * Math.Cos(Radians(latitude2)) * Math.Pow(Math.Sin(Radians(longitude2 - longitude1) / 2), 2);
		return 2 * 20902231 * Math.Asin(Math.Sqrt(a));
	}

	class Data
	{
		public List<GISData> Addresses { get; set; }
		public List<IssueDTO> Issues { get; set; }
	}
}
