// Stand-in for Xam.Plugin.Media (not served here): this phone has no camera.
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public static class CrossMedia
    {
        /// <summary>
        /// Always reports no camera here, where the real plugin asks the device.
        /// </summary>
        public static IMedia Current { get; } = new NoCamera();

        class NoCamera : IMedia
        {
            public bool IsCameraAvailable => false;
            public bool IsTakePhotoSupported => false;
            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options) => Task.FromResult<MediaFile>(null);
        }
    }
}

namespace Plugin.Media.Abstractions
{
    public interface IMedia
    {
        bool IsCameraAvailable { get; }
        bool IsTakePhotoSupported { get; }
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);
    }

    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full
    }

    public enum CameraDevice
    {
        Rear,
        Front
    }

    public class StoreCameraMediaOptions
    {
        public int CompressionQuality { get; set; }
        public PhotoSize PhotoSize { get; set; }
        public CameraDevice DefaultCamera { get; set; }
        public bool SaveMetaData { get; set; }
    }

    public class MediaFile
    {
        public string Path { get; set; }
    }
}
