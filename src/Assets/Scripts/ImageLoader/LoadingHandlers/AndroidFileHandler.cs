using System;
using Prime31;

namespace Assets.Scripts.ImageLoader.LoadingHandlers
{
    class AndroidFileHandler : IFileHandler
    {
        readonly Action<string> _onSuccess;
        readonly Action _onFail;

        /// <summary>
        /// Listens to the static album chooser events only while its own prompt is open; a chosen
        /// item passes its string to onSuccess, and a cancel calls onFail.
        /// </summary>
        public AndroidFileHandler(Action<string> onSuccess, Action onFail)
        {
            _onSuccess = onSuccess;
            _onFail = onFail;
        }

        public void OpenFile(string name)
        {
            Unsubscribe();
            EtceteraAndroidManager.albumChooserSucceededEvent += OnChosen;
            EtceteraAndroidManager.albumChooserCancelledEvent += OnCancelled;
           EtceteraAndroid.promptForPictureFromAlbum(name);
        }

        void Unsubscribe()
        {
            EtceteraAndroidManager.albumChooserSucceededEvent -= OnChosen;
            EtceteraAndroidManager.albumChooserCancelledEvent -= OnCancelled;
        }

        void OnCancelled()
        {
            Unsubscribe();
            _onFail();
        }

        void OnChosen(string path)
        {
            Unsubscribe();
            _onSuccess(path);
        }
    }
}
