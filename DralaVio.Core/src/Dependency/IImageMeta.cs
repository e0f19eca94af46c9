/*
 * Declares a lookup of an image's dimensions and an asynchronous scaling that yields the result as
 * a byte array.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;


namespace DralaVio.Core.Dependency
{
    public interface IImageMeta
    {
        Size GetImageDimensions(String fileName);

        Task<byte[]> ScaleImage(string fileName, double w, double h, double maxDimension);
    }
}
