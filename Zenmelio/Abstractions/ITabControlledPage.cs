namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Lets a page refresh itself when its bottom tab is selected.
    /// </summary>
    public interface ITabControlledPage
    {
        //Method called when receiving focus on bottom tab
        void ReceivedTabFocus();
    }
}
