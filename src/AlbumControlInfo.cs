/*
 * Describes the album control for a control catalog with a display name, a tooltip, a thumbnail
 * and the type key used for registration and serialization.
 */
using System;
using Autofac;
using Common;

namespace AlbumControl
{
    /// <summary>
    /// 用于描述 UI 控件的公共信息。
	/// </summary>
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Common)]
    [Register(typeof(IControlInfo), Named = AlbumControlInfo.ControlType)]
    public class AlbumControlInfo : IControlInfo
    {
        #region IControl 成员
        /// <summary>
        /// 控件类型。
        /// </summary>
        public const string ControlType = "AlbumControl";
		/// <summary>
        /// 获取控件名称。
        /// </summary>
        public string ControlName
        {
            get { return "图集"; }
        }
        /// <summary>
        /// 获取控件缩略图。
        /// </summary>
        public UnityEngine.Texture2D ThumbnailTexture
        {
            get { return ResourceLoader.GetThumbnail(this.Type); }
        }
        /// <summary>
        /// 获取一个值，指示控件的简介。
        /// </summary>
        public string Tooltip
        {
            get { return "图集"; }
        }
        /// <summary>
        /// 获取控件类型，对应一个叫作控件类型的字符串，用作序列化用的类型标识和获取控件的唯一标取。
        /// </summary>
        public string Type
        {
            get { return ControlType; }
        }
        #endregion
    }
}
