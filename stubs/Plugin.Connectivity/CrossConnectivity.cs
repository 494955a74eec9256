// Stands in for Plugin.Connectivity's CrossConnectivity: the network state of the device.
namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static DeviceConnectivity Current { get; } = new DeviceConnectivity();
    }

    public class DeviceConnectivity
    {
        /// <summary>True unless a host sets it to false.</summary>
        public bool IsConnected { get; set; } = true;
    }
}
