namespace Zenmelio.Abstractions
{
    /// <summary>
    /// Gives shared code access to device details that come from the platform.
    /// </summary>
    public interface IDeviceHelper
    {
        //Method that returns the device model name
        string GetModel();
    }
}
