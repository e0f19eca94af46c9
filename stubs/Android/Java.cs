// Stand-in for the Java.* bindings of Mono.Android (Java.Lang, Java.IO, Java.Net, Java.Util): Java.IO.File works on System.IO.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IJavaObject
    {
        public Object() { }
        protected Object(IntPtr handle, JniHandleOwnership transfer) { Handle = handle; }
        public IntPtr Handle { get; }
        public void Dispose() { }
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }
}

namespace Java.IO
{
    public interface ISerializable : IJavaObject { }

    public class IOException : Java.Lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
    }

    public class File : Java.Lang.Object
    {
        public File(string path) { Path = path; }
        public File(string parent, string child) : this(System.IO.Path.Combine(parent, child)) { }
        public File(File parent, string child) : this(parent.Path, child) { }

        public string Path { get; }
        public string AbsolutePath => System.IO.Path.GetFullPath(Path);
        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);
        public bool Mkdirs() => !Exists() && System.IO.Directory.CreateDirectory(Path).Exists;
        /// <summary>
        /// The argument is ignored and no permission changes here; the result only says whether the
        /// path exists, where Java sets the read permission.
        /// </summary>
        public bool SetReadable(bool readable) => Exists();
        public override string ToString() => Path;
    }

    public abstract class Reader : Java.Lang.Object
    {
        internal System.IO.TextReader Text;
    }

    public class InputStreamReader : Reader
    {
        public InputStreamReader(System.IO.Stream stream) { Text = new System.IO.StreamReader(stream); }
    }

    public class BufferedReader : Reader
    {
        public BufferedReader(Reader reader) { Text = reader.Text; }
        public string ReadLine() => Text.ReadLine();
    }
}

namespace Java.Net
{
    public class UnknownHostException : Java.IO.IOException { }

    public class InetAddress : Java.Lang.Object
    {
        /// <summary>
        /// Every name fails here, localhost included, where Java resolves it.
        /// </summary>
        public static InetAddress GetByName(string host) => throw new UnknownHostException();
        public bool IsReachable(int timeout) => false;
    }

    public class URL : Java.Lang.Object
    {
        public URL(string spec) { }
        public URLConnection OpenConnection() => throw new Java.IO.IOException("no network stack");
    }

    public class URLConnection : Java.Lang.Object
    {
        public System.IO.Stream InputStream => throw new Java.IO.IOException("no network stack");
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object, Java.IO.ISerializable
    {
        readonly string _tag;
        Locale(string tag) { _tag = tag; }
        public static Locale English { get; } = new Locale("en");
        /// <summary>
        /// .NET culture names use a hyphen, so this gives en-GB where Java's Locale prints en_GB.
        /// </summary>
        public static Locale Default => new Locale(System.Globalization.CultureInfo.CurrentCulture.Name);
        public override string ToString() => _tag;
    }
}
