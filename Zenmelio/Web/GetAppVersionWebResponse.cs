/*
 * Typed response wrapper whose payload is a GetAppVersionResponseData.
 */
namespace Zenmelio.Web
{
    public class GetAppVersionWebResponse : BaseZenmelioWebResponse<GetAppVersionResponseData>
    { }
}
