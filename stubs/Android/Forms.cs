// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android): Forms.Init, the
// activity that loads the app, the renderer base classes and the extensions that renderers call.
// Xamarin.Forms Core is the real package: renderers are registered with its Registrar.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.Fragment.App;
using Host;
using Xamarin.Forms.Internals;
using AColor = Android.Graphics.Color;
using AView = Android.Views.View;
using AViewGroup = Android.Views.ViewGroup;

namespace Xamarin.Forms
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class ExportRendererAttribute : HandlerAttribute
	{
		public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
		{
		}
	}

	public static class Forms
	{
		/// <summary>Sets the platform services Forms Core needs and registers every exported renderer.</summary>
		public static void Init(Context activity, Bundle bundle)
		{
			Device.PlatformServices = new PlatformServices();
			DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
			// Only exported renderers are scanned here. Forms on Android also registers exported
			// cells, image source handlers and fonts.
			Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
		}

		sealed class SystemResourcesProvider : ISystemResourcesProvider
		{
			/// <summary>
			/// The dictionary is empty here, unlike on Android, where Forms fills it with its
			/// system styles.
			/// </summary>
			public IResourceDictionary GetSystemResources() => new ResourceDictionary();
		}

		sealed class PlatformServices : IPlatformServices
		{
			public bool IsInvokeRequired => SynchronizationContext.Current != Emulator.Main;
			/// <summary>
			/// This is fixed at Unspecified here. Android reports Light or Dark from the device's
			/// configuration.
			/// </summary>
			public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
			public string RuntimePlatform => Device.Android;

			public void BeginInvokeOnMainThread(Action action) => Emulator.Main.Post(_ => action(), null);

			public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

			/// <summary>
			/// Each member from here down throws NotSupportedException. The Android platform
			/// implements them all; for example, StartTimer runs the callback at each interval
			/// until it returns false.
			/// </summary>
			public Ticker CreateTicker() => throw new NotSupportedException();
			public string GetHash(string input) => throw new NotSupportedException();
			public string GetMD5Hash(string input) => throw new NotSupportedException();
			public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
			public Color GetNamedColor(string name) => throw new NotSupportedException();
			public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
			public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
			public void OpenUriAction(Uri uri) => throw new NotSupportedException();
			public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
			public void QuitApplication() => throw new NotSupportedException();
			public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
		}
	}
}

namespace Xamarin.Forms.Platform.Android
{
	public interface IVisualElementRenderer : IRegisterable
	{
		AView View { get; }

		void SetElement(VisualElement element);
	}

	public static class Platform
	{
		/// <summary>The element's renderer from the Registrar, given the element and laid out at the screen's size.</summary>
		public static IVisualElementRenderer CreateRendererWithContext(VisualElement element, Context context)
		{
			var renderer = Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(element, context);
			renderer.SetElement(element);
			renderer.View.Layout(0, 0, Emulator.Width, Emulator.Height);
			return renderer;
		}
	}

	public class FormsAppCompatActivity : FragmentActivity
	{
		readonly FrameLayout _content;

		public FormsAppCompatActivity() => _content = new FrameLayout(this);

		/// <summary>Renders the app's main page, or each tab of a tabbed page.</summary>
		public void LoadApplication(Application application)
		{
			var pages = application.MainPage is TabbedPage tabs ? tabs.Children.ToList() : new List<Page> { application.MainPage };
			foreach (var page in pages)
				_content.AddView(Platform.CreateRendererWithContext(page, this).View);
		}
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public abstract class VisualElementRenderer<TElement> : AViewGroup, IVisualElementRenderer where TElement : VisualElement
	{
		protected VisualElementRenderer(Context context) : base(context)
		{
		}

		public TElement Element { get; private set; }
		public AView View => this;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			Element = (TElement)element;
			OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
		}

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
		{
		}
	}

	public class PageRenderer : VisualElementRenderer<Page>
	{
		public PageRenderer(Context context) : base(context)
		{
		}
	}

	public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : AView
	{
		protected ViewRenderer(Context context) : base(context)
		{
		}

		public TNativeView Control { get; private set; }

		protected void SetNativeControl(TNativeView control)
		{
			Control = control;
			AddView(control);
		}
	}

	public static class ColorExtensions
	{
		public static AColor ToAndroid(this Color self) =>
			new AColor((byte)(byte.MaxValue * self.R), (byte)(byte.MaxValue * self.G), (byte)(byte.MaxValue * self.B), (byte)(byte.MaxValue * self.A));
	}

	public static class ViewExtensions
	{
		public static void RemoveFromParent(this AView view) => view?.Parent?.RemoveView(view);
	}
}
