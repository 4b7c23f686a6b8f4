using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace OwnBuilt.UI
{
    /// <summary>
    /// The album's view: its title, the picture of ThumbSprites shown in the content image, and its
    /// two toggles and three buttons. The parts are joined to it by AlbumCreator.
    /// </summary>
    public class Album : MonoBehaviour
    {
        public Text Title;
        public Image ContentImage;
        public Toggle FavToggle;
        public Toggle AppreToggle;
        public Button DownLoadButton;
        public Button QuoteButton;
        public Button CloseButton;

        private List<Sprite> _thumbSprites = new List<Sprite>();
        private int _current;

        public string TitleString { get { return Title.text; } set { Title.text = value; } }

        public int ContentImageHeight
        {
            get { return (int)ContentRect.sizeDelta.y; }
            set { ContentRect.sizeDelta = new Vector2(ContentRect.sizeDelta.x, value); }
        }

        private RectTransform ContentRect { get { return (RectTransform)ContentImage.transform; } }

        /// <summary>A new list shows its first picture, or none when it is empty.</summary>
        public List<Sprite> ThumbSprites
        {
            get { return _thumbSprites; }
            set
            {
                _thumbSprites = value;
                _current = 0;
                ContentImage.sprite = _thumbSprites.Count > 0 ? _thumbSprites[0] : null;
            }
        }

        public void NextImage()
        {
            JumpToTargetImage(_current + 1);
        }

        public void PreImage()
        {
            JumpToTargetImage(_current - 1);
        }

        /// <summary>Shows the picture at index; an index out of range leaves the current picture.</summary>
        public void JumpToTargetImage(int index)
        {
            if (index < 0 || index >= _thumbSprites.Count) return;
            _current = index;
            ContentImage.sprite = _thumbSprites[index];
        }

        public Toggle GetAppreToggle() { return AppreToggle; }
        public Toggle GetFavToggle() { return FavToggle; }
        public Button GetQuoteButton() { return QuoteButton; }
        public Button GetDownLoadButton() { return DownLoadButton; }
        public Button GetColoseButton() { return CloseButton; }
    }
}
