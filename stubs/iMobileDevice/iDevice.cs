// Stand-in for imobiledevice-net's iDevice API: the phones are the folders under NativeLibraries.Root.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace iMobileDevice.iDevice
{
    public enum iDeviceError
    {
        Success = 0,
        NoDevice = -3,
    }

    public enum iDeviceEventType
    {
        DeviceAdd = 1,
        DeviceRemove = 2,
    }

    public struct iDeviceEvent
    {
        public iDeviceEventType EventType;
        public string Udid;
    }

    public delegate void iDeviceEventCallBack(ref iDeviceEvent e, IntPtr userData);

    public class iDeviceHandle : StandInHandle
    {
    }

    public interface IiDeviceApi
    {
        iDeviceError idevice_event_subscribe(iDeviceEventCallBack callback, IntPtr userData);
        iDeviceError idevice_event_unsubscribe();
        iDeviceError idevice_get_device_list(out ReadOnlyCollection<string> devices, ref int count);
        iDeviceError idevice_new(out iDeviceHandle device, string udid);
    }

    public class iDeviceApi : IiDeviceApi
    {
        private static string[] Udids() =>
            Directory.GetDirectories(NativeLibraries.Root).Select(Path.GetFileName).ToArray();

        /// <summary>
        /// This stub calls the callback on the caller's thread, once per folder, before returning,
        /// and never sends DeviceRemove; the real library reports events from its own thread as
        /// phones come and go.
        /// </summary>
        public iDeviceError idevice_event_subscribe(iDeviceEventCallBack callback, IntPtr userData)
        {
            foreach (string udid in Udids())
            {
                iDeviceEvent e = new() { EventType = iDeviceEventType.DeviceAdd, Udid = udid };
                callback(ref e, userData);
            }
            return iDeviceError.Success;
        }

        public iDeviceError idevice_event_unsubscribe() => iDeviceError.Success;

        public iDeviceError idevice_get_device_list(out ReadOnlyCollection<string> devices, ref int count)
        {
            devices = new ReadOnlyCollection<string>(Udids());
            count = devices.Count;
            return iDeviceError.Success;
        }

        /// <summary>
        /// A null or empty udid gives NoDevice here, whereas the real call then opens the first
        /// connected device.
        /// </summary>
        public iDeviceError idevice_new(out iDeviceHandle device, string udid)
        {
            device = null;
            string dir = Path.Combine(NativeLibraries.Root, udid ?? "");
            if (string.IsNullOrEmpty(udid) || !Directory.Exists(dir))
            {
                return iDeviceError.NoDevice;
            }
            device = new iDeviceHandle { Dir = dir };
            return iDeviceError.Success;
        }
    }
}
