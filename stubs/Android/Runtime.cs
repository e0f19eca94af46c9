// Stand-in for Android.Runtime (JNI glue), Android.Resource (framework attribute ids) and Android.Util of Mono.Android.
using System;

namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0 }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public static class Extensions
    {
        public static T JavaCast<T>(this IJavaObject instance) where T : class, IJavaObject => (T)instance;
    }

    public static class ResourceIdManager
    {
        /// <summary>
        /// Empty here; no resource ids are updated.
        /// </summary>
        public static void UpdateIdValues() { }
    }
}

namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int StatePressed = 0x010100a7;
            public const int ColorControlHighlight = 0x01010435;
        }
    }
}

namespace Android.Util
{
    public static class Log { }
}
