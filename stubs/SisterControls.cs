// Stand-in for the host's sister controls UnityButton, UnityImage and SliderControl: each a control,
// a factory registered under its name that mounts it, and a skin suite. Sprites are blank
// placeholders named after their assets.
using System;
using Common;
using Common._3dpControl;
using SkinSuiteBase = UICommon.SkinSuiteBase;
using UICommon._3dpControl;
using UnityEngine;
using UnityEngine.UI;

namespace Common._3dpControl
{
    /// <summary>Mounts the control T on an existing object; the album never creates one alone.</summary>
    public abstract class MountingFactory<T> : IControlFactory where T : Control, new()
    {
        public IControl Create()
        {
            throw new NotSupportedException();
        }

        public IControl Mount(GameObject controlTemplate)
        {
            return controlTemplate.AddComponentAndInitialize<T>();
        }
    }
}

namespace UnityButton
{
    public class UnityButton : Control { }

    [Register(typeof(IControlFactory), Named = "UnityButton")]
    public class UnityButtonFactory : MountingFactory<UnityButton> { }

    public class ButtonSkinDefine
    {
        public string Normal { get; set; }
        public string Pressed { get; set; }
        public string Disable { get; set; }
        public string Highlight { get; set; }
    }

    /// <summary>Normal goes to the Image, the other states to Button.spriteState.</summary>
    public class UnityButtonSkinSuite : SkinSuiteBase
    {
        public ButtonSkinDefine ButtonSkinDefine { get; } = new ButtonSkinDefine();

        protected override void OnApply(GameObject target)
        {
            target.GetComponent<Image>().sprite = new Sprite { name = ButtonSkinDefine.Normal };
            target.GetComponent<Button>().spriteState = new SpriteState
            {
                pressedSprite = new Sprite { name = ButtonSkinDefine.Pressed },
                disabledSprite = new Sprite { name = ButtonSkinDefine.Disable },
                highlightedSprite = new Sprite { name = ButtonSkinDefine.Highlight }
            };
        }
    }
}

namespace UnityImage
{
    public class UnityImage : Control { }

    [Register(typeof(IControlFactory), Named = "UnityImage")]
    public class UnityImageFactory : MountingFactory<UnityImage> { }

    /// <summary>Sets the Image's sprite to the asset named; with no AssetName it sets nothing.</summary>
    public class UnityImageSkinSuite : SkinSuiteBase
    {
        public string AssetName { get; set; }

        protected override void OnApply(GameObject target)
        {
            if (AssetName != null)
            {
                target.GetComponent<Image>().sprite = new Sprite { name = AssetName };
            }
        }
    }
}

namespace SliderControl
{
    public class SliderControl : Control { }

    [Register(typeof(IControlFactory), Named = "SliderControl")]
    public class SliderControlFactory : MountingFactory<SliderControl> { }

    /// <summary>The slider's own default skin: nothing to load here.</summary>
    public class SliderSkinSuite : SkinSuiteBase
    {
        protected override void OnApply(GameObject target) { }
    }
}
