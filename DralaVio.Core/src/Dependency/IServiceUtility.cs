/*
 * Declares device-level services: hashing and HMAC, app version and device identity, basic file
 * access, and LaunchRdSAP.
 */
using System;
using System.IO;

namespace DralaVio.Core.Dependency
{
    public interface IServiceUtility
    {
        String Hash(String txt);
        /// <summary>
        /// The two overloads differ only in taking the key as bytes or as a string, and both return
        /// bytes.
        /// </summary>
        byte[] HMAC(byte[] key, string input);
        byte[] HMAC(string key, string input);

        string AppVersion();
        string DeviceId();
        string DeviceName();
        bool DoesFileExist(String filePath);
        void DeleteFile(String filePath);
        Stream CreateFile(string filePath);
        Stream OpenFileReadOnly(string filepath);
        byte[] ReadFileContents(string filePath);
        /// <summary>
        /// Takes a property id, credentials and a device id.
        /// </summary>
        void LaunchRdSAP(int propertyId, string username, string password, string deviceId);
    }
}
