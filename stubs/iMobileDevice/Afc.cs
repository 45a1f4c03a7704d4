// Stand-in for imobiledevice-net's AFC API: the phone's CrashReporter folder is what the client sees at "/".
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using iMobileDevice.iDevice;
using iMobileDevice.Lockdown;

namespace iMobileDevice.Afc
{
    public enum AfcError
    {
        Success = 0,
        InvalidArg = 7,
        ObjectNotFound = 8,
    }

    public enum AfcFileMode
    {
        FopenRdonly = 1,
    }

    public enum AfcLockOp
    {
        LockEx = 1,
        LockUn = 2,
    }

    public class AfcClientHandle : StandInHandle
    {
        internal readonly Dictionary<ulong, FileStream> Files = new();
        internal ulong LastFile;

        internal string Local(string path) => Path.Combine(Dir, path.TrimStart('/'));

        protected override bool ReleaseHandle()
        {
            foreach (FileStream file in Files.Values)
            {
                file.Dispose();
            }
            return true;
        }
    }

    public interface IAfcApi
    {
        AfcError afc_client_new(iDeviceHandle device, LockdownServiceDescriptorHandle service, out AfcClientHandle client);
        AfcError afc_read_directory(AfcClientHandle client, string path, out ReadOnlyCollection<string> entries);
        AfcError afc_get_file_info(AfcClientHandle client, string path, out ReadOnlyCollection<string> info);
        AfcError afc_file_open(AfcClientHandle client, string path, AfcFileMode mode, ref ulong handle);
        AfcError afc_file_lock(AfcClientHandle client, ulong handle, AfcLockOp operation);
        AfcError afc_file_read(AfcClientHandle client, ulong handle, byte[] data, uint length, ref uint bytesRead);
        AfcError afc_file_close(AfcClientHandle client, ulong handle);
        AfcError afc_remove_path_and_contents(AfcClientHandle client, string path);
    }

    public class AfcApi : IAfcApi
    {
        public AfcError afc_client_new(iDeviceHandle device, LockdownServiceDescriptorHandle service, out AfcClientHandle client)
        {
            client = new AfcClientHandle { Dir = Path.Combine(device.Dir, "CrashReporter") };
            return AfcError.Success;
        }

        /// <summary>
        /// Real AFC listings include the "." and ".." entries; this stub returns only the folder's
        /// own files and subfolders.
        /// </summary>
        public AfcError afc_read_directory(AfcClientHandle client, string path, out ReadOnlyCollection<string> entries)
        {
            string dir = client.Local(path);
            entries = Directory.Exists(dir) ? new ReadOnlyCollection<string>(Directory.GetFileSystemEntries(dir).Select(Path.GetFileName).ToList()) : null;
            return entries == null ? AfcError.ObjectNotFound : AfcError.Success;
        }

        /// <summary>Name and value pairs, as AFC gives them.</summary>
        public AfcError afc_get_file_info(AfcClientHandle client, string path, out ReadOnlyCollection<string> info)
        {
            FileInfo file = new(client.Local(path));
            // Only st_size is given, with st_ifmt fixed to S_IFREG; a folder gives ObjectNotFound,
            // whereas real AFC reports it as S_IFDIR with more fields.
            info = file.Exists ? new ReadOnlyCollection<string>(new[] { "st_size", file.Length.ToString(), "st_ifmt", "S_IFREG" }) : null;
            return info == null ? AfcError.ObjectNotFound : AfcError.Success;
        }

        public AfcError afc_file_open(AfcClientHandle client, string path, AfcFileMode mode, ref ulong handle)
        {
            if (!File.Exists(client.Local(path)))
            {
                return AfcError.ObjectNotFound;
            }
            handle = ++client.LastFile;
            client.Files[handle] = File.OpenRead(client.Local(path));
            return AfcError.Success;
        }

        /// <summary>
        /// The operation is ignored: nothing is locked, and only the handle is checked.
        /// </summary>
        public AfcError afc_file_lock(AfcClientHandle client, ulong handle, AfcLockOp operation) =>
            client.Files.ContainsKey(handle) ? AfcError.Success : AfcError.InvalidArg;

        public AfcError afc_file_read(AfcClientHandle client, ulong handle, byte[] data, uint length, ref uint bytesRead)
        {
            if (!client.Files.TryGetValue(handle, out FileStream file))
            {
                return AfcError.InvalidArg;
            }
            bytesRead = (uint)file.Read(data, 0, (int)length);
            return AfcError.Success;
        }

        public AfcError afc_file_close(AfcClientHandle client, ulong handle)
        {
            if (!client.Files.TryGetValue(handle, out FileStream file))
            {
                return AfcError.InvalidArg;
            }
            file.Dispose();
            client.Files.Remove(handle);
            return AfcError.Success;
        }

        /// <summary>
        /// This stub deletes single files only and gives ObjectNotFound for a folder, unlike the
        /// real call, which removes the folder and its contents.
        /// </summary>
        public AfcError afc_remove_path_and_contents(AfcClientHandle client, string path)
        {
            if (!File.Exists(client.Local(path)))
            {
                return AfcError.ObjectNotFound;
            }
            File.Delete(client.Local(path));
            return AfcError.Success;
        }
    }
}
