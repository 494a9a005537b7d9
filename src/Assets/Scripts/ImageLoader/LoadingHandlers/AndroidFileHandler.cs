using System;
using Prime31;

namespace Assets.Scripts.ImageLoader.LoadingHandlers
{
    class AndroidFileHandler : IFileHandler
    {
        readonly Action<string> _onSuccess;
        readonly Action _onFail;

        /// <summary>
        /// Subscribes to the static album chooser events on construction; a chosen item passes its
        /// string to onSuccess, and a cancel calls onFail.
        /// </summary>
        public AndroidFileHandler(Action<string> onSuccess, Action onFail)
        {
            _onSuccess = onSuccess;
            _onFail = onFail;
            EtceteraAndroidManager.albumChooserSucceededEvent += OnChosen;
            EtceteraAndroidManager.albumChooserCancelledEvent += OnCancelled;
        }

        public void OpenFile(string name)
        {
           EtceteraAndroid.promptForPictureFromAlbum(name);
        }

        void OnCancelled()
        {
            _onFail();
        }

        void OnChosen(string obj)
        {
            _onSuccess(obj);
        }
    }
}
