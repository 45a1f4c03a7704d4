/*
 * Opens the panic definition SQLite database read-only from the process's current working
 * directory and returns every row, mapped by Dapper to PanicDefinition. A connection-string
 * builder is filled step by step through thin wrapper methods and then turned into the string the
 * connection is created from. Any failure, such as a missing file, a rejected password or a
 * mapping error, is swallowed and yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Dapper;
using iDeviceLogAnalyzer.Classes;

internal class PanicDefinitionQuery
{
    /// <summary>
    /// The needle argument is bound as a parameter, but the query text never refers to it, so the
    /// result is the same for any value, including null.
    /// </summary>
    public static List<PanicDefinition> QueryPanicDefinitions(string needle)
    {
        try
        {
            var builder = CreateConnectionStringBuilder();
            // CombinePath concatenates without adding a separator, so the file name carries its
            // own leading one. A current directory of C:\App gives C:\App\iPhone-panics.sqlite3.
            // The path follows the working directory, not the executable's location.
            SetDataSource(builder, CombinePath(GetCurrentDirectoryPath(), Path.DirectorySeparatorChar + "iPhone-panics.sqlite3"));
            SetVersion(builder, 3);
            SetDefaultTimeout(builder, 5000);
            // With FailIfMissing true, an absent file throws instead of creating a new empty
            // database, which ends in the empty-list result. ReadOnly keeps the query from writing
            // to the file.
            SetFailIfMissing(builder, true);
            SetReadOnly(builder, true);

            // Sets the password entry through the generic key/value Add rather than a typed
            // property. If the file cannot be opened with it, the exception ends in the empty
            // list.
            AddConnectionSetting(builder, "password", "qclvBwTfeSbyzV63v8bZpsK7HJsxoE4t");

            using IDbConnection connection = CreateConnection(ToConnectionString(builder));

            // Needles are stored as RSA ciphertext and decrypted only by PanicDefinitionDecryptor, so SQL cannot match them:
            // every definition is read, and the caller matches the decrypted needles against the panic string.
            return connection.Query<PanicDefinition>("SELECT * FROM PanicDefinition", new SingleValueParameter<string>(needle)).ToList();
        }
        catch
        {
        }

        return new List<PanicDefinition>();
    }

    internal static SQLiteConnectionStringBuilder CreateConnectionStringBuilder()
    {
        return new SQLiteConnectionStringBuilder();
    }

    internal static string GetCurrentDirectoryPath()
    {
        return Directory.GetCurrentDirectory();
    }

    internal static string CombinePath(string directory, string fileName)
    {
        // Plain string concatenation: the caller must supply the separator, or the directory name
        // and file name run together.
        return directory + fileName;
    }

    internal static void SetDataSource(SQLiteConnectionStringBuilder builder, string dataSource)
    {
        builder.DataSource = dataSource;
    }

    internal static void SetVersion(SQLiteConnectionStringBuilder builder, int version)
    {
        builder.Version = version;
    }

    internal static void SetDefaultTimeout(SQLiteConnectionStringBuilder builder, int timeout)
    {
        builder.DefaultTimeout = timeout;
    }

    internal static void SetFailIfMissing(SQLiteConnectionStringBuilder builder, bool failIfMissing)
    {
        builder.FailIfMissing = failIfMissing;
    }

    internal static void SetReadOnly(SQLiteConnectionStringBuilder builder, bool readOnly)
    {
        builder.ReadOnly = readOnly;
    }

    internal static void AddConnectionSetting(DbConnectionStringBuilder builder, string key, object value)
    {
        builder.Add(key, value);
    }

    internal static string ToConnectionString(object builder)
    {
        return builder.ToString();
    }

    internal static SQLiteConnection CreateConnection(string connectionString)
    {
        return new SQLiteConnection(connectionString);
    }
    internal static void DisposeConnection(IDisposable connection)
    {
        connection.Dispose();
    }
}
