// Stand-in for the Prime31 Etcetera plug-in's photo gallery (the phone's album chooser), not the
// plug-in itself: opening the gallery prints that it waits, and the host's `pick FILE` or
// `cancel` answers it through the manager's events.
using System;

namespace Prime31
{
	public static class EtceteraAndroid
	{
		public static bool albumOpen { get; internal set; }

		public static void promptForPictureFromAlbum(string name)
		{
			albumOpen = true;
			Console.WriteLine("Gallery open: pick a picture or cancel");
		}
	}

	public static class EtceteraAndroidManager
	{
		public static event Action<string> albumChooserSucceededEvent;
		public static event Action albumChooserCancelledEvent;

		/// <summary>The gallery's answer: a picked file's path, or null for a cancel.</summary>
		public static void AnswerAlbum(string path)
		{
			EtceteraAndroid.albumOpen = false;
			if (path != null && albumChooserSucceededEvent != null) albumChooserSucceededEvent(path);
			if (path == null && albumChooserCancelledEvent != null) albumChooserCancelledEvent();
		}
	}
}
