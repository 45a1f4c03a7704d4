/*
 * Holds eight page counters read from a JSON object, each bound to its key by JsonProperty and
 * kept in a private backing field with no checks. Newtonsoft leaves a counter at 0 when its key is
 * absent, so 0 can mean either a real zero or a missing value.
 */
using Newtonsoft.Json;

public class MemoryPageStats
{
    private long active;
    private long throttled;
    private long fileBacked;
    private long wired;
    private long purgeable;
    private long inactive;
    private long free;
    private long speculative;

    [JsonProperty("active")]
    public long Active { get => active; set => active = value; }

    [JsonProperty("throttled")]
    public long Throttled { get => throttled; set => throttled = value; }

    [JsonProperty("fileBacked")]
    public long FileBacked { get => fileBacked; set => fileBacked = value; }

    [JsonProperty("wired")]
    public long Wired { get => wired; set => wired = value; }

    [JsonProperty("purgeable")]
    public long Purgeable { get => purgeable; set => purgeable = value; }

    [JsonProperty("inactive")]
    public long Inactive { get => inactive; set => inactive = value; }

    [JsonProperty("free")]
    public long Free { get => free; set => free = value; }

    [JsonProperty("speculative")]
    public long Speculative { get => speculative; set => speculative = value; }
}
