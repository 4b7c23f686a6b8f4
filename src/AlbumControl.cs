/*
 * Wraps the Album component on the same GameObject as a registered UI control. OnAwake fetches
 * that Album, and the title, thumbnail sprites, content height and navigation calls all forward to
 * it. OnStart relays the Album's star and favourite toggles and its quote, download and close
 * buttons to public UnityEvents that callers subscribe to. The factory fills the public
 * sub-control fields after adding this component.
 */
using Common;
using Common._3dpControl;
using Common.LogControl;
using OwnBuilt.UI;
using System.Collections.Generic;
using UICommon.Inspector;
using UICommon.Serialize;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace AlbumControl
{
    /// <summary>
    /// Concrete parameterless UnityEvent used for the click event properties below.
    /// </summary>
    public class ButtonClickedEvent : UnityEvent
    {
        public ButtonClickedEvent() : base() { }
    }
    /// <summary>
    /// Concrete UnityEvent that carries the new on/off state of a toggle.
    /// </summary>
    public class ToggleEvent : UnityEvent<bool>
    {
        public ToggleEvent() : base() { }
    }
    [UICommon.Serialize.DefaultValueClass]
    [Register(typeof(IControl), Named = "AlbumControl")]
    public class AlbumControl : Control
    {
        
        /// <summary>
        /// Hover tip controls set by the factory; LikeTips sits on the Fav child and FavTips on the
        /// Appre child.
        /// </summary>
        public HoverTips DownLoadTips;
        public HoverTips QuoteTips;
        public HoverTips LikeTips;
        public HoverTips FavTips;
        public HoverTips ScaleTips;
        public HoverTips FullTips;
        public HoverTips ListTips;
        public UnityButton.UnityButton DownloadButton;
        public UnityButton.UnityButton QuateButton;
        public SliderControl.SliderControl Slider;
        /// <summary>
        /// Background and checkmark images of each toggle, set by the factory from the Background
        /// and Background/Checkmark children.
        /// </summary>
        public UnityImage.UnityImage FavBg;
        public UnityImage.UnityImage FavCk;
        public UnityImage.UnityImage StarBg;
        public UnityImage.UnityImage StarCk;
        public UnityImage.UnityImage ScaleBg;
        public UnityImage.UnityImage ScaleCk;
        public UnityImage.UnityImage FullBg;
        public UnityImage.UnityImage FullCk;
        public UnityImage.UnityImage ListBg;
        public UnityImage.UnityImage ListCk;
        public UnityImage.UnityImage ContentImage;
        protected override void OnAwake()
        {
            base.OnAwake();

            // Must run before any property or method below is used, because each one forwards to
            // _album.
            _album = this.GetComponent<Album>();
        }

        #region 构件内部变量

        /// <summary>
        /// Kept here as well as pushed into the Album so the getter returns the last value set; 250
        /// matches the UIDefaultValue on ContentHeigh.
        /// </summary>
        private int _contentHeigh = 250;
        private Album _album;
        private NAssetsDatabase.AssetGroupSprite _sprites;
        #endregion

        #region 控件属性
        [Newtonsoft.Json.JsonIgnore]
        public ButtonClickedEvent DownLoadOnClick { get; set; } = new ButtonClickedEvent();

        [Newtonsoft.Json.JsonIgnore]
        public ButtonClickedEvent QuoteOnClick { get; set; } = new ButtonClickedEvent();
        [Newtonsoft.Json.JsonIgnore]
        public ButtonClickedEvent CloseOnClick { get; set; } = new ButtonClickedEvent();
        [Newtonsoft.Json.JsonIgnore]
        public ToggleEvent FavToggle { get; set; } = new ToggleEvent();
        [Newtonsoft.Json.JsonIgnore]
        public ToggleEvent StarToggle { get; set; } = new ToggleEvent();

        [InspectorLabel("标题")]
        [UIDefaultValue("图片查看")]
        public string TitleString { get { return _album.TitleString; } set { _album.TitleString = value; } }
        public void NextImage()
        {
            _album.NextImage();
        }
        public void PreImage()
        {
            _album.PreImage();
        }
        public void TurnToImage(int index)
        {
            _album.JumpToTargetImage(index);
        }
        [InspectorLabel("图集数据")]
        public NAssetsDatabase.AssetGroupSprite Sprites { get { return _sprites; } set {
                _sprites = value;
                _sprites?.SetApplyCallback(gameObject
                                       , () =>
                                       {
                                           SpritesData = _sprites.Sprites;
                                       },
                                       () =>
                                       {

                                       });
                _sprites?.Apply();
            } }
        [Newtonsoft.Json.JsonIgnore]
        public List<Sprite> SpritesData { get { return _album.ThumbSprites; } set { _album.ThumbSprites = value; } }
        [InspectorLabel("图片显示区高度")]
        [UIDefaultValue(250)]
        public int ContentHeigh { get { return _contentHeigh; }
            set
            {
                _contentHeigh = value;
                _album.ContentImageHeight = _contentHeigh;
            } }
        #endregion
        #region 生命周期
        protected override void OnStart()
        {
            base.OnStart();
            // Gives a non-null group without going through the Sprites setter, so no callback is
            // registered and nothing is applied here.
            _sprites = _sprites ?? new NAssetsDatabase.AssetGroupSprite();
            // Each OnStart adds one listener per Album toggle or button that re-raises the
            // matching public event; StarToggle follows the appreciation toggle.
            _album.GetAppreToggle().onValueChanged.AddListener((on) =>
            {
                StarToggle?.Invoke(on);
            });

            _album.GetFavToggle().onValueChanged.AddListener((on) =>
            {
                FavToggle?.Invoke(on);
            });

            _album.GetQuoteButton().onClick.AddListener(() =>
            {
                QuoteOnClick?.Invoke();
            });

            _album.GetDownLoadButton().onClick.AddListener(() =>
            {
                DownLoadOnClick?.Invoke();
            });

            _album.GetColoseButton().onClick.AddListener(()=>
            {
                CloseOnClick?.Invoke();
            });
        }
        #endregion
    }
}
