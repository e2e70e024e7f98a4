using Talrira.Common.Web;

namespace Zenmelio.Web
{
    /// <summary>
    /// Request envelope of every call to the back office: {"data": ...}.
    /// </summary>
    public class BaseZenmelioWebRequest<TData> : WebRequest<TData>
    {
    }
}
