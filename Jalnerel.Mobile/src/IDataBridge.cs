namespace Jalnerel.Mobile
{
    public interface IDataBridge
    {
        /// <summary>
        /// Signs the user out on the platform side.
        /// </summary>
        void LogOut();
    }
}
