using Talrira.Common.Web;

namespace Zenmelio.Web
{
    /// <summary>
    /// Response envelope of every call to the back office: {"result", "message", "data"}.
    /// </summary>
    public class BaseZenmelioWebResponse<TData> : WebResponse<TData>
    {
    }
}
