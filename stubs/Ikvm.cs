// Stand-in for IKVM's attributes and runtime helper that the component carries: the attributes are metadata only.
namespace IKVM.Attributes
{
    using System;

    [Flags]
    public enum Modifiers { Private = 0x0002, Final = 0x0010 }

    public class ModifiersAttribute : Attribute
    {
        public ModifiersAttribute(Modifiers modifiers) { }
    }

    public class ThrowsAttribute : Attribute
    {
        public ThrowsAttribute(string[] classes) { }
    }

    public class LineNumberTableAttribute : Attribute
    {
        public LineNumberTableAttribute(byte[] table) { }
    }
}

namespace IKVM.Runtime { }

namespace ikvm.runtime
{
    public static class Util
    {
        public static java.lang.Class getClassFromTypeHandle(System.RuntimeTypeHandle handle) =>
            new java.lang.Class(System.Type.GetTypeFromHandle(handle));
    }
}
