/*
 * Lets hover tips be attached to existing objects, as AlbumControlFactory does for its buttons and
 * toggles, and describes them for the control catalog.
 */
using System;
using Autofac;
using Common;
using Common._3dpControl;
using Common.LogControl;
using OwnBuilt.UI;
using Tomato.Exceptions;
using UICommon._3dpControl;
using UICommon.Serialize;
using UnityEngine;

namespace AlbumControl
{
    [Register(typeof(IControlFactory), Named = "HoverTips")]
    public class HoverTipsFactory : IControlFactory
    {
        /// <summary>
        /// 获取具有当前 IControlFactory 所支持的控件类型的控件实例。
        /// </summary>
        public IControl Create()
        {
            // Hover tips can only be mounted onto existing objects; creating one from nothing
            // throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 挂载现有的游戏引对象到新的控件上。
        /// </summary>
        /// <param name="controlTemplate">现有的游戏引对象。</param>
        public IControl Mount(GameObject controlTemplate)
        {
            if (controlTemplate == null)
            {
                throw new ArgumentNullException("controlTemplate");
            }
            // The target needs an AlbumHorverTips component too, because HoverTips reads it in
            // OnAwake and every property forwards to it.
            return controlTemplate.AddComponentAndInitialize<HoverTips>();
        }
    }
    /// <summary>
    /// 用于描述 UI 控件的公共信息。
	/// </summary>
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Common)]
    public class HoverTipsInfo : IControlInfo
    {
        /// <summary>
        /// 控件类型。
        /// </summary>
        public const string ControlType = "HoverTips";
        public string Type
        {
            get { return ControlType; }
        }

        public string Thumbnail
        {
            get { return "Toggle"; }
        }
        /// <summary>
        /// The texture is loaded with the ImageControl key rather than this control's own type, and
        /// it does not use the Thumbnail string above.
        /// </summary>
        public UnityEngine.Texture2D ThumbnailTexture
        {
            get { return ResourceLoader.GetThumbnail("ImageControl"); }
        }
        /// <summary>
        /// 获取一个值，指示控件的简介。
        /// </summary>
        public string Tooltip
        {
            // Tooltip and ControlName both return the type key unchanged.
            get { return ControlType; }
        }
        
        /// <summary>
        /// 获取控件名称。
        /// </summary>
        public string ControlName
        {
           get { return ControlType; }
        }
    }
}
