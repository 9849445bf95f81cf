// Stand-in for Android's views and widgets (Mono.Android): the view tree, the layout inflater, which
// builds a layout file's views and fragments, text and image views, adapters and filters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using AndroidX.Fragment.App;
using Host;
using Java.Lang;

namespace Android.Views
{
	public enum MeasureSpecMode
	{
		Exactly = 0x40000000
	}

	public class View : Java.Lang.Object
	{
		public View(Context context) => Context = context;

		public event EventHandler Click;

		public Context Context { get; }
		public int Id { get; set; }
		public ViewGroup Parent { get; internal set; }
		public bool Clickable { get; set; }
		public float Elevation { get; set; }
		public Resources Resources => Context.Resources;
		internal string Background { get; private set; }

		public static class MeasureSpec
		{
			public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
		}

		/// <summary>Exact specs only: the size a view takes is the one Layout gives it.</summary>
		public void Measure(int widthMeasureSpec, int heightMeasureSpec)
		{
		}

		public void Layout(int l, int t, int r, int b) => OnLayout(true, l, t, r, b);

		protected virtual void OnLayout(bool changed, int l, int t, int r, int b)
		{
		}

		/// <summary>Called as the view is added to a parent, and again on each later add.</summary>
		protected internal virtual void OnAttachedToWindow()
		{
		}

		/// <summary>Called as the view is removed from its parent.</summary>
		protected internal virtual void OnDetachedFromWindow()
		{
		}

		/// <summary>A tap on the view.</summary>
		public bool PerformClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			return Click != null;
		}

		public T FindViewById<T>(int id) where T : View => (T)Find(id);

		public void SetBackgroundResource(int resid)
		{
			Background = Resources.NameOf(resid, "drawable");
			Shown();
		}

		public void SetBackgroundColor(Color color)
		{
			Background = color.ToString();
			Shown();
		}

		public void SetPadding(int left, int top, int right, int bottom)
		{
		}

		internal virtual View Find(int id) => Id == id ? this : null;

		/// <summary>The text a person reads on the view.</summary>
		internal virtual string ShownText() => null;

		/// <summary>Writes what the view shows, once it is on the screen.</summary>
		internal virtual void Shown()
		{
		}
	}

	public abstract class ViewGroup : View
	{
		readonly List<View> _children = new List<View>();

		protected ViewGroup(Context context) : base(context)
		{
		}

		/// <summary>As on Android, a child that has a parent throws.</summary>
		public void AddView(View child)
		{
			if (child.Parent != null)
				throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			_children.Add(child);
			child.Parent = this;
			child.OnAttachedToWindow();
			child.Shown();
		}

		public void RemoveView(View view)
		{
			if (_children.Remove(view))
			{
				view.Parent = null;
				view.OnDetachedFromWindow();
			}
		}

		internal override View Find(int id) => base.Find(id) ?? _children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

		internal override string ShownText() => string.Join(" ", _children.Select(c => c.ShownText()).Where(t => t != null));
	}

	public sealed class LayoutInflater
	{
		readonly Context _context;

		LayoutInflater(Context context) => _context = context;

		public static LayoutInflater From(Context context) => new LayoutInflater(context);

		/// <summary>
		/// Builds the views of the layout file. A fragment tag creates its class, adds it to the
		/// activity's fragment manager under its id and puts the fragment's view where it stands.
		/// </summary>
		public View Inflate(int resource, ViewGroup root, bool attachToRoot)
		{
			var view = Create(XElement.Load(_context.Resources.PathOf(resource, "layout")));
			if (!attachToRoot)
				return view;
			root.AddView(view);
			return root;
		}

		View Create(XElement element)
		{
			var idName = ((string)element.Attribute(Context.AndroidXml + "id"))?.Split('/').Last();
			var id = idName == null ? 0 : _context.Resources.GetIdentifier(idName, "id", _context.PackageName);
			View view;
			if (element.Name == "fragment")
			{
				var fragment = (Fragment)Activator.CreateInstance(TypeNamed((string)element.Attribute("class")));
				view = ((FragmentActivity)_context).SupportFragmentManager.Add(fragment, id, _context);
			}
			else
			{
				view = (View)Activator.CreateInstance(TypeNamed("Android.Widget." + element.Name.LocalName), _context);
				foreach (var child in element.Elements())
					((ViewGroup)view).AddView(Create(child));
			}
			view.Id = id;
			return view;
		}

		static Type TypeNamed(string name) => AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).First(t => t != null);
	}
}

namespace Android.Widget
{
	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context)
		{
		}
	}

	public class TextView : View
	{
		public TextView(Context context) : base(context)
		{
		}

		public string Text { get; set; }

		internal override string ShownText() => Text;
	}

	public class ImageView : View
	{
		string _image, _filter;

		public ImageView(Context context) : base(context)
		{
		}

		public enum ScaleType
		{
			CenterInside
		}

		public void SetScaleType(ScaleType scaleType)
		{
		}

		public void SetImageResource(int resId)
		{
			_image = Resources.NameOf(resId, "drawable");
			Shown();
		}

		public void SetImageBitmap(Bitmap bm)
		{
			_image = bm?.ToString();
			Shown();
		}

		public void SetColorFilter(Color color)
		{
			_filter = color.ToString();
			Shown();
		}

		internal override void Shown()
		{
			if (Parent != null)
				Emulator.Show(GetType().Name, $"image {_image}, filter {_filter}, background {Background}");
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context) : base(context)
		{
		}
	}

	public interface IFilterable
	{
		Filter Filter { get; }
	}

	public abstract class BaseAdapter<T> : Java.Lang.Object
	{
		public abstract T this[int position] { get; }
		public abstract int Count { get; }

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		/// <summary>The drop-down under the text box shows the rows anew.</summary>
		public void NotifyDataSetChanged() =>
			Emulator.Show("hints", string.Join("\n", Enumerable.Range(0, Count).Select(i => GetView(i, null, null).ShownText())));

		/// <summary>The drop-down closes.</summary>
		public void NotifyDataSetInvalidated() => Emulator.Show("hints", null);
	}

	public abstract class Filter : Java.Lang.Object
	{
		public class FilterResults : Java.Lang.Object
		{
			public int Count { get; set; }
			public Java.Lang.Object Values { get; set; }
		}

		protected abstract FilterResults PerformFiltering(ICharSequence constraint);

		protected abstract void PublishResults(ICharSequence constraint, FilterResults results);

		/// <summary>
		/// Text typed into the box: filtering runs on a worker thread and its results are
		/// published on the main thread; a failing filter publishes empty results, as on Android.
		/// </summary>
		public void InvokeFilter(string constraint)
		{
			var text = constraint == null ? null : new Java.Lang.String(constraint);
			var main = Emulator.Main;
			main.OperationStarted();
			Task.Run(() =>
			{
				try
				{
					return PerformFiltering(text);
				}
				catch (System.Exception)
				{
					return new FilterResults();
				}
			}).ContinueWith(filtering => main.Post(_ =>
			{
				try
				{
					PublishResults(text, filtering.Result);
				}
				finally
				{
					main.OperationCompleted();
				}
			}, null));
		}
	}
}
