/*
 * Takes a small front-camera photo through the Media plugin and returns its bytes along with a
 * status. PhotoHelper has a private constructor, so Current is its only instance.
 */
using System;
using System.Threading.Tasks;
using Zenmelio.Localization;
using Zenmelio.Models;
using Plugin.Media;
using Plugin.Media.Abstractions;

namespace Zenmelio.Helpers {
    public class PhotoTaskResponse {
        public PhotoTaskStatus Status { get; set; }
        public Photo Photo { get; set; }
    }

    public class PhotoHelper {
        public static PhotoHelper Current { get; } = new PhotoHelper();

        private PhotoHelper() { }

        public async Task<PhotoTaskResponse> TakePhoto() {
            var response = new PhotoTaskResponse();

            if (!CrossMedia.Current.IsCameraAvailable ||
                !CrossMedia.Current.IsTakePhotoSupported) {
                // No camera, or no photo support, returns a response with the default status and
                // no Photo.
                return response;
            }

            var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions {
                CompressionQuality = 100,
                PhotoSize = PhotoSize.Small,
                DefaultCamera = CameraDevice.Front,
                SaveMetaData = false,
                
            });

            // A null file means no photo was taken, and this is reported as Canceled.
            if (file == null) {
                response.Status = PhotoTaskStatus.Canceled;
                return response;
            }

            response.Status = PhotoTaskStatus.Success;
            response.Photo = new Photo {
                Bytes = System.IO.File.ReadAllBytes(file.Path),
            };
            
            // The bytes are already in memory, so the file the plugin wrote is deleted.
            System.IO.File.Delete(file.Path);

            return response;
        }
    }
}
