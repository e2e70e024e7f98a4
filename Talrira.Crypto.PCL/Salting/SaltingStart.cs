namespace Talrira.Crypto.Salting
{
    /// <summary>
    /// Puts the salt before the text, as HashEngine does: "salt" + "text".
    /// </summary>
    public class SaltingStart : ISaltingMethod
    {
        public string Apply(string salt, string text) => salt + text;
    }
}
