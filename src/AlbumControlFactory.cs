/*
 * Builds or adopts the album's GameObject hierarchy and turns it into an AlbumControl with its
 * sub-controls attached. Create makes a new hierarchy with AlbumCreator and passes it to Mount.
 * Mount looks up fixed child paths, adds the AlbumControl component, and then mounts hover tips,
 * buttons, images and the slider on those children through factories resolved by key from the
 * dependency container. The results are cast to their concrete types and stored in the control's
 * public fields, and the four helpers differ only in the key they resolve.
 */
using System;
using System.Collections.Generic;
using Autofac;
using Common;
using Common._3dpControl;
using Common.LogControl;
using OwnBuilt.UI;
using Tomato.Exceptions;
using UICommon._3dpControl;
using UICommon.Serialize;
using UnityEngine;
using UnityEngine.UI;

namespace AlbumControl
{
    [Register(typeof(IControlFactory), Named = "AlbumControl")]
    public class AlbumControlFactory : IControlFactory
    {
        /// <summary>
        /// 获取具有当前 IControlFactory 所支持的控件类型的控件实例。
        /// </summary>
        public IControl Create()
        {
            return Mount(new AlbumCreator().Create());
        }

        /// <summary>
        /// 挂载现有的游戏引对象到新的控件上。
        /// </summary>
        /// <param name="controlTemplate">现有的游戏引对象。</param>
        public IControl Mount(GameObject controlTemplate)
        {
            // Rejects null before any Find call touches the transform.
            if (controlTemplate == null)
            {
                throw new ArgumentNullException("controlTemplate");
            }
            // Every Find path below assumes the prepared album hierarchy; a missing child makes
            // Find return null and the following .gameObject or Find throws.
            var contentImage = controlTemplate.transform.Find("Middle/ContentImage").gameObject;
            // Left holds the favourite and appreciation toggles, Mid holds the download and quote
            // buttons, and Right holds the scale, full and list toggles plus the slider under
            // Scale.
            var leftObj = controlTemplate.transform.Find("Bottom/Left/");
            var midObj = controlTemplate.transform.Find("Bottom/Mid/");
            var rightObj = controlTemplate.transform.Find("Bottom/Right");
            var slider = rightObj.Find("Scale/Slider").gameObject;
            var download = midObj.Find("Download").gameObject;
            var quote = midObj.Find("Quote").gameObject;
            //左下
            var fav = leftObj.Find("Fav").gameObject;
            var appre = leftObj.Find("Appre").gameObject;
            //右下
            var scale = rightObj.Find("Scale").gameObject;
            var full = rightObj.Find("Full").gameObject;
            var list = rightObj.Find("List").gameObject;
            
            // The Background and Checkmark of each toggle become separate image controls, which
            // lets the skin suite give each state its own asset.
            var favBg = leftObj.Find("Fav/Background").gameObject;
            var favCk = leftObj.Find("Fav/Background/Checkmark").gameObject;
            var starBg = leftObj.Find("Appre/Background").gameObject;
            var starCk = leftObj.Find("Appre/Background/Checkmark").gameObject;
            var scaleBg = rightObj.Find("Scale/Background").gameObject;
            var scaleCk = rightObj.Find("Scale/Background/Checkmark").gameObject;
            var fullBg = rightObj.Find("Full/Background").gameObject;
            var fullCk = rightObj.Find("Full/Background/Checkmark").gameObject;
            var listBg = rightObj.Find("List/Background").gameObject;
            var listCk = rightObj.Find("List/Background/Checkmark").gameObject;
            // AlbumControl is added before any child is mounted, and its fields are then filled
            // one by one; the control is returned only after every sub-control has been mounted.
            var control = controlTemplate.AddComponentAndInitialize<AlbumControl>();
            // Each cast throws InvalidCastException if the keyed factory returns a control of
            // another type.
            control.DownloadButton = (UnityButton.UnityButton)MountButton(download);
            control.QuateButton = (UnityButton.UnityButton)MountButton(quote);

            // Download and Quote each carry both a button and a hover tip on the same object.
            control.DownLoadTips = (HoverTips)MountTips(download);
            control.QuoteTips = (HoverTips)MountTips(quote);
            control.LikeTips = (HoverTips)MountTips(fav);
            control.FavTips = (HoverTips)MountTips(appre);
            control.ScaleTips = (HoverTips)MountTips(scale);
            control.FullTips = (HoverTips)MountTips(full);
            control.ListTips = (HoverTips)MountTips(list);

            control.FavBg= (UnityImage.UnityImage)MountImage(favBg);
            control.FavCk = (UnityImage.UnityImage)MountImage(favCk);
            control.StarBg = (UnityImage.UnityImage)MountImage(starBg);
            control.StarCk = (UnityImage.UnityImage)MountImage(starCk);
            control.ScaleBg = (UnityImage.UnityImage)MountImage(scaleBg);
            control.ScaleCk = (UnityImage.UnityImage)MountImage(scaleCk);
            control.FullBg = (UnityImage.UnityImage)MountImage(fullBg);
            control.FullCk = (UnityImage.UnityImage)MountImage(fullCk);
            control.ListBg = (UnityImage.UnityImage)MountImage(listBg);
            control.ListCk = (UnityImage.UnityImage)MountImage(listCk);
            control.ContentImage = (UnityImage.UnityImage)MountImage(contentImage);
            // The slider lives under Scale/Slider, so the Scale toggle and the slider share one
            // parent.
            control.Slider = (SliderControl.SliderControl)MountSlider(slider);
            return control;
        }
        /// <summary>
        /// Resolves the factory registered under HoverTips and mounts it on target, throwing
        /// NotFoundComponentException if the container yields null. The three helpers below follow
        /// the same steps with another key.
        /// </summary>
        private IControl MountTips(GameObject target)
        {
            var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("HoverTips");
            if (factory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }
            return factory.Mount(target);
        }
        private IControl MountButton(GameObject controlTemplate)
        {
            var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("UnityButton");
            if (factory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }
            return factory.Mount(controlTemplate);
        }
        private IControl MountImage(GameObject controlTemplate)
        {
            var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("UnityImage");
            if (factory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }
            return factory.Mount(controlTemplate);
        }
        private IControl MountSlider(GameObject controlTemplate)
        {
            var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("SliderControl");
            if (factory == null)
            {
                throw new NotFoundComponentException("controlFactory");
            }
            return factory.Mount(controlTemplate);
        }
    }
}
