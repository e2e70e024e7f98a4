namespace Talrira.Crypto.Salting
{
    /// <summary>
    /// Where a salt goes in the salted text.
    /// </summary>
    public interface ISaltingMethod
    {
        string Apply(string salt, string text);
    }
}
