/*
 * Checks the panic-definition lookup against the shipped database, then crash-report parsing and
 * preference files. PanicDefinitionTests changes the current folder, through which the database is
 * found. So it sits in the collection that runs alone, and it restores the folder in Dispose.
 * PanicLogAndPreferencesTests changes no process-wide state. It reuses ParseSampleLog, which skips
 * the log's header line as the window does. The preference test saves a file, validates it and
 * loads it again, and shows that a document with only AcceptDisclaimer fails validation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using iDeviceLogAnalyzer.Classes;
using Newtonsoft.Json;
using Xunit;

namespace iDeviceLogAnalyzer.Tests
{
    /// <summary>The shipped definitions, read from the current folder as the program reads them.</summary>
    [Collection("Process-wide state")]
    public class PanicDefinitionTests : IDisposable
    {
        /// <summary>
        /// This is captured when each test's instance is built, so Dispose can restore whatever
        /// folder was current before.
        /// </summary>
        private readonly string previousFolder = Directory.GetCurrentDirectory();

        public void Dispose() => Directory.SetCurrentDirectory(previousFolder);

        internal static CrashReport ParseSampleLog(string name)
        {
            string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "devices", "00008030-001A2B3C4D5E802E", "CrashReporter", name));
            return JsonConvert.DeserializeObject<CrashReport>(text.Substring(text.IndexOf('\n') + 1));
        }

        [Fact]
        public void DecryptsTheShippedDefinitionsThatExplainTheSampleLogs()
        {
            // The query reads from the current folder, so this points it at the shipped database.
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            string panicString = ParseSampleLog("panic-full-2026-11-05-174408.000.ips").PanicString;

            List<PanicDefinition> definitions = PanicDefinitionDecryptor.DecryptPanicDefinitions(PanicDefinitionQuery.QueryPanicDefinitions(panicString));

            // Seven definitions come back for this panic string; the needle and machine filter of
            // the window is not applied here.
            Assert.Equal(7, definitions.Count);
            // Single throws unless exactly one definition has this needle.
            PanicDefinition mic1 = definitions.Single(definition => Encoding.UTF8.GetString(definition.Needle) == "Missing sensor(s): mic1");
            Assert.Equal("iPhone12,1", mic1.MachineId);
            Assert.StartsWith("The thermal monitor cannot read mic1", Encoding.UTF8.GetString(mic1.Definition));
            Assert.Contains(Encoding.UTF8.GetString(mic1.Needle), panicString);
        }

        [Fact]
        public void GivesNoDefinitionsWithoutTheDatabaseOrWithBytesThatAreNotTheKeysCiphertext()
        {
            // With no database in the temp folder, the query returns an empty list rather than
            // throwing.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            Assert.Empty(PanicDefinitionQuery.QueryPanicDefinitions("SMC PANIC"));

            PanicDefinition plain = new() { Needle = Encoding.UTF8.GetBytes("SMC PANIC"), Definition = new byte[256] };
            // A definition whose bytes don't decrypt is dropped rather than returned.
            Assert.Empty(PanicDefinitionDecryptor.DecryptPanicDefinitions(new List<PanicDefinition> { plain }));
        }
    }

    public class PanicLogAndPreferencesTests
    {
        [Fact]
        public void ParsesAPanicLogBodyAfterItsHeaderLine()
        {
            CrashReport report = PanicDefinitionTests.ParseSampleLog("panic-full-2026-11-02-091532.000.ips");

            Assert.Equal("iPhone12,1", report.Product);
            Assert.Contains("no successful checkins from thermalmonitord", report.PanicString);
            // ProcessByPid is keyed by the pid as text.
            Assert.Equal("thermalmonitord", report.ProcessByPid["94"].Procname);
            Assert.Equal(81234, report.MemoryStatus.MemoryPages.Active);
        }

        [Fact]
        public void SavesValidatesAndLoadsPreferences()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            try
            {
                // The random name doesn't exist yet, so validation fails.
                Assert.False(UserPreferences.ValidatePreferencesFile(file));
                UserPreferences.SaveToFile(file, new UserPreferences { PreventTunesLaunch = false, AcceptDisclaimer = true });
                Assert.True(UserPreferences.ValidatePreferencesFile(file));
                UserPreferences loaded = UserPreferences.LoadFromFile(file);
                Assert.False(loaded.PreventTunesLaunch);
                Assert.True(loaded.AcceptDisclaimer);

                File.WriteAllText(file, "<Settings><AcceptDisclaimer>true</AcceptDisclaimer></Settings>");
                // A Settings document that holds only AcceptDisclaimer fails validation.
                Assert.False(UserPreferences.ValidatePreferencesFile(file));
            }
            finally
            {
                // This runs even when an assertion fails, and File.Delete throws nothing for a
                // missing file.
                File.Delete(file);
            }
        }
    }
}
