namespace Talrira.Crypto.Abstractions
{
    /// <summary>
    /// Combines a salt with the text to hash.
    /// </summary>
    public interface ISalt
    {
        string ApplyTo(string text);
    }
}
