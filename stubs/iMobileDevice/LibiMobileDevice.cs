// Stand-in for imobiledevice-net and the iPhone behind it (the real package is not served here).
// A phone is a folder named by its UDID under $IDEVICE_STANDIN_DIR, else under "devices" beside this assembly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using iMobileDevice.Afc;
using iMobileDevice.DiagnosticsRelay;
using iMobileDevice.iDevice;
using iMobileDevice.Lockdown;
using iMobileDevice.Plist;
using iMobileDevice.Service;

namespace iMobileDevice
{
    public static class NativeLibraries
    {
        public static bool LibraryFound { get; private set; }

        public static void Load()
        {
            LibraryFound = Directory.Exists(Root);
        }

        internal static string Root =>
            Environment.GetEnvironmentVariable("IDEVICE_STANDIN_DIR")
            ?? Path.Combine(Path.GetDirectoryName(typeof(NativeLibraries).Assembly.Location), "devices");

        /// <summary>The Key=Value lines of a phone's file.</summary>
        internal static Dictionary<string, string> ReadPairs(string file) =>
            File.ReadAllLines(file).Select(line => line.Split(new[] { '=' }, 2)).Where(pair => pair.Length == 2)
                .ToDictionary(pair => pair[0].Trim(), pair => pair[1].Trim());
    }

    public interface ILibiMobileDevice
    {
        IiDeviceApi iDevice { get; }
        ILockdownApi Lockdown { get; }
        IPlistApi Plist { get; }
        IDiagnosticsRelayApi DiagnosticsRelay { get; }
        IServiceApi Service { get; }
        IAfcApi Afc { get; }
    }

    public class LibiMobileDevice : ILibiMobileDevice
    {
        public static ILibiMobileDevice Instance { get; } = new LibiMobileDevice();

        public IiDeviceApi iDevice { get; } = new iDeviceApi();
        public ILockdownApi Lockdown { get; } = new LockdownApi();
        public IPlistApi Plist { get; } = new PlistApi();
        public IDiagnosticsRelayApi DiagnosticsRelay { get; } = new DiagnosticsRelayApi();
        public IServiceApi Service { get; } = new ServiceApi();
        public IAfcApi Afc { get; } = new AfcApi();
    }

    /// <summary>A handle on the stand-in's own state; Dir is the phone folder it works on.</summary>
    public abstract class StandInHandle : SafeHandle
    {
        internal string Dir;

        protected StandInHandle() : base(IntPtr.Zero, true)
        {
            SetHandle(new IntPtr(1));
        }

        public override bool IsInvalid => false;

        protected override bool ReleaseHandle() => true;
    }
}
