// Stand-in for Android itself (Mono.Android): activities and contexts, the package manager and the
// resources, read from the app's AndroidManifest.xml and Resources folder in the output, bundles,
// the build version and graphics.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.App
{
	public class Activity : Android.Content.Context
	{
		protected internal virtual void OnCreate(Bundle savedInstanceState)
		{
		}
	}
}

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		/// <summary>The namespace of android: attributes in the manifest and layouts.</summary>
		internal static readonly XNamespace AndroidXml = "http://schemas.android.com/apk/res/android";
		internal static readonly XElement Manifest = XElement.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml"));

		public string PackageName => (string)Manifest.Attribute("package");

		public PackageManager PackageManager => new PackageManager();

		public Resources Resources => new Resources(PackageName);
	}
}

namespace Android.Content.PM
{
	[Flags]
	public enum PackageInfoFlags
	{
		MetaData = 128
	}

	public sealed class ApplicationInfo : Java.Lang.Object
	{
		public Bundle MetaData { get; internal set; }
	}

	public sealed class PackageManager : Java.Lang.Object
	{
		/// <summary>The application's meta-data from the manifest, when MetaData is asked for.</summary>
		public ApplicationInfo GetApplicationInfo(string packageName, PackageInfoFlags flags)
		{
			var values = Content.Context.Manifest.Element("application").Elements("meta-data")
				.ToDictionary(e => (string)e.Attribute(Content.Context.AndroidXml + "name"), e => (string)e.Attribute(Content.Context.AndroidXml + "value"));
			return new ApplicationInfo { MetaData = flags.HasFlag(PackageInfoFlags.MetaData) ? new Bundle(values) : null };
		}
	}
}

namespace Android.Content.Res
{
	public sealed class Resources : Java.Lang.Object
	{
		readonly string _package;

		internal Resources(string package) => _package = package;

		/// <summary>The id that the package's Resource class holds for the name, or 0.</summary>
		public int GetIdentifier(string name, string defType, string defPackage) =>
			(int?)new Resources(defPackage).Ids(defType)?.GetField(name)?.GetValue(null) ?? 0;

		internal string NameOf(int id, string type) => Ids(type)?.GetFields().FirstOrDefault(f => (int)f.GetValue(null) == id)?.Name;

		/// <summary>The file of a layout or drawable under Resources in the output, or null.</summary>
		internal string PathOf(int id, string type)
		{
			var name = NameOf(id, type);
			return name == null ? null : Directory.EnumerateFiles(Path.Combine(AppContext.BaseDirectory, "Resources", type), name + ".*").FirstOrDefault();
		}

		Type Ids(string type) => AppDomain.CurrentDomain.GetAssemblies()
			.Select(a => a.GetType($"{_package}.Resource+{char.ToUpperInvariant(type[0])}{type.Substring(1)}"))
			.FirstOrDefault(t => t != null);
	}
}

namespace Android.OS
{
	public sealed class Bundle : Java.Lang.Object
	{
		readonly IDictionary<string, string> _values;

		internal Bundle(IDictionary<string, string> values) => _values = values;

		public string GetString(string key) => _values.TryGetValue(key, out var value) ? value : null;
	}

	public enum BuildVersionCodes
	{
		Lollipop = 21,
		Tiramisu = 33
	}

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
		}
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		public Color(byte r, byte g, byte b, byte a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }

		/// <summary>The hue in degrees, 0 up to 360, as Android's RGBToHSV gives it.</summary>
		public float GetHue()
		{
			float r = R / 255f, g = G / 255f, b = B / 255f;
			float max = Math.Max(r, Math.Max(g, b)), delta = max - Math.Min(r, Math.Min(g, b));
			if (delta == 0)
				return 0;
			var hue = 60 * (max == r ? (g - b) / delta : max == g ? 2 + (b - r) / delta : 4 + (r - g) / delta);
			return hue < 0 ? hue + 360 : hue;
		}

		public override string ToString() => $"#{A:X2}{R:X2}{G:X2}{B:X2}";
	}

	public sealed class Bitmap : Java.Lang.Object
	{
		readonly string _name;
		readonly int _width, _height;

		internal Bitmap(string name, int width, int height)
		{
			_name = name;
			_width = width;
			_height = height;
		}

		public override string ToString() => $"{_name} {_width}x{_height}";
	}

	public static class BitmapFactory
	{
		/// <summary>Decodes a PNG drawable on a worker thread; anything else gives null, as on Android.</summary>
		public static Task<Bitmap> DecodeResourceAsync(Resources res, int id) => Task.Run(() =>
		{
			var path = res.PathOf(id, "drawable");
			if (path == null || Path.GetExtension(path) != ".png")
				return null;
			var png = File.ReadAllBytes(path);
			return new Bitmap(Path.GetFileNameWithoutExtension(path), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)));
		});
	}
}
