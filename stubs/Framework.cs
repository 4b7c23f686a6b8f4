// Stand-in for the host UI framework the plug-in runs in (Common, UICommon, Tomato, NAssetsDatabase):
// the attributes, interfaces and host services the album calls, and the host's loading of a plug-in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autofac;
using Common._3dpControl;
using Tomato.Modularity;
using UICommon.Serialize;
using UnityEngine;

namespace Common
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(Type serviceType)
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
        public string Named { get; set; }
        /// <summary>Skin suites are keyed by the control type they skin.</summary>
        public Type TargetType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType { Common }

        public CatalogType Type { get; set; }
    }

    public interface IControl { }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public interface IControlInfo
    {
        string ControlName { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string Type { get; }
    }

    public static class ResourceLoader
    {
        /// <summary>A blank placeholder texture named after the thumbnail asked for.</summary>
        public static Texture2D GetThumbnail(string name)
        {
            return new Texture2D { name = name };
        }
    }

    public static class DependencyInjection
    {
        public static IContainer Container { get; private set; }

        /// <summary>
        /// The host's loading: registers every [Register] class of the assemblies, keyed by Named
        /// (skin suites by TargetType), then initialises every [Module] class not loaded on demand.
        /// </summary>
        public static void Load(params Assembly[] assemblies)
        {
            var types = assemblies.SelectMany(assembly => assembly.GetTypes()).ToList();
            var builder = new ContainerBuilder();
            foreach (var type in types)
            {
                foreach (var register in type.GetCustomAttributes<RegisterAttribute>())
                {
                    builder.RegisterType(type).Keyed(register.TargetType ?? (object)register.Named, register.ServiceType);
                }
            }
            Container = builder.Build();
            foreach (var type in types.Where(type => type.GetCustomAttribute<ModuleAttribute>()?.OnDemand == false))
            {
                ((IModule)Activator.CreateInstance(type)).Initialize(null);
            }
        }
    }
}

namespace Common._3dpControl
{
    /// <summary>A control is a behaviour whose OnAwake and OnStart run from the engine's Awake and Start.</summary>
    public class Control : MonoBehaviour, IControl
    {
        protected internal override void Awake() { OnAwake(); }
        protected internal override void Start() { OnStart(); }
        protected virtual void OnAwake() { }
        protected virtual void OnStart() { }
    }
}

namespace Common.LogControl
{
    /// <summary>Nothing of the host's logging is used; this placeholder only lets its using compile.</summary>
    internal static class Placeholder { }
}

namespace UICommon
{
    public abstract class SkinSuiteBase
    {
        public virtual string DefaultIdentifier { get; set; }

        public void Apply(GameObject target)
        {
            OnApply(target);
        }

        protected abstract void OnApply(GameObject target);

        protected void RegisterAsSkin(GameObject go, SkinSuiteBase skin)
        {
            skin.Apply(go);
        }
    }
}

namespace UICommon._3dpControl
{
    public static class ControlExtensions
    {
        /// <summary>Adds the control and, for a [DefaultValueClass], sets each [UIDefaultValue] property.</summary>
        public static T AddComponentAndInitialize<T>(this GameObject target) where T : Control, new()
        {
            var control = target.AddComponent<T>();
            if (typeof(T).IsDefined(typeof(DefaultValueClassAttribute)))
            {
                foreach (var property in typeof(T).GetProperties())
                {
                    var defaultValue = property.GetCustomAttribute<UIDefaultValueAttribute>();
                    if (defaultValue != null)
                    {
                        property.SetValue(control, defaultValue.Value);
                    }
                }
            }
            return control;
        }
    }
}

namespace UICommon.Inspector
{
    [AttributeUsage(AttributeTargets.Property)]
    public class InspectorLabelAttribute : Attribute
    {
        public InspectorLabelAttribute(string label) { }
    }
}

namespace UICommon.Serialize
{
    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultValueClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class UIDefaultValueAttribute : Attribute
    {
        public UIDefaultValueAttribute(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }
}

namespace Tomato.Exceptions
{
    public class NotFoundComponentException : Exception
    {
        public NotFoundComponentException(string message) : base(message) { }
    }
}

namespace Tomato.Modularity
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ModuleAttribute : Attribute
    {
        public bool OnDemand { get; set; }
        public string ModuleName { get; set; }
    }

    public interface IModule
    {
        void Initialize(object parameter);
    }
}

namespace NAssetsDatabase
{
    /// <summary>A group of sprites; here the sprites are given, so the group is loaded from the start.</summary>
    public class AssetGroupSprite
    {
        private Action _onApply;

        public List<Sprite> Sprites { get; set; } = new List<Sprite>();

        public void SetApplyCallback(GameObject owner, Action onApply, Action second)
        {
            _onApply = onApply;
        }

        /// <summary>Calls the apply callback once the group is loaded.</summary>
        public void Apply()
        {
            _onApply?.Invoke();
        }
    }
}
