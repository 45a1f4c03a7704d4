/*
 * Maps a JSON object of counters, a page size and a pressure flag, plus a nested MemoryPageStats
 * object, onto plain properties that Newtonsoft fills through their JsonProperty keys.
 */
using Newtonsoft.Json;

public class MemoryStatistics
{
    private long compressorSize;
    private long compressions;
    private long decompressions;
    private long busyBufferCount;
    private long pageSize;
    private bool memoryPressure;
    private MemoryPageStats memoryPages;

    [JsonProperty("compressorSize")]
    public long CompressorSize { get => compressorSize; set => compressorSize = value; }

    [JsonProperty("compressions")]
    public long Compressions { get => compressions; set => compressions = value; }

    [JsonProperty("decompressions")]
    public long Decompressions { get => decompressions; set => decompressions = value; }

    [JsonProperty("busyBufferCount")]
    public long BusyBufferCount { get => busyBufferCount; set => busyBufferCount = value; }

    [JsonProperty("pageSize")]
    public long PageSize { get => pageSize; set => pageSize = value; }

    [JsonProperty("memoryPressure")]
    public bool MemoryPressure { get => memoryPressure; set => memoryPressure = value; }

    /// <summary>
    /// Stays null when the JSON has no memoryPages key, so callers must check it before reading any
    /// page counter.
    /// </summary>
    [JsonProperty("memoryPages")]
    public MemoryPageStats MemoryPages { get => memoryPages; set => memoryPages = value; }
}
