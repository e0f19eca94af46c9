/*
 * Pairs a captured picture's displayable ImageSource with the path of its file.
 */
using Xamarin.Forms;

namespace DralaVio.Common
{
    public class CameraResult
    {
        public ImageSource Picture { get; set; }
        public string FilePath { get; set; }
    }
}
