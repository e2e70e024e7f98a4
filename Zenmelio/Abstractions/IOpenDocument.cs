/*
 * Declares one method that takes a file string and a title string.
 */
namespace Zenmelio.Abstractions
{
    public interface IOpenDocument
    {
        void DocumentView(string file, string title);
    }
}
