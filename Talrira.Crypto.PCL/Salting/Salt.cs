using Talrira.Crypto.Abstractions;

namespace Talrira.Crypto.Salting
{
    /// <summary>
    /// A salt value and the method that places it in the text.
    /// </summary>
    public class Salt : ISalt
    {
        readonly ISaltingMethod method;
        readonly string value;

        /// <param name="options">Every caller passes null; nothing reads it.</param>
        public Salt(ISaltingMethod method, string value, object options)
        {
            this.method = method;
            this.value = value;
        }

        public string ApplyTo(string text) => method.Apply(value, text);
    }
}
