/*
 * Typed request wrapper whose Data is a GetAppVersionRequestData payload.
 */
namespace Zenmelio.Web
{
    public class GetAppVersionWebRequest : BaseZenmelioWebRequest<GetAppVersionRequestData>
    { }
}
