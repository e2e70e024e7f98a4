/*
 * Saves a PDF from a URL into the device's public Downloads folder and opens it in an app the user
 * picks, with a short toast for each outcome. If either storage permission is missing,
 * CheckPermissionGranted triggers requests for both. The file name comes from the username and
 * invoice code, or from a random GUID when both are null. If a file with that name already exists,
 * it is opened without downloading. Otherwise it is fetched through GZipWebClient, written to disk
 * and then opened through a FileProvider URI.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Zenmelio.Abstractions;
using Zenmelio.Droid.Dependencies;
using Zenmelio.Localization;
using Zenmelio.Web;
using Android.App;
using Android.Content;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Java.Interop;
using Xamarin.Forms;

[assembly: Dependency(typeof(AndroidDownloader))]
namespace Zenmelio.Droid.Dependencies
{
    /// <summary>
    /// Android downloader.
    /// </summary>
    public class AndroidDownloader : IDownloader
    {
        /// <summary>
        /// Downloads the file.
        /// </summary>
        /// <returns>The file.</returns>
        /// <param name="url">URL.</param>
        public async Task DownloadFile(string url, string username, string invoiceCode)
        {
            // The download waits for the user's answer to the permission request.
            if (!CheckPermissionGranted(Android.Manifest.Permission.WriteExternalStorage) || !CheckPermissionGranted(Android.Manifest.Permission.ReadExternalStorage))
            {
                await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.StorageWrite>();
                await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.StorageRead>();
            }

            // Resolves the shared Downloads folder, not the app's private storage, so the saved
            // PDF stays visible to other apps and to the user.
            var path = global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryDownloads).AbsolutePath;

            // Creates the folder if it is absent, because File.WriteAllBytes below throws when the
            // target directory does not exist.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            var pathToNewFile = string.Empty;

            // A GUID is used only when both values are null; if just one is null, concatenation
            // treats it as empty, so username "u1" with a null invoice code gives "u1-.pdf". The
            // "N" format gives 32 hex digits with no hyphens.
            if (username == null && invoiceCode == null)
            {
                pathToNewFile = Path.Combine(path, Guid.NewGuid().ToString("N") + ".pdf");
            }
            else
            {
                //concatena o nome ao arquivo antes de salvar
                pathToNewFile = Path.Combine(path, username + "-" + invoiceCode + ".pdf");
            }

            // A file already saved under the same name is reused as is, so repeating a call with
            // the same username and invoice code skips the network entirely.
            if (File.Exists(pathToNewFile))
            {
                try
                {
                    // Derives "pdf" from the path and maps it to a MIME type, so the chooser
                    // offers only apps that accept that type.
                    var extension = MimeTypeMap.GetFileExtensionFromUrl(pathToNewFile);
                    var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);

                    var intent = new Intent(Intent.ActionView);
                    // NewTask lets the viewer start even when the calling context is not an
                    // activity.
                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                    // The authority is the package name plus ".provider". GetUriForFile throws if
                    // no provider with that authority covers the path, and that exception ends in
                    // the catch below.
                    var uri = AndroidX.Core.Content.FileProvider.GetUriForFile(Forms.Context, Android.App.Application.Context.PackageName + ".provider", new Java.IO.File(pathToNewFile));
                    intent.SetDataAndType(uri, mimeType);
                    // AddFlags is used rather than SetFlags so that NewTask and ClearTop stay set
                    // while the viewer gains read access to the content URI.
                    intent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                    Forms.Context.StartActivity(Intent.CreateChooser(intent, "Choose App"));
                }
                catch (Exception ex)
                {
                    // Any failure in building or starting the intent lands here and shows the "no
                    // application" message.
                    Toast.MakeText(Forms.Context, Strings.NO_APPLICATION_AVAILABLE._, ToastLength.Short).Show();
                }
            }
            else
            {
                // This outer try covers only the download and write. The nested try around opening
                // keeps a saved file with no viewer from being reported as a failed download.
                try
                {
                    //retorna o arquivo em pdf em formado GZip
                    using (var webClient = new GZipWebClient())
                    {
                        // The whole response is held in memory and then written at once; a failed
                        // write leaves no opened file. The download runs off the UI thread.
                        var resultByte = await webClient.DownloadDataTaskAsync(url);
                        // The existence check above guarantees this writes a new file rather than
                        // replacing one.
                        File.WriteAllBytes(pathToNewFile, resultByte);
                        Toast.MakeText(Forms.Context, Strings.DOWNLOAD_SUCCESS._, ToastLength.Short).Show();
                    }

                    //depois que baixar o arquivo, ele abre o arquivo
                    try
                    {
                        var extension = MimeTypeMap.GetFileExtensionFromUrl(pathToNewFile);
                        var mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(extension);

                        var intent = new Intent(Intent.ActionView);
                        intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                        var uri = AndroidX.Core.Content.FileProvider.GetUriForFile(Forms.Context, Android.App.Application.Context.PackageName + ".provider", new Java.IO.File(pathToNewFile));
                        intent.SetDataAndType(uri, mimeType);
                        intent.AddFlags(Android.Content.ActivityFlags.GrantReadUriPermission);
                        Forms.Context.StartActivity(Intent.CreateChooser(intent, "Choose App"));
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(Forms.Context, Strings.NO_APPLICATION_AVAILABLE._, ToastLength.Short).Show();
                    }
                }
                catch (Exception ex)
                {
                    Toast.MakeText(Forms.Context, Strings.DOWNLOAD_ERROR._, ToastLength.Short).Show();
                }
            }
        }

        /// <summary>
        /// Checks the permission granted.
        /// </summary>
        /// <returns><c>true</c> if the permission is granted, <c>false</c> otherwise.</returns>
        /// <param name="permission">Permission.</param>
        [Export]
        public bool CheckPermissionGranted(string permission)
        {
            // Anything other than Granted counts as not granted.
            if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(Forms.Context, permission) != Android.Content.PM.Permission.Granted)
            {
                return false;
            }
            return true;
        }
    }
}
