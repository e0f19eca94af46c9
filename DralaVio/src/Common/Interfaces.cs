using System;
using System.Threading.Tasks;

using Xamarin.Forms;

// All platform specific plugins should implement these interfaces
//

namespace DralaVio.Common
{
	// take a photo or video
	public interface ICameraProvider
	{
		Task<CameraResult> TakePictureAsync();
	}

	// handle resizing pics
	public interface IResizeImage
	{
		// will resize an image to square being the lagest of width and heigh; quality range 50 to 100 
		byte[] ResizeImage(ref byte[] aImageData, int intQuality=100, float dblWidth=0, float dblHeight=0);
		// stamp image with date / time
		byte[] StampImage(ref byte[] aImageData);
		// get dimensions of image
		double GetImageAspectRatioV (ref byte[] aImageData);
		double GetImageAspectRatioH (ref byte[] aImageData);
		// get jpeg dimensions without decoding image
		Boolean GetImageSize (ref byte[] aImageData, ref int intWidth, ref int intHeight);
	}

	// exit app
	public interface ICloseApp
	{
		void closeApp();
	}

	// select image
	public interface IImageProvider
	{
		void SelectImage();
		/// <summary>
		/// Selection is reported through this event rather than a return value, so subscribe before
		/// calling SelectImage.
		/// </summary>
		event EventHandler<ImageSourceEventArgs> ImageSelected;
	}

	// network status
	public interface INetworkConnection
	{
		bool IsConnected { get; }
		//any host given
		bool IsHostReachable(string strURL);
	}

	// orientation of device
	public interface IDeviceOrientation
	{
		bool IsLandscape();
		bool IsPortrait();
	}

	public interface IOpenFile
	{
		// open the given file
		void OpenFile(string filePath);
        void OpenPDF(string filePath);
        void OpenHelp();
        // get the path to tmp folder
        string GetTempPath();		
	}

	// Speech to Text
	public interface ISpeechToText
	{
		/// <summary>
		/// Determines whether the specified device has a microphone.
		/// </summary>
		/// <returns><c>true</c> if the specified device has a microphone; otherwise, <c>false</c>.</returns>
		bool HasMicrophone ();

		/// <summary>
		/// Checks if there is a bluetooth headset and is connected to the phone
		/// </summary>
		/// <returns><c>true</c>, if bluetooth headset is connected to the phone; otherwise, <c>false</c>.</returns>
		bool HasBluetoothHeadset ();

		/// <summary>
		/// Uses speach to text
		/// </summary>
		/// <returns>text.</returns>
		Task<String> SpeechToTextAsync();

		/// <summary>
		/// Finish this instance.
		/// </summary>
		void Finish();
	}

	// Text to Speech
	public interface ITextToSpeech {
		void Finish();
		void Speak(string strText);
	}

    // clipboard access
    public interface IClipboard {
        void SetClipboardText(String strText);
        String GetClipboardText();
    }

    // orientation
    public enum DeviceOrientations
    {
        /// <summary>
        /// Undefined comes first, so it is the default value of the enum.
        /// </summary>
        Undefined,
        Landscape,
        Portrait
    }
}
