// Stand-in for Xamarin.Android's Java bridge (Mono.Android): Java objects, char sequences,
// JavaCast and the resource id manager.
using System.Collections;
using System.Collections.Generic;

namespace Java.Lang
{
	public class Object : System.IDisposable
	{
		public void Dispose() => Dispose(true);

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public interface ICharSequence : IEnumerable<char>
	{
	}

	public sealed class String : Object, ICharSequence
	{
		readonly string _text;

		public String(string text) => _text = text;

		public override string ToString() => _text;

		public IEnumerator<char> GetEnumerator() => _text.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}

namespace Java.Interop
{
	public static class JavaObjectExtensions
	{
		/// <summary>A checked cast, as Java's: null stays null, another type throws.</summary>
		public static T JavaCast<T>(this Java.Lang.Object instance) where T : Java.Lang.Object => (T)instance;
	}
}

namespace Android.Runtime
{
	public static class Extensions
	{
		public static T JavaCast<T>(this Java.Lang.Object instance) where T : Java.Lang.Object => Java.Interop.JavaObjectExtensions.JavaCast<T>(instance);
	}

	public static class ResourceIdManager
	{
		/// <summary>The library's ids are the app's own here, so there is nothing to update.</summary>
		public static void UpdateIdValues()
		{
		}
	}
}
