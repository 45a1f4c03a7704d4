// Stand-in for imobiledevice-net's diagnostics relay API: the phone's gestalt.txt answers MobileGestalt queries.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iMobileDevice.iDevice;
using iMobileDevice.Lockdown;
using iMobileDevice.Plist;

namespace iMobileDevice.DiagnosticsRelay
{
    public enum DiagnosticsRelayError
    {
        Success = 0,
    }

    public class DiagnosticsRelayClientHandle : StandInHandle
    {
    }

    public interface IDiagnosticsRelayApi
    {
        DiagnosticsRelayError diagnostics_relay_client_new(iDeviceHandle device, LockdownServiceDescriptorHandle service, out DiagnosticsRelayClientHandle client);
        DiagnosticsRelayError diagnostics_relay_query_mobilegestalt(DiagnosticsRelayClientHandle client, PlistHandle keys, ref PlistHandle result);
    }

    public class DiagnosticsRelayApi : IDiagnosticsRelayApi
    {
        public DiagnosticsRelayError diagnostics_relay_client_new(iDeviceHandle device, LockdownServiceDescriptorHandle service, out DiagnosticsRelayClientHandle client)
        {
            // This stub ignores the service descriptor and opens no connection, whereas
            // libimobiledevice connects to the started diagnostics relay service.
            client = new DiagnosticsRelayClientHandle { Dir = device.Dir };
            return DiagnosticsRelayError.Success;
        }

        /// <summary>Answers { "MobileGestalt": { key: value } } for each key asked that the phone has.</summary>
        public DiagnosticsRelayError diagnostics_relay_query_mobilegestalt(DiagnosticsRelayClientHandle client, PlistHandle keys, ref PlistHandle result)
        {
            Dictionary<string, string> gestalt = NativeLibraries.ReadPairs(Path.Combine(client.Dir, "gestalt.txt"));
            PlistHandle answers = PlistApi.NewDict(((List<PlistHandle>)keys.Value).Select(key => (string)key.Value)
                .Where(gestalt.ContainsKey).ToDictionary(key => key, key => new PlistHandle { Value = gestalt[key] }));
            result = PlistApi.NewDict(new Dictionary<string, PlistHandle> { { "MobileGestalt", answers } });
            return DiagnosticsRelayError.Success;
        }
    }
}
