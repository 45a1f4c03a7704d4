using Xunit;

namespace iDeviceLogAnalyzer.Tests
{
    /// <summary>Tests that set the environment or the current folder run alone.</summary>
    [CollectionDefinition("Process-wide state", DisableParallelization = true)]
    public class ProcessWideState
    {
    }
}
