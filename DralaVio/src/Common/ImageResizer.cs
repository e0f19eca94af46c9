/*
 * Holds a static ResizeImage method that takes image bytes and a target width and height.
 */
namespace DralaVio.Common
{
    public static class ImageResizer
    {
        static ImageResizer()
        {

        }

        public static byte[] ResizeImage(byte[] imageData, float width, float height)
        {
            return null;
        }
    }
}
