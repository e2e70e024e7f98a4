namespace Pellavan.ApplicationBadge
{
    /// <summary>interface for badge setting</summary>
    public interface IBadgeUpdater
    {
        /// <summary>display badge</summary>
        /// <param name="num">number to display</param>
        void SetBadge(int num);
        /// <summary>get badge number</summary>
        /// <returns>badge number</returns>
        int GetBadge();
    }
}
