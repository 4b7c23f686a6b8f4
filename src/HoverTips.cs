/*
 * Exposes the tip text and the enter and exit times of the AlbumHorverTips component on the same
 * object as a control. The component is fetched in OnAwake, and each property reads or writes it
 * directly, so none can be used before OnAwake.
 */
using Common;
using Common.LogControl;
using OwnBuilt.UI;
using UICommon.Inspector;
using UICommon.Serialize;
using UnityEngine;
using UnityEngine.UI;
namespace AlbumControl
{
    [Register(typeof(IControl), Named = "HoverTips")]
    public class HoverTips: Common._3dpControl.Control
    {
        
        protected override void OnAwake()
        {
            base.OnAwake();

            _tips = this.GetComponent<AlbumHorverTips>();
        }
        private AlbumHorverTips _tips;
        public string Tips { get { return _tips.Tips; } set { _tips.Tips = value; } }
        public float EnterTime { get { return _tips.Entertime; } set { _tips.Entertime = value; } }
        public float Exittime { get { return _tips.Exittime; } set { _tips.Exittime = value; } }

    }

}
