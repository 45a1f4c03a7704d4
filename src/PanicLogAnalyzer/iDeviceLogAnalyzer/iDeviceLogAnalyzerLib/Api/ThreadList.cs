/*
 * Maps one JSON object describing a thread onto properties: scalar ids, priorities and times,
 * string lists of state, flags and QoS values, and nested number lists of frames. Newtonsoft fills
 * each through its JsonProperty key. The fields are plain storage with no checks, and every list
 * stays null when its key is absent, so callers must check before iterating.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

public class ThreadInfo
{
    private long id;
    private long schedPriority;
    private long system_usec;
    private List<string> state;
    private List<string> schedFlags;
    private long user_usec;
    private long basePriority;
    private double userTime;
    private List<double> waitEvent;
    private List<long> continuation;
    private long systemTime;
    private string name;
    private List<List<long>> kernelFrames;
    private List<string> qosRequested;
    private List<List<long>> userFrames;
    private List<string> qosEffective;
    private List<string> qosOverride;

    [JsonProperty("id")]
    public long Id { get => id; set => id = value; }

    [JsonProperty("schedPriority")]
    public long SchedPriority { get => schedPriority; set => schedPriority = value; }

    /// <summary>
    /// The underscored keys system_usec and user_usec need this explicit attribute, since
    /// Newtonsoft's name matching ignores case but not underscores.
    /// </summary>
    [JsonProperty("system_usec")]
    public long SystemUsec { get => system_usec; set => system_usec = value; }

    [JsonProperty("state")]
    public List<string> State { get => state; set => state = value; }

    [JsonProperty("schedFlags")]
    public List<string> SchedFlags { get => schedFlags; set => schedFlags = value; }

    [JsonProperty("user_usec")]
    public long UserUsec { get => user_usec; set => user_usec = value; }

    [JsonProperty("basePriority")]
    public long BasePriority { get => basePriority; set => basePriority = value; }

    /// <summary>
    /// UserTime is a double, while its counterpart SystemTime is a long.
    /// </summary>
    [JsonProperty("userTime")]
    public double UserTime { get => userTime; set => userTime = value; }

    [JsonProperty("waitEvent")]
    public List<double> WaitEvent { get => waitEvent; set => waitEvent = value; }

    [JsonProperty("continuation")]
    public List<long> Continuation { get => continuation; set => continuation = value; }

    [JsonProperty("systemTime")]
    public long SystemTime { get => systemTime; set => systemTime = value; }

    [JsonProperty("name")]
    public string Name { get => name; set => name = value; }

    /// <summary>
    /// Each element is itself a JSON array of integers, giving a list of lists with no fixed inner
    /// length.
    /// </summary>
    [JsonProperty("kernelFrames")]
    public List<List<long>> KernelFrames { get => kernelFrames; set => kernelFrames = value; }

    [JsonProperty("qosRequested")]
    public List<string> QosRequested { get => qosRequested; set => qosRequested = value; }

    [JsonProperty("userFrames")]
    public List<List<long>> UserFrames { get => userFrames; set => userFrames = value; }

    [JsonProperty("qosEffective")]
    public List<string> QosEffective { get => qosEffective; set => qosEffective = value; }

    [JsonProperty("qosOverride")]
    public List<string> QosOverride { get => qosOverride; set => qosOverride = value; }
}
