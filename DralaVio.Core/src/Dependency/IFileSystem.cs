/*
 * Declares the file and folder operations that shared code uses without touching a platform's file
 * system directly. These cover known media folder paths, folder creation, file read, write, copy,
 * rename and delete, and reading bundled assets and getting-started text.
 */
using System;
using System.IO;

namespace DralaVio.Core.Dependency
{
    public interface IFileSystem
    {
        #region Folder - base functions

        String FolderPathAppImages { get; }
        String FolderPathImages { get; }
        String FolderPathDocuments { get; }
        String FolderPathMovies { get; }
        String FolderPathMusic { get; }
        /// <summary>
        /// Each create method returns a Boolean, and what true or false reports is left to the
        /// implementation.
        /// </summary>
        Boolean FolderCreateAppImages();
        Boolean FolderCreateImages();
        Boolean FolderCreateMovies();

        #endregion

        #region File - base functions

        String GetFileName(String strFileName);
        Boolean FileDelete(String strFileName);
        void FileCopy(String strFileNameSource, String strFileNameDestination);
        void FileRename(String strFileNameSource, String strFileNameDestination);
        Boolean FileExists(String strFileName);
        Byte[] FileRead(String strFileName);
        void FileWrite(string strFileName, Byte[] aBuffer);
        /// <summary>
        /// The same asset name can be read as a stream, as a byte array or as a string.
        /// </summary>
        Stream ReadAssetStream(String strFileName);
        Byte[] ReadAssetByteArray(String strFileName);
        String ReadAsset(string strFileName);
        /// <summary>
        /// The full guide takes a chapter argument, while the WHQS guide has its own reader with no
        /// argument.
        /// </summary>
        String ReadGettingStartedFull(String strChapter);
        String ReadGettingStartedWHQS();
        #endregion
    }
}
