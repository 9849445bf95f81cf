// Stand-in for Acr.UserDialogs: the loading overlay, toasts and alerts, shown on the host's screen.
using System;
using Host;

namespace Acr.UserDialogs
{
	public enum MaskType
	{
		Black
	}

	public sealed class UserDialogs
	{
		public static UserDialogs Instance { get; } = new UserDialogs();

		/// <summary>Shows the overlay until the result is disposed.</summary>
		public IDisposable Loading(string title, Action onCancel, string cancelText, bool show, MaskType maskType)
		{
			if (show)
				Emulator.Show("loading", title);
			return new Overlay();
		}

		public void Toast(string title) => Emulator.Show("toast", title);

		public void Alert(string message, string title, string okText) => Emulator.Show("alert", title + "\n" + message);

		sealed class Overlay : IDisposable
		{
			public void Dispose() => Emulator.Show("loading", null);
		}
	}
}
