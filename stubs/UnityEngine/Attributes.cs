// Stand-in for Unity's inspector and asset attributes: markers only (RequireComponent adds nothing).
using System;

namespace UnityEngine {
    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute {
        /// <summary>
        /// The header text is dropped; Unity keeps it in the attribute's header field.
        /// </summary>
        public HeaderAttribute(string header) { }
    }

    public sealed class TooltipAttribute : Attribute {
        public TooltipAttribute(string tooltip) { }
    }

    public sealed class RangeAttribute : Attribute {
        public RangeAttribute(float min, float max) { }
    }

    public sealed class TextAreaAttribute : Attribute { }

    public sealed class MultilineAttribute : Attribute {
        public MultilineAttribute(int lines) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute {
        public RequireComponent(Type requiredComponent) { }
    }

    public sealed class CreateAssetMenuAttribute : Attribute {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}
