/*
 * Gathers Android-side utilities behind IServiceUtility, registered as a Forms dependency. It
 * provides SHA-256 hashing and HMAC-SHA256, app version and device details, simple file creation,
 * reading and deletion, and launching an external activity with credentials as intent extras. Each
 * method is independent and keeps no state.
 */
using System;
using System.IO;

using System.Security.Cryptography;
using System.Text;

using Android.Content;
using Android.Content.PM;

using Xamarin.Forms;
using DralaVio.Core.Dependency;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Shared.ServiceUtility))]

namespace DralaVio.Shared
{
    public class ServiceUtility : IServiceUtility
    {

        /// <summary>
        /// Hashes the UTF-8 bytes and returns lowercase hex, two characters per byte, so the result
        /// is always 64 characters.
        /// </summary>
        public string Hash(string txt)
        {

            SHA256 objCrypt = SHA256.Create();

            byte[] objBytes = objCrypt.ComputeHash(Encoding.UTF8.GetBytes(txt));

            StringBuilder objSb = new StringBuilder(objBytes.Length * 2);

            foreach (byte bb in objBytes)
            {
                objSb.AppendFormat("{0:x2}", bb);
            }

            return objSb.ToString();
        }

        public byte[] HMAC(string key, string input)
        {
            // The key string is converted to UTF-8 bytes before the byte-key overload is called.
            return HMAC(Encoding.UTF8.GetBytes(key), input);
        }

        public byte[] HMAC(byte[] key, string input)
        {
            // Returns the raw 32-byte MAC over the UTF-8 input, not a hex string.
            HMACSHA256 objCrypt = new HMACSHA256(key);

            byte[] objHash = objCrypt.ComputeHash(Encoding.UTF8.GetBytes(input));

            return objHash;
        }

        public string AppVersion()
        {
            string strVersion = string.Empty;

            // "Android" is the fallback when there is no context, no package info, or an
            // exception.
            strVersion = "Android";

            try
            {
                Context objContext = Android.App.Application.Context;
                if (objContext != null)
                {
                    PackageInfo packageInfo = objContext.PackageManager.GetPackageInfo(objContext.PackageName, 0);

                    if (packageInfo != null)
                    {
                        strVersion = packageInfo.VersionName;
                    }
                }
            }
            catch (Exception)
            {
            }

            return strVersion;
        }

        public string DeviceId()
        {
            string strDeviceID = string.Empty;

            // Build.Serial can be restricted on newer Android versions and is passed through as
            // returned.
            strDeviceID = Android.OS.Build.Serial;

            return strDeviceID;
        }

        public string DeviceName()
        {
            string strDeviceName = string.Empty;

            // Produces "Model(Manufacturer)" with no space before the parenthesis.
            strDeviceName = Android.OS.Build.Model + "(" + Android.OS.Build.Manufacturer + ")";

            return strDeviceName;
        }


        public void DeleteFile(string filepath)
        {
            if (File.Exists(filepath))
            {
                File.Delete(filepath);
            }
        }

        public bool DoesFileExist(string filepath)
        {
            return File.Exists(filepath);
        }

        /// <summary>
        /// An existing file is opened and truncated to zero length. Otherwise any missing parent
        /// directories are created first.
        /// </summary>
        public Stream CreateFile(string filepath)
        {
            if (File.Exists(filepath))
            {
                return File.Open(filepath, FileMode.Truncate);
            }
            else
            {
                string strDir = Path.GetDirectoryName(filepath);

                if (!Directory.Exists(strDir))
                {
                    Directory.CreateDirectory(strDir);
                }

                return File.Create(filepath);
            }
        }

        /// <summary>
        /// Returns null instead of throwing when the file does not exist.
        /// </summary>
        public Stream OpenFileReadOnly(string filepath)
        {
            Stream objStream = null;

            if (File.Exists(filepath))
            {
                return File.OpenRead(filepath);
            }

            return objStream;
        }

        public byte[] ReadFileContents(string filePath)
        {
            // File.ReadAllBytes throws FileNotFoundException when the path is missing.
            return File.ReadAllBytes(filePath);
        }

        /// <summary>
        /// Sends the property id and credentials as intent extras to an explicitly named activity
        /// in another package.
        /// </summary>
        public void LaunchRdSAP(int propertyId, string username, string password, string deviceId)
        {

            var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
            intent.PutExtra("PropertyId", propertyId);
            intent.PutExtra("Username", username);
            intent.PutExtra("Password", password);
            intent.PutExtra("DeviceID", deviceId);
            // An explicit component means only that activity receives the intent. StartActivity
            // throws ActivityNotFoundException if it is not installed.
            intent.SetComponent(new Android.Content.ComponentName("com.quareto.mobile.rdsap2012", "com.prirelio.dralavio.RdSap2012_992Main"));

            Forms.Context.StartActivity(intent);
        }

    }

}
