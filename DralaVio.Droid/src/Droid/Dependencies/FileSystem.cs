using DralaVio.Core.Dependency;
using Java.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.FileSystem))]

namespace DralaVio.Droid.Dependencies
{
    /// <summary>
    /// Builds and creates folders on external storage: one in the app's own files area, and a
    /// PrivoVoX subfolder inside the public Pictures, Documents, Movies and Music folders.
    /// </summary>
    public class FileSystem : IFileSystem
    {
        #region Declarations

        /// <summary>
        /// This must match the app's package name so that the app images path points into the app's
        /// own external files area.
        /// </summary>
        private const string strPackageName = @"com.quareto.mobile.projects";
        private const string strFolderName = "PrivoVoX";
        /// <summary>
        /// The slash-prefixed form is appended to path strings, while strFolderName is passed as a
        /// child name to Java.IO.File.
        /// </summary>
        private const string strSubFolderName = "/PrivoVoX";
        /// <summary>
        /// This shared field is overwritten by each FolderCreate call.
        /// </summary>
        private static Java.IO.File objDirectory;
        #endregion

        #region Constructors

        public FileSystem()
        { }

        #endregion

        #region Public Methods

        public string FolderPathAppImages
        {
            get
            {
                // DataDirectory already starts with a slash. With storage at /storage/emulated/0
                // and DataDirectory /data, this gives
                // /storage/emulated/0/Android/data/<package>/files/Pictures/PrivoVoX.
                string strFolderPath = $"{Android.OS.Environment.ExternalStorageDirectory.Path}/Android{Android.OS.Environment.DataDirectory}/{strPackageName}/files/{Android.OS.Environment.DirectoryPictures}{strSubFolderName}";
                return strFolderPath;
            }
        }

        public string FolderPathImages
        {
            get
            {
                // This folder is in public Pictures, which other apps can see.
                var Folder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures);
                return Folder.Path + strSubFolderName;
            }
        }

        public string FolderPathDocuments
        {
            get
            {
                var Folder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryDocuments);
                return Folder.Path + strSubFolderName;
            }
        }

        public string FolderPathMovies
        {
            get
            {
                var Folder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMovies);
                return Folder.Path + strSubFolderName;
            }
        }

        public string FolderPathMusic
        {
            get
            {
                var Folder = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMusic);
                return Folder.Path + strSubFolderName;
            }
        }

        /// <summary>
        /// Create the app local image folder if it does not exist yet
        /// </summary>
        /// <returns></returns>
        public bool FolderCreateAppImages()
        {
            bool blnFolderCreated = false;
            // This must stay the same as FolderPathAppImages without its last segment, because the
            // subfolder is added as a child below.
            string strFolderPath = $"{Android.OS.Environment.ExternalStorageDirectory.Path}/Android{Android.OS.Environment.DataDirectory}/{strPackageName}/files/{Android.OS.Environment.DirectoryPictures}";
            objDirectory = new Java.IO.File(strFolderPath, strFolderName);

            // Returns true only when the folder was missing before this call, and false when it
            // already existed.
            if (!objDirectory.Exists())
            {
                blnFolderCreated = true;
                objDirectory.Mkdirs();
            }
            return blnFolderCreated;
        }

        /// <summary>
        /// Create the images folder if it does not exist yet
        /// </summary>
        /// <returns></returns>
        public bool FolderCreateImages()
        {
            bool blnFolderCreated = false;
            objDirectory = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures), strFolderName);

            if (!objDirectory.Exists())
            {
                blnFolderCreated = true;
                objDirectory.Mkdirs();
            }

            return blnFolderCreated;
        }

        /// <summary>
        /// Create the movie folder if it does not exist yet
        /// </summary>
        /// <returns></returns>
        public bool FolderCreateMovies()
        {
            bool blnFolderCreated = false;
            objDirectory = new Java.IO.File(Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryMovies), strFolderName);

            if (!objDirectory.Exists())
            {
                blnFolderCreated = true;
                objDirectory.Mkdirs();
            }
            return blnFolderCreated;
        }

        public string GetFileName(string strFileName)
        {
            // Strips the directories, so "/a/b/c.jpg" gives "c.jpg".
            string strFileNameResult = Path.GetFileName(strFileName);
            return strFileNameResult;
        }

        /// <summary>
        /// A missing file counts as a successful delete; false comes only from an exception during
        /// Delete.
        /// </summary>
        public bool FileDelete(string strFileName)
        {
            bool blnDeleteResult = true;
            try
            {
                if (FileExists(strFileName))
                {
                    System.IO.File.Delete(strFileName);
                }
            }
            catch (Exception objException)
            {
                blnDeleteResult = false;
            }
            return blnDeleteResult;
        }

        public void FileCopy(string strFileNameSource, string strFileNameDestination)
        {
            // A missing source does nothing. An existing destination is overwritten.
            if (FileExists(strFileNameSource))
            {
                System.IO.File.Copy(strFileNameSource, strFileNameDestination, true);
            }
        }

        public void FileRename(string strFileNameSource, string strFileNameDestination)
        {
            // A missing source does nothing. File.Move throws if the destination already exists.
            if (FileExists(strFileNameSource))
            {
                System.IO.File.Move(strFileNameSource, strFileNameDestination);
            }
        }

        public bool FileExists(string strFileName)
        {
            return System.IO.File.Exists(strFileName);
        }

        /// <summary>
        /// ReadAllBytes throws when the file is missing, so callers check FileExists first.
        /// </summary>
        public byte[] FileRead(string strFileName)
        {
            byte[] aBuffer = System.IO.File.ReadAllBytes(strFileName);
            return aBuffer;
        }

        public void FileWrite(string strFileName, byte[] aBuffer)
        {
            System.IO.File.WriteAllBytes(strFileName, aBuffer);
        }

        /// <summary>
        /// Returns null when the asset cannot be opened, so callers must check the result.
        /// </summary>
        public Stream ReadAssetStream(string strFileName)
        {
            Stream objStream = null;
            try
            {
                objStream = (Stream)Android.App.Application.Context.Assets.Open(strFileName);
            }
            catch (Exception objException)
            { }
            return objStream;
        }

        /// <summary>
        /// Returns null when the asset cannot be opened or read.
        /// </summary>
        public byte[] ReadAssetByteArray(string strFileName)
        {
            byte[] aBuffer = null;
            try
            {
                var objStream = Android.App.Application.Context.Assets.Open(strFileName);
                var objMemoryStream = new MemoryStream();
                objStream.CopyTo(objMemoryStream);
                aBuffer = objMemoryStream.ToArray();
            }
            catch (Exception objException)
            { }
            return aBuffer;
        }

        /// <summary>
        /// Returns an empty string, not null, on failure. The bytes are decoded with the platform
        /// default encoding.
        /// </summary>
        public string ReadAsset(string strFileName)
        {
            string strFileData = "";
            try
            {
                var objStream = Android.App.Application.Context.Assets.Open(strFileName);
                var objMemoryStream = new MemoryStream();
                objStream.CopyTo(objMemoryStream);
                byte[] aBuffer = objMemoryStream.ToArray();
                strFileData = System.Text.Encoding.Default.GetString(aBuffer);
            }
            catch (Exception objException)
            { }
            return strFileData;
        }

        public string ReadGettingStartedFull(string strChapter)
        {
            // For chapter "3" this reads the asset "GettingStartedFull3.htm".
            string strFileName = $"GettingStartedFull{strChapter}.htm";
            var strFileData = this.ReadAsset(strFileName);
            return strFileData;
        }

        public string ReadGettingStartedWHQS()
        {
            string strFileData = this.ReadAsset("GettingStartedWHQS.htm");
            return strFileData;
        }

        #endregion
    }
}
