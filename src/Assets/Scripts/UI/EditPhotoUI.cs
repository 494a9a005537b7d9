/*
 * Loads a photo from a device path into a scrollable image behind a fixed frame, and turns the
 * framed region into a crop rectangle for the next scene. Awake loads the path that ImagePrevewUI
 * stored before switching scenes, and ChoosePhoto can load another file through the same
 * coroutine. ProcessPhoto maps the scroll position back to texture pixels, publishes the result
 * through the static ImageData, and loads LoadScreen.
 */
using System;
using System.Collections;
using Assets.Scripts.ImageLoader.LoadingHandlers;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;

namespace Assets.Scripts.UI
{
    public class EditPhotoUI : MonoBehaviour
    {
        #region Serialized Fields

        [SerializeField]
        private Image _image;

        [SerializeField]
        private ScrollRect _scroller;

        [SerializeField]
        private Image _frame;

        [SerializeField]
        private Image background;

        [SerializeField]
        private Image frame;

        [SerializeField]
        private Button[] buttons;

        #endregion

        /// <summary>
        /// Set only by a successful load; ProcessPhoto returns early while it is null.
        /// </summary>
        private Texture2D _loadedTexture;

        private IFileHandler _handler;

        public static ImageData ImageData { get; private set; }

        #region Unity Methods

        void Awake()
        {
            // StartCoroutine runs up to the first yield, the file request, so the hide at the end
            // of Awake happens before a successful load shows the image.
            StartCoroutine(LoadImageCoroutine(ImagePrevewUI.chosenPath));

            ChoosePlatform();

            InitPool();
            UpdateFont();
            _image.gameObject.SetActive(false);
        }

        #endregion

        #region Public Methods

        public void ChoosePhoto()
        {
            _handler.OpenFile("image.png");
        }

        private void OnChosen(string path)
        {
            Debug.Log("chosen");
            StartCoroutine(LoadImageCoroutine(path));
        }

        private void OnCancelled()
        {
            Debug.Log("cancelled");
        }

        #endregion

        void InitPool()
        {
            background.sprite = GamePlay.mainPool.background;
            frame.sprite = GamePlay.mainPool.border;
            foreach (Button btn in buttons)
            {
                SpriteState st = new SpriteState();

                st.highlightedSprite = GamePlay.mainPool.button1;
                st.pressedSprite = GamePlay.mainPool.button2;
                st.disabledSprite = GamePlay.mainPool.button1;

                btn.spriteState = st;
                btn.GetComponent<Image>().sprite = GamePlay.mainPool.button1;
            }
        }

        void UpdateFont()
        {
            foreach (Text t in GetComponentsInChildren<Text>())
            {
                t.font = GamePlay.fontManager.GetFont();
            }
        }

        IEnumerator LoadImageCoroutine(string path)
        {
            // On error the previous texture and sprite stay as they were.
            var www = new WWW("file:///" + path);
            yield return www;

            if (String.IsNullOrEmpty(www.error))
            {
                _loadedTexture = www.texture;

                float w = _loadedTexture.width;
                float h = _loadedTexture.height;

                var frameTransf = _frame.GetComponent<RectTransform>();
                // Scales up, never down, keeping the aspect ratio so the image covers the frame on
                // both axes. Example: frame 400x300 and texture 200x200 give scale 2 and 400x400,
                // and the height check leaves it. A 1000x100 texture skips this step and becomes
                // 3000x300.
                if (w < frameTransf.rect.width)
                {
                    var scale = frameTransf.rect.width / w;
                    w *= scale;
                    h *= scale;
                }
                if (h < frameTransf.rect.height)
                {
                    var scale = frameTransf.rect.height / h;
                    w *= scale;
                    h *= scale;
                }

                _image.sprite = Sprite.Create(_loadedTexture, new Rect(0, 0, _loadedTexture.width, _loadedTexture.height), Vector2.one * 0.5f);
                _image.rectTransform.sizeDelta = new Vector2(w, h);
                _image.gameObject.SetActive(true);

                Debug.Log("Sprite size: " + _loadedTexture.width + "x" + _loadedTexture.height);

            }
            else
            {
                Debug.Log("Sprite loading error: " + www.error);
            }
        }

        public void ProcessPhoto()
        {
            if (_loadedTexture == null)
                return;
            Vector2 frameSize = _frame.GetComponent<RectTransform>().rect.size;
            Vector2 imageSize = _image.GetComponent<RectTransform>().sizeDelta;

            // scale is displayed pixels per texture pixel; displaySize is the overhang past the
            // frame, the range the ScrollRect can move.
            float scale = imageSize.x / _loadedTexture.width;
            Vector2 displaySize = imageSize - frameSize;

            // Normalized scroll position times overhang gives the bottom-left offset in displayed
            // pixels, divided by scale for texture pixels. Example: 200x200 shown at 400x400 in a
            // 400x300 frame gives scale 2 and overhang (0,100); vertical 0.5 gives crop rect
            // (0,25,200,150).
            Vector2 bottomLeftPosition = new Vector2(_scroller.horizontalNormalizedPosition * displaySize.x,
                _scroller.verticalNormalizedPosition*displaySize.y) / scale;

            ImageData = new ImageData(new Rect(bottomLeftPosition.x, bottomLeftPosition.y, 
                frameSize.x / scale, frameSize.y / scale), _loadedTexture);

            Application.LoadLevel("LoadScreen");
        }

        private void ChoosePlatform()
        {
            _handler = new AndroidFileHandler(OnChosen, OnCancelled);
        }
    }

    /// <summary>
    /// Constructing one overwrites the shared static Rect and Texture, so readers get the latest
    /// crop through the static fields.
    /// </summary>
    public class ImageData
    {
        public static Rect Rect;
        public static Texture2D Texture;

        public ImageData(Rect rect, Texture2D texture)
        {
            Rect = rect;
            Texture = texture;
        }
    }
}
