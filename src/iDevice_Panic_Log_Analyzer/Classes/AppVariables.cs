/*
 * Shared constants for the whole app: web locations used for update checks, the update package
 * source and the project pages, plus the name of the data folder, a format version number and the
 * path of the compressed user data file.
 */
using System.Windows;

internal static class AppStrings
{
    internal static readonly string UpdatesFileUrl = "https://updates.example/panic-analyzer/UpdatesFile.txt";

    internal static readonly string UpdatesUrl = "https://updates.example/panic-analyzer/Updates";

    internal static readonly string SquirrelUrl = "https://github.com/levitation-opensource/Squirrel.INC";

    internal static readonly string RepositoryUrl = "https://repo.example/panic-analyzer";

    internal static readonly string DocumentationUrl = "https://repo.example/panic-analyzer/Documentation";

    internal static readonly string DataFolder = "AppData";

    internal static readonly uint FormatVersion = 2;

    /// <summary>
    /// The first path segment matches DataFolder, so both values must change together.
    /// </summary>
    internal static readonly string UserFileDataPath = "AppData/userFileData.gzip";
}
