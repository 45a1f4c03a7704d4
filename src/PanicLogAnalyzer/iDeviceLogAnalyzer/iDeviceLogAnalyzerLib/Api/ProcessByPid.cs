/*
 * Maps one JSON object of per-process counters, times and a name onto properties through
 * JsonProperty keys; CrashReport holds these as dictionary values. Absent keys leave numbers at 0
 * and Procname null, while an explicit JSON null for a long property makes Newtonsoft throw
 * instead of giving 0.
 */
using Newtonsoft.Json;

public class ProcessStats
{
    private long timesThrottled;
    private long pageIns;
    private long timesDidThrottle;
    private string procname;
    private long copyOnWriteFaults;
    private long pageFaults;
    private double userTimeTask;
    private long pid;
    private long systemTimeTask;
    private long residentMemoryBytes;
    private long suspendCount;
    private long invalid_images;

    [JsonProperty("timesThrottled")]
    public long TimesThrottled { get => timesThrottled; set => timesThrottled = value; }

    [JsonProperty("pageIns")]
    public long PageIns { get => pageIns; set => pageIns = value; }

    [JsonProperty("timesDidThrottle")]
    public long TimesDidThrottle { get => timesDidThrottle; set => timesDidThrottle = value; }

    [JsonProperty("procname")]
    public string Procname { get => procname; set => procname = value; }

    [JsonProperty("copyOnWriteFaults")]
    public long CopyOnWriteFaults { get => copyOnWriteFaults; set => copyOnWriteFaults = value; }

    [JsonProperty("pageFaults")]
    public long PageFaults { get => pageFaults; set => pageFaults = value; }

    /// <summary>
    /// The only double in this type: a fractional value fits UserTimeTask, while SystemTimeTask is
    /// a long, so the two time fields don't share a type.
    /// </summary>
    [JsonProperty("userTimeTask")]
    public double UserTimeTask { get => userTimeTask; set => userTimeTask = value; }

    [JsonProperty("pid")]
    public long Pid { get => pid; set => pid = value; }

    [JsonProperty("systemTimeTask")]
    public long SystemTimeTask { get => systemTimeTask; set => systemTimeTask = value; }

    [JsonProperty("residentMemoryBytes")]
    public long ResidentMemoryBytes { get => residentMemoryBytes; set => residentMemoryBytes = value; }

    [JsonProperty("suspendCount")]
    public long SuspendCount { get => suspendCount; set => suspendCount = value; }

    /// <summary>
    /// The JSON key keeps its underscore; without this attribute Newtonsoft's case-insensitive name
    /// matching would not link invalid_images to InvalidImages.
    /// </summary>
    [JsonProperty("invalid_images")]
    public long InvalidImages { get => invalid_images; set => invalid_images = value; }
}
