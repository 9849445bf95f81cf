// Stand-in for AndroidX fragments: the fragment activity, its fragment manager and transactions.
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;

namespace AndroidX.Fragment.App
{
	public class Fragment : Java.Lang.Object
	{
		public View View { get; internal set; }
	}

	public class FragmentActivity : Activity
	{
		public FragmentManager SupportFragmentManager { get; } = new FragmentManager();

		public LayoutInflater LayoutInflater => LayoutInflater.From(this);
	}

	public sealed class FragmentManager : Java.Lang.Object
	{
		readonly Dictionary<int, Fragment> _fragments = new Dictionary<int, Fragment>();

		public Fragment FindFragmentById(int id) => _fragments.TryGetValue(id, out var fragment) ? fragment : null;

		public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

		internal View Add(Fragment fragment, int id, Context context)
		{
			_fragments[id] = fragment;
			return fragment.View = new View(context);
		}

		/// <summary>The fragment leaves the manager, and its view leaves the screen.</summary>
		internal void Remove(Fragment fragment)
		{
			foreach (var id in _fragments.Where(f => f.Value == fragment).Select(f => f.Key).ToList())
				_fragments.Remove(id);
			fragment.View?.Parent?.RemoveView(fragment.View);
			fragment.View = null;
		}
	}

	public sealed class FragmentTransaction : Java.Lang.Object
	{
		readonly FragmentManager _manager;
		readonly List<Fragment> _removed = new List<Fragment>();

		internal FragmentTransaction(FragmentManager manager) => _manager = manager;

		public FragmentTransaction Remove(Fragment fragment)
		{
			_removed.Add(fragment);
			return this;
		}

		/// <summary>
		/// Removals take effect at once and 0 is returned. AndroidX instead schedules the commit on
		/// the main thread and returns a negative number when nothing was added to the back stack.
		/// </summary>
		public int Commit()
		{
			_removed.ForEach(_manager.Remove);
			return 0;
		}
	}
}
