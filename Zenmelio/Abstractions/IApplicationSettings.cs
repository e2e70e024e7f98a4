namespace Zenmelio.Abstractions
{
    public interface IApplicationSettings
    {
        //Simple Getter Property that returns the current app. version is a string format
        //e.g. 1.2 or 4.5.12
        string CurrentVersion { get; }

        //Method responsible for checking an input cersion string against the current app. version
        // Returns True if the strings are equal or False otherwise
        bool CurrentVersionEquals(string version);

        //Stores and retrieves a KEY-VALUE application settings
        void SaveValue(string key, string value);
        /// <summary>
        /// Returns object, so callers have to cast the stored value.
        /// </summary>
        object RetrieveValue(string key);

    }
}
