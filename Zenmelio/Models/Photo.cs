using Xamarin.Forms;
using System;
using System.IO;
using Zenmelio.Helpers;
using Newtonsoft.Json;

namespace Zenmelio.Models
{
    public class Photo
    {
        byte[] bytes;

        /// <summary>
        /// Represents the image as a byte array.
        /// </summary>
        public byte[] Bytes
        {
            get
            {
                // Decoded lazily once from Base64 and cached; invalid Base64 throws
                // FormatException here.
                if (bytes == null && !String.IsNullOrEmpty(Base64))
                    bytes = Convert.FromBase64String(Base64);

                return bytes;
            }
            set
            {
                // Clears the cached base64, so Base64 is encoded again from the new image.
                bytes = value;
                base64 = null;
            }
        }

        string base64;
        
        /// <summary>
        /// Represents the image as a Base64 string.
        /// </summary>
        public string Base64 {
            get
            {
                // Encoded lazily from Bytes and cached until set again.
                if (String.IsNullOrEmpty(base64) && Bytes != null)
                    base64 = Convert.ToBase64String(Bytes);

                return base64;
            }

            set
            {
                // Clears the cached bytes, so Bytes and Source decode the new image.
                base64 = value;
                bytes = null;
            }

        }

        /// <summary>
        /// Creates an image source from the bytes array.
        /// </summary>
        /// <returns>The image source or null in case of failure.</returns>
        public ImageSource Source
        {
            get
            {
                // The stream factory runs later, so a null Bytes fails when the image loads, not
                // here.
                try
                {
                    return ImageSource.FromStream(() => new MemoryStream(Bytes));
                }
                catch (Exception exception)
                {
                    // Failure is logged and null returned, so callers must handle a missing
                    // source.
                    Log.M(exception);
                }

                return null;
            }
        }

    }
}
