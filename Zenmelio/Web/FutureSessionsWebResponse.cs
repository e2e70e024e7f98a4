/*
 * Typed response wrapper that binds the shared base response to a FutureSessionsResponseData
 * payload.
 */
namespace Zenmelio.Web
{
    public class FutureSessionsWebResponse : BaseZenmelioWebResponse<FutureSessionsResponseData>
    { }
}
