using Dorrevia.HECTArch.AppLayer.SetGet;

namespace Dorrevia.HECTArch.AppLayer
{
    /// <summary>
    /// Application layer services implemented by the HECT application layer.
    /// </summary>
    public interface IAppLayerServices
    {
        /// <summary>
        /// Sends a set/get-request to a device.
        /// </summary>
        /// <param name="deviceAddress">Device address of the device to send the request to.</param>
        /// <param name="requestCommandData">Request containing Get- and Set-parameters.</param>
        /// <returns>Response, if any service was requested in the SetGet-request.</returns>
        SetGetResponseCommandData SendSetGet(ushort deviceAddress, SetGetRequestCommandData requestCommandData);
    }
}
