/*
 * Drives DeviceSession through the stub library against a copy of the sample phone. The
 * constructor copies that phone into a fresh temporary folder and points IDEVICE_STANDIN_DIR at
 * it, and Dispose clears the variable and deletes the copy. Because the variable is process-wide,
 * the tests share a collection that runs alone. The first test walks the same path as the main
 * window, then deletes a log. The second checks the messages for an unknown phone, for an unopened
 * lockdown client and for a missing key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using iMobileDevice.Service;
using Xunit;

namespace iDeviceLogAnalyzer.Tests
{
    /// <summary>DeviceSession on a temporary copy of the sample phone in stubs/devices.</summary>
    [Collection("Process-wide state")]
    public class DeviceSessionTests : IDisposable
    {
        private const string Udid = "00008030-001A2B3C4D5E802E";
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own random folder.
        /// </summary>
        private readonly string devices = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string reports;

        public DeviceSessionTests()
        {
            string sample = Path.Combine(AppContext.BaseDirectory, "devices", Udid);
            // File.Copy creates no folders, so the sample may hold files only in its root or in
            // CrashReporter.
            reports = Path.Combine(devices, Udid, "CrashReporter");
            Directory.CreateDirectory(reports);
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                File.Copy(file, Path.Combine(devices, Udid, Path.GetRelativePath(sample, file)));
            }
            // Set only after the copy is complete. Dispose sets it back to null, so Root falls
            // back to "devices" beside the assembly.
            Environment.SetEnvironmentVariable("IDEVICE_STANDIN_DIR", devices);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("IDEVICE_STANDIN_DIR", null);
            Directory.Delete(devices, true);
        }

        [Fact]
        public void ReadsThePhoneAndItsPanicLogsAndDeletesOne()
        {
            DeviceSession session = new();
            // The temporary folder holds only the sample phone.
            Assert.Equal(1, session.GetDeviceCount());
            session.OpenDevice(Udid);
            session.StartService();
            Assert.Equal(ServiceError.Success, session.ReceiveServiceData(out byte[] ping, 1000));
            Assert.Equal("ping", Encoding.ASCII.GetString(ping));
            session.CloseService();

            // ActivationStateAcknowledged is stored as digits, so the stub gives an integer node,
            // and the session hands it back as the text "1".
            Dictionary<string, string> lockdown = new() { { "ProductType", null }, { "ActivationStateAcknowledged", null } };
            session.ReadLockdownValues(ref lockdown);
            Assert.Equal("iPhone12,1", lockdown["ProductType"]);
            Assert.Equal("1", lockdown["ActivationStateAcknowledged"]);
            Dictionary<string, string> gestalt = new() { { "SerialNumber", null }, { "RegionInfo", null } };
            session.ReadDiagnosticsInfo(ref gestalt);
            Assert.Equal("F2LZK0AAN72J", gestalt["SerialNumber"]);
            Assert.Equal("B/A", gestalt["RegionInfo"]);

            List<string> logs = session.ListDirectory().OrderBy(name => name).ToList();
            // The listing's order isn't fixed, so the names are sorted before being compared.
            Assert.Equal(new[] { "panic-full-2026-11-02-091532.000.ips", "panic-full-2026-11-05-174408.000.ips" }, logs);
            string local = Path.Combine(reports, logs[0]);
            List<string> info = session.GetFileInfo(logs[0]).ToList();
            uint size = uint.Parse(info[info.IndexOf("st_size") + 1]);
            // The size is taken from "st_size" as the window does, and every byte must match the
            // local file.
            Assert.Equal(File.ReadAllBytes(local), session.ReadFile(logs[0], size));
            session.RemovePath(logs[0]);
            Assert.False(File.Exists(local));
        }

        [Fact]
        public void FailsOnAnUnknownPhoneAndOnLockdownValuesItCannotRead()
        {
            DeviceSession session = new();
            // Assert.Throws<Exception> requires that exact type, not a subclass.
            Assert.Contains("Opening the device failed", Assert.Throws<Exception>(() => session.OpenDevice("0000-unknown")).Message);
            session.OpenDevice(Udid);
            Dictionary<string, string> values = new() { { "ProductType", null } };
            // Only the device is open, so reading lockdown values fails before any lockdown client
            // exists.
            Assert.Equal("The lockdown client is not open.", Assert.Throws<Exception>(() => session.ReadLockdownValues(ref values)).Message);

            session.OpenLockdownClient();
            values = new() { { "NoSuchKey", null } };
            // A key that is missing from lockdown.txt gives no node, which the session reports as
            // neither a string nor an integer.
            Assert.Equal("A lockdown value is neither a string nor an integer.", Assert.Throws<Exception>(() => session.ReadLockdownValues(ref values)).Message);
        }
    }
}
