// The host's part, which a device and Android do: the activity's main thread, which the host runs
// until idle, the launch of an activity, the device's position (a geo fix), the user's input and
// what the screen shows, written as one console line per change.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Android.App;

namespace Host
{
	public static class Emulator
	{
		public const int Width = 1080, Height = 1920;
		static readonly Dictionary<string, string> _screen = new Dictionary<string, string>();
		internal static readonly MainThread Main = new MainThread();

		static readonly TimeSpan IdleLimit = TimeSpan.FromSeconds(30);

		/// <summary>What a person sees, by what shows it.</summary>
		public static IReadOnlyDictionary<string, string> Screen => _screen;

		/// <summary>The device's position; null until the host sets a fix.</summary>
		public static Xamarin.Essentials.Location Position { get; private set; }

		public static void GeoFix(double latitude, double longitude) => Position = new Xamarin.Essentials.Location(latitude, longitude);

		/// <summary>Creates the activity and runs its OnCreate on the main thread, on a blank screen.</summary>
		public static T Launch<T>() where T : Activity, new()
		{
			lock (_screen)
				_screen.Clear();
			return Run(() =>
			{
				var activity = new T();
				activity.OnCreate(null);
				return activity;
			});
		}

		/// <summary>Posts the input to the main thread and runs that thread until it is idle.</summary>
		public static void Run(Action input) => Run<object>(() => { input(); return null; });

		public static T Run<T>(Func<T> input)
		{
			T result = default;
			Main.Post(_ => result = input(), null);
			if (!Main.RunUntilIdle(IdleLimit))
				throw new TimeoutException("The main thread did not become idle.");
			return result;
		}

		internal static void Show(string what, string text)
		{
			lock (_screen)
			{
				_screen.TryGetValue(what, out var shown);
				if (shown == text)
					return;
				if (text == null)
					_screen.Remove(what);
				else
					_screen[what] = text;
			}
			Console.WriteLine($"{what}: {text?.Replace("\n", " / ") ?? "(gone)"}");
		}
	}

	/// <summary>
	/// The UI thread: one queue of work, idle when nothing is queued and no async void handler
	/// is unfinished (seen through OperationStarted and OperationCompleted).
	/// </summary>
	sealed class MainThread : SynchronizationContext
	{
		readonly BlockingCollection<(SendOrPostCallback Callback, object State)> _queue = new BlockingCollection<(SendOrPostCallback, object)>();
		int _operations;

		public override void Post(SendOrPostCallback d, object state) => _queue.Add((d, state));

		public override void OperationStarted() => Interlocked.Increment(ref _operations);

		public override void OperationCompleted() => Interlocked.Decrement(ref _operations);

		public bool RunUntilIdle(TimeSpan limit)
		{
			var previous = Current;
			var end = DateTime.UtcNow + limit;
			SetSynchronizationContext(this);
			try
			{
				while (_queue.Count > 0 || Volatile.Read(ref _operations) > 0)
				{
					if (DateTime.UtcNow > end)
						return false;
					if (_queue.TryTake(out var work, 20))
						work.Callback(work.State);
				}
				return true;
			}
			finally
			{
				SetSynchronizationContext(previous);
			}
		}
	}
}
