namespace Zenmelio.Models
{
    /// <summary>
    /// Chooses between the member screens and the trainer screens.
    /// </summary>
    public enum UserType
    {
        //A client
        Member,
        //A professional who holds the Trainer role
        Trainer
    }
}
