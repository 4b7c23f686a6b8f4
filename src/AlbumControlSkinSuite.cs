/*
 * Skins an album hierarchy by registering a child skin suite on each part. OnApply finds the same
 * child paths the factory uses. It gives every toggle background and checkmark an image skin named
 * from AlbumSkinDefine, and it gives the download and quote buttons button skins for four states.
 * The slider and content image get default skin suites, and only these two child skins do not
 * carry this suite's DefaultIdentifier.
 */
using System.Collections.Generic;
using Autofac;
using Common;
using Common._3dpControl;
using Common.LogControl;
using OwnBuilt.UI;
using UICommon;
using UICommon._3dpControl;
using UnityEngine;

namespace AlbumControl
{
    [Register(typeof(SkinSuiteBase), TargetType = typeof(AlbumControl))]
    public class AlbumControlSkinSuite : SkinSuiteBase
    {
        #region SkinSuiteBase 成员

        /// <summary>
        /// Copied into the image and button child skins.
        /// </summary>
        public override string DefaultIdentifier { get; set; } = "bbbb75ff-c850-4976-a777-aace39c9a707";
        public AlbumSkinDefine AlbumSkinDefine { get; set; } = new AlbumSkinDefine();

        /// <summary>
        /// If a child is missing, Find returns null and the next .gameObject or Find call throws,
        /// the same as in the factory's Mount.
        /// </summary>
        protected override void OnApply(GameObject target)
        {
            var contentImage = target.transform.Find("Middle/ContentImage").gameObject;
            var leftObj = target.transform.Find("Bottom/Left/");
            var midObj = target.transform.Find("Bottom/Mid/");
            var rightObj = target.transform.Find("Bottom/Right");
            var slider = rightObj.Find("Scale/Slider").gameObject;
            var download = midObj.Find("Download").gameObject;
            var quote = midObj.Find("Quote").gameObject;
            var favBg= leftObj.Find("Fav/Background").gameObject;
            var favCk = leftObj.Find("Fav/Background/Checkmark").gameObject;

            var starBg= leftObj.Find("Appre/Background").gameObject;
            var starCk = leftObj.Find("Appre/Background/Checkmark").gameObject;
            var scaleBg= rightObj.Find("Scale/Background").gameObject;
            var scaleCk = rightObj.Find("Scale/Background/Checkmark").gameObject;
            var fullBg= rightObj.Find("Full/Background").gameObject;
            var fullCk = rightObj.Find("Full/Background/Checkmark").gameObject;
            var listBg = rightObj.Find("List/Background").gameObject;
            var listCk = rightObj.Find("List/Background/Checkmark").gameObject;
            ApplyDownBtn(download);
            ApplyQuote(quote);
            ApplySlider(slider);
            // Each Background takes the unselected asset and each Checkmark the selected one; for
            // the full toggle these are the maximize and minimize assets.
            ApplyImage(favBg, AlbumSkinDefine.Like_Normal);
            ApplyImage(favCk, AlbumSkinDefine.Like_Collection_Normal);
            ApplyImage(starBg, AlbumSkinDefine.Star_Normal);
            ApplyImage(starCk, AlbumSkinDefine.Star_Collection_Normal);
            ApplyImage(scaleBg, AlbumSkinDefine.Scale_Nomal);
            ApplyImage(scaleCk, AlbumSkinDefine.Scale_Press);
            ApplyImage(fullBg, AlbumSkinDefine.Full_Max_Normal);
            ApplyImage(fullCk, AlbumSkinDefine.Full_Min_Normal);
            ApplyImage(listBg, AlbumSkinDefine.AlbumList_Normal);
            ApplyImage(listCk, AlbumSkinDefine.AlbumList_Press);
            ApplyOriginImage(contentImage);
        }

        /// <summary>
        /// The content image skin keeps default settings, with no identifier or asset name.
        /// </summary>
        private void ApplyOriginImage(GameObject go)
        {
            var skin = new UnityImage.UnityImageSkinSuite()
            {
            };
            RegisterAsSkin(go, skin);
        }
        private void ApplyImage(GameObject go,string name)
        {
            var skin = new UnityImage.UnityImageSkinSuite()
            {
                DefaultIdentifier=this.DefaultIdentifier,
                AssetName = name
            };
            RegisterAsSkin(go, skin);
        }
        /// <summary>
        /// Button assets come from a new AlbumSkinDefine, not from the AlbumSkinDefine property, so
        /// replacing that property changes only the image skins. The nested initializer sets the
        /// four states on the suite's existing ButtonSkinDefine object instead of assigning a new
        /// one.
        /// </summary>
        private void ApplyDownBtn(GameObject target)
        {
            var def = new AlbumSkinDefine();
            RegisterAsSkin(target, new UnityButton.UnityButtonSkinSuite()
            {
                DefaultIdentifier = this.DefaultIdentifier,
                ButtonSkinDefine = { Normal = def.Download_Normal, Pressed = def.Download_Press, Disable = def.Download_Disable, Highlight = def.Download_Highlighted }
            });
        }
        /// <summary>
        /// Same steps as ApplyDownBtn, using the quote assets.
        /// </summary>
        private void ApplyQuote(GameObject target)
        {
            var def = new AlbumSkinDefine();
            RegisterAsSkin(target, new UnityButton.UnityButtonSkinSuite()
            {
                DefaultIdentifier = this.DefaultIdentifier,
                ButtonSkinDefine = { Normal = def.Quote_Normal, Pressed =def.Quote_Press, Disable = def.Quote_Disable, Highlight = def.Quote_Highlighted }
            });
        }
        private void ApplySlider(GameObject target)
        {
            RegisterAsSkin(target, new  SliderControl.SliderSkinSuite());
        }
        #endregion
    }
}
