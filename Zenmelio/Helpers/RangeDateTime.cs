using Xamarin.Essentials;
using Talrira.Common.Helpers;

namespace Zenmelio.Helpers {
}
