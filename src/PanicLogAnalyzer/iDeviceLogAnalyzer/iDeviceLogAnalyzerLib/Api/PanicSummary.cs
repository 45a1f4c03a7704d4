/*
 * Record that nests the other types: string fields, a MemoryStatistics object, ProcessStats values
 * in a string-keyed dictionary, and a list of notes. Deserializing it fills the nested
 * MemoryStatistics, MemoryPageStats and ProcessStats objects in the same pass, through the same
 * JsonProperty mapping. Any key missing from the JSON leaves its string, object, dictionary or
 * list property null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class CrashReport
{
    private string build;
    private string product;
    private string kernel;
    private string incident;
    private string crashReporterKey;
    private string date;
    private string panicString;
    private string panicFlags;
    private string otherString;
    private MemoryStatistics memoryStatus;
    private Dictionary<string, ProcessStats> processByPid;
    private List<string> notes;

    [JsonProperty("build")]
    public string Build { get => build; set => build = value; }

    [JsonProperty("product")]
    public string Product { get => product; set => product = value; }

    [JsonProperty("kernel")]
    public string Kernel { get => kernel; set => kernel = value; }

    [JsonProperty("incident")]
    public string Incident { get => incident; set => incident = value; }

    [JsonProperty("crashReporterKey")]
    public string CrashReporterKey { get => crashReporterKey; set => crashReporterKey = value; }

    [JsonProperty("date")]
    public string Date { get => date; set => date = value; }

    [JsonProperty("panicString")]
    public string PanicString { get => panicString; set => panicString = value; }

    [JsonProperty("panicFlags")]
    public string PanicFlags { get => panicFlags; set => panicFlags = value; }

    [JsonProperty("otherString")]
    public string OtherString { get => otherString; set => otherString = value; }

    [JsonProperty("memoryStatus")]
    public MemoryStatistics MemoryStatus { get => memoryStatus; set => memoryStatus = value; }

    /// <summary>
    /// Keys arrive as JSON object property names and stay strings, while each value's Pid is a
    /// long, so matching a key to its value's Pid needs a conversion.
    /// </summary>
    [JsonProperty("processByPid")]
    public Dictionary<string, ProcessStats> ProcessByPid { get => processByPid; set => processByPid = value; }

    [JsonProperty("notes")]
    public List<string> Notes { get => notes; set => notes = value; }
}
