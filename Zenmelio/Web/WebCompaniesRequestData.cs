/*
 * Empty payload type, because the companies request sends no fields.
 */
namespace Zenmelio.Web
{
    public class WebCompaniesRequestData
    {
    }
}
