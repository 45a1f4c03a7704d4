// Stand-in for imobiledevice-net's service API: com.apple.crashreportmover sends "ping" once the reports are in place.
using System;
using System.Text;
using iMobileDevice.iDevice;
using iMobileDevice.Lockdown;

namespace iMobileDevice.Service
{
    public enum ServiceError
    {
        Success = 0,
        Timeout = -7,
    }

    public class ServiceClientHandle : StandInHandle
    {
        internal int Sent;
    }

    public interface IServiceApi
    {
        ServiceError service_client_new(iDeviceHandle device, LockdownServiceDescriptorHandle service, out ServiceClientHandle client);
        ServiceError service_receive_with_timeout(ServiceClientHandle client, byte[] data, uint size, ref uint received, uint timeout);
    }

    public class ServiceApi : IServiceApi
    {
        private static readonly byte[] Ping = Encoding.ASCII.GetBytes("ping");

        public ServiceError service_client_new(iDeviceHandle device, LockdownServiceDescriptorHandle service, out ServiceClientHandle client)
        {
            client = new ServiceClientHandle { Dir = device.Dir };
            return ServiceError.Success;
        }

        /// <summary>
        /// The timeout is ignored: this stub hands out the bytes of "ping" across calls, then
        /// returns Timeout at once, while the real call waits up to the timeout for data.
        /// </summary>
        public ServiceError service_receive_with_timeout(ServiceClientHandle client, byte[] data, uint size, ref uint received, uint timeout)
        {
            received = (uint)Math.Min(size, Ping.Length - client.Sent);
            Array.Copy(Ping, client.Sent, data, 0, received);
            client.Sent += (int)received;
            return received == 0 ? ServiceError.Timeout : ServiceError.Success;
        }
    }
}
