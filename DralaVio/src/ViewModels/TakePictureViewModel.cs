/*
 * Takes a picture through an injected camera provider and exposes the resulting image and file
 * path for binding. The TakePicture command runs the provider and copies its result into both
 * properties.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using DralaVio.Common;
using Xamarin.Forms;

namespace DralaVio.ViewModels
{
    public class TakePictureViewModel : ObservableObject
    {
        private ImageSource imgPicture;
        private string strFilePath;

        public ImageSource Picture
        {
            get { return imgPicture; }
            set
            {
                // Setting an equal value returns early, so no change notification is raised.
                if (Equals(value, imgPicture)) return;
                imgPicture = value;
                OnPropertyChanged("Picture");
            }
        }

        public string FilePath
        {
            get { return strFilePath; }
            set
            {
                if (Equals(value, strFilePath)) return;
                strFilePath = value;
                OnPropertyChanged("FilePath");
            }
        }


        public ICommand TakePicture { get; set; }
        private ICameraProvider objCameraProvider;
        public TakePictureViewModel(ICameraProvider objProvider)
        {
            if (objProvider == null)
            {
                // A null provider is rejected at construction, so TakePictureAsync never needs to
                // check it.
                throw new ArgumentNullException("CameraProvider");
            }

            TakePicture = new Command(async () => await TakePictureAsync());
            objCameraProvider = objProvider;
        }

        private async Task TakePictureAsync()
        {
            var objResult = await objCameraProvider.TakePictureAsync();

            // A null result leaves the previous Picture and FilePath unchanged.
            if (objResult != null)
            {
                Picture = objResult.Picture;
                FilePath = objResult.FilePath;
            }
        }
    }
}
