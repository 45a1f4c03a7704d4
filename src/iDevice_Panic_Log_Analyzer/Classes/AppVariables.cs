using System.Windows;

internal static class AppStrings
{
    internal static readonly string PrimaryKey = "https://updates.example/panic-analyzer/UpdatesFile.txt";

    internal static readonly string SecondaryKey = "https://updates.example/panic-analyzer/Updates";

    internal static readonly string TertiaryKey = "https://github.com/levitation-opensource/Squirrel.INC";

    internal static readonly string QuaternaryKey = "https://repo.example/panic-analyzer";

    internal static readonly string QuinaryKey = "https://repo.example/panic-analyzer/Documentation";

    internal static readonly string SenaryKey = "AppData";

    internal static readonly uint FormatVersion = 2;

    internal static readonly string FooterKey = "AppData/userFileData.gzip";
}
