/*
 * Shows a short error message to the user as a toast.
 */
using Acr.UserDialogs;

namespace bramevan.Helpers
{
	public static class DialogHelper
	{
		public static void ShowErrorToast(string text)
		{
			UserDialogs.Instance.Toast(text);
		}
	}
}
