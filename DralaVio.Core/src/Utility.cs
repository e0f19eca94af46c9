/*
 * Converts files to and from base64 text through platform services obtained from
 * DependencyService. FileToBase64 reads a file, first scaling down images larger than 1024 pixels
 * on either side. FileFromBase64 decodes text into a file in the app images folder, accepts only a
 * bare file name and returns the path it wrote. Both return an empty string for missing or
 * rejected input.
 */
using System;
using System.Threading.Tasks;
using DralaVio.Core.Dependency;
using Xamarin.Forms;
using System.IO;

namespace DralaVio.Core
{
    class Utility
    {
        private const int MAX_IMG_DIMENSION = 1024; //Our imgage dimensions cannot exceed a 1024px square

        public async Task<string> FileToBase64(string fileName)
        {
            string b64Image = string.Empty;

            byte[] fileContent = null;
            IServiceUtility si = DependencyService.Get<IServiceUtility>();

            if (!si.DoesFileExist(fileName))
                return string.Empty;

            IImageMeta image = DependencyService.Get<IImageMeta>();
            Size dimensions = image.GetImageDimensions(fileName);

            // The comparison is strict: a 1024x1024 image is read as it is, while a 2048x768 image
            // goes to ScaleImage with the 1024 limit.
            if (dimensions.Width > MAX_IMG_DIMENSION || dimensions.Height > MAX_IMG_DIMENSION)
            {
                fileContent = await image.ScaleImage(fileName, dimensions.Width, dimensions.Height, MAX_IMG_DIMENSION);
            }
            else
            {
                fileContent = si.ReadFileContents(fileName);
            }

        
            // A null or zero-length read also yields an empty string.
            if (fileContent != null && fileContent.Length > 0)
            {
                b64Image = Convert.ToBase64String(fileContent);
            }

            return b64Image;
        }

        public async Task<string> FileFromBase64(string fileName, string content)
        {
            if (string.IsNullOrWhiteSpace(fileName) || string.IsNullOrWhiteSpace(content))
                return string.Empty;

            if (!IsPlainFileName(fileName))
                return string.Empty;

            // Text that is not valid base64 makes FromBase64String throw a FormatException, which
            // is not caught here.
            byte[] fileContents = Convert.FromBase64String(content);
            IFileSystem fileSystem = DependencyService.Get<IFileSystem>();
            string path = System.IO.Path.Combine(fileSystem.FolderPathAppImages, fileName);

            IServiceUtility si = DependencyService.Get<IServiceUtility>();

            using (var outputStream = si.CreateFile(path))
            {
                await outputStream.WriteAsync(fileContents, 0, fileContents.Length);
            }

            return path;
        }

        private static bool IsPlainFileName(string fileName)
        {
            if (fileName == "." || fileName == "..")
                return false;

            // A name with any directory part differs from its GetFileName result, so only bare
            // names pass. For example, sub/a.jpg gives a.jpg and is rejected.
            return string.Equals(System.IO.Path.GetFileName(fileName), fileName, StringComparison.Ordinal);
        }
    }
}
