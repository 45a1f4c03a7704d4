// Stand-in for imobiledevice-net's lockdown API: the phone's lockdown.txt is its value dictionary.
using System.IO;
using System.Linq;
using iMobileDevice.iDevice;
using iMobileDevice.Plist;

namespace iMobileDevice.Lockdown
{
    public enum LockdownError
    {
        Success = 0,
    }

    public class LockdownClientHandle : StandInHandle
    {
    }

    public class LockdownServiceDescriptorHandle : StandInHandle
    {
    }

    public interface ILockdownApi
    {
        LockdownError lockdownd_client_new_with_handshake(iDeviceHandle device, out LockdownClientHandle client, string label);
        LockdownError lockdownd_get_value(LockdownClientHandle client, string domain, string key, out PlistHandle value);
        LockdownError lockdownd_start_service(LockdownClientHandle client, string identifier, out LockdownServiceDescriptorHandle service);
    }

    public class LockdownApi : ILockdownApi
    {
        public LockdownError lockdownd_client_new_with_handshake(iDeviceHandle device, out LockdownClientHandle client, string label)
        {
            client = new LockdownClientHandle { Dir = device.Dir };
            return LockdownError.Success;
        }

        /// <summary>Digits-only values are unsigned integers, the others strings.</summary>
        public LockdownError lockdownd_get_value(LockdownClientHandle client, string domain, string key, out PlistHandle value)
        {
            // This stub ignores domain and key and always returns the whole lockdown.txt as a
            // dictionary. In libimobiledevice, a given key returns only that key's value node.
            value = PlistApi.NewDict(NativeLibraries.ReadPairs(Path.Combine(client.Dir, "lockdown.txt")).ToDictionary(
                pair => pair.Key,
                pair => new PlistHandle { Value = pair.Value.Length > 0 && pair.Value.All(char.IsDigit) ? (object)ulong.Parse(pair.Value) : pair.Value }));
            return LockdownError.Success;
        }

        public LockdownError lockdownd_start_service(LockdownClientHandle client, string identifier, out LockdownServiceDescriptorHandle service)
        {
            service = new LockdownServiceDescriptorHandle { Dir = client.Dir };
            return LockdownError.Success;
        }
    }
}
