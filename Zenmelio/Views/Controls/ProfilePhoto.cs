/*
 * Shows the signed-in user's stored photo, or a bundled placeholder when there is none, and lets a
 * tap take a new photo that is saved onto the user's record and displayed. The constructor sets
 * the placeholder, attaches the tap handler, then starts loading the stored photo. The two-way
 * Image property also writes Source when it changes. Because the startup load, the tap and Image
 * changes all write Source, whichever finishes last decides what is shown.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using System;
using Zenmelio.Helpers;
using Zenmelio.Models;
using Talrira.XForms.Database;

namespace Zenmelio.Views.Controls
{
    /// <summary>Control personalizado que guarda la foto del usuario en la base de datos</summary>
    public class ProfilePhoto : CachedImage
    {
        #region
        /// <summary>Propriedad para el campo Image</summary>
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(
            nameof(Image),
            typeof(ImageSource),
            typeof(ProfilePhoto),
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (b, o, n) => (b as ProfilePhoto).ImageChanged((ImageSource)n));
        #endregion
        #region
        /// <summary>Valor del atributo de la propriedad Image en ProfilePhoto</summary>
        public ImageSource Image { get => (ImageSource)GetValue(ImageProperty); set => SetValue(ImageProperty, value); }
        #endregion

        /// <summary>
        /// Created once and reused as the loading placeholder and for every case where no photo is
        /// available.
        /// </summary>
        private ImageSource placeholderImage;

        public ProfilePhoto() : base()
        {
            placeholderImage = ImageSource.FromFile("photo_placeholder.png");
            LoadingPlaceholder = placeholderImage;

            var tap = new TapGestureRecognizer();
            tap.Tapped += Tapped;

            GestureRecognizers.Add(tap);

            // This is an async void call that is not awaited, so the constructor returns before
            // the user record is read.
            UpdateWithUserPhoto();
        }

        private async void UpdateWithUserPhoto()
        {
            if (GlobalsHelper.Current.User != null)
            {
                var resultUser = await EntityManager<User>.Current.Select(GlobalsHelper.Current.User.PK);
                // An error result and an empty PhotoBase64 both lead to the placeholder.
                if (!resultUser.ResultIsError && !string.IsNullOrEmpty(resultUser.Data.PhotoBase64))
                {
                    var photo = new Photo { Base64 = resultUser.Data.PhotoBase64 };
                    Source = photo.Source;
                }
                else
                {
                    Source = placeholderImage;
                }
            }
            else
            {
                Source = placeholderImage;
            }
        }

        private async void Tapped(object sender, EventArgs e)
        {
            var response = await PhotoHelper.Current.TakePhoto();
            if (response.Status == PhotoTaskStatus.Success)
            {
                // Reads the user again rather than reusing a cached copy, so only PhotoBase64
                // changes on the stored record.
                // With no user signed in no record matches, and the photo is only shown.
                var resultUser = await EntityManager<User>.Current.Select(GlobalsHelper.Current.User?.PK ?? 0);

                if (!resultUser.ResultIsError)
                {
                    resultUser.Data.PhotoBase64 = response.Photo.Base64;

                    var resultUpdate = await EntityManager<User>.Current.Update(resultUser.Data);

                    // Failures are only logged. The new photo is still displayed below, so the
                    // screen can differ from what is stored.
                    if (resultUpdate.ResultIsError)
                    {
                        Log.M(resultUpdate.Exception);
                    }
                }
                else
                {
                    Log.M(resultUser.Exception);
                }

                Source = response.Photo.Source;
            }
        }

        /// <summary>
        /// A null value, for example when a binding clears Image, shows the placeholder instead of
        /// an empty image.
        /// </summary>
        private void ImageChanged(ImageSource newSource) => Source = newSource ?? placeholderImage;
    }
}
