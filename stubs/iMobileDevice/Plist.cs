// Stand-in for imobiledevice-net's plist API: in-memory nodes (dict, array, string, uint).
using System.Collections.Generic;

namespace iMobileDevice.Plist
{
    /// <summary>
    /// Boolean, Real, Date, Data, Key and Uid are missing here, though they exist in the library's
    /// PlistType. So plist_get_node_type reports None for anything that isn't a dict, array, string
    /// or ulong.
    /// </summary>
    public enum PlistType
    {
        Uint = 1,
        String = 3,
        Array = 4,
        Dict = 5,
        None = 10,
    }

    /// <summary>A node: Value is a Dictionary&lt;string, PlistHandle&gt;, a List&lt;PlistHandle&gt;, a string or a ulong.</summary>
    public class PlistHandle : StandInHandle
    {
        internal object Value;
    }

    public interface IPlistApi
    {
        PlistType plist_get_node_type(PlistHandle node);
        PlistHandle plist_dict_get_item(PlistHandle node, string key);
        void plist_get_string_val(PlistHandle node, out string value);
        void plist_get_uint_val(PlistHandle node, ref ulong value);
        PlistHandle plist_new_array();
        PlistHandle plist_new_string(string value);
        void plist_array_append_item(PlistHandle array, PlistHandle item);
    }

    public class PlistApi : IPlistApi
    {
        public PlistType plist_get_node_type(PlistHandle node) => node?.Value switch
        {
            Dictionary<string, PlistHandle> => PlistType.Dict,
            List<PlistHandle> => PlistType.Array,
            string => PlistType.String,
            ulong => PlistType.Uint,
            _ => PlistType.None,
        };

        public PlistHandle plist_dict_get_item(PlistHandle node, string key) =>
            node?.Value is Dictionary<string, PlistHandle> dict && dict.TryGetValue(key, out PlistHandle item) ? item : null;

        public void plist_get_string_val(PlistHandle node, out string value) => value = node?.Value as string;

        public void plist_get_uint_val(PlistHandle node, ref ulong value)
        {
            if (node?.Value is ulong number)
            {
                value = number;
            }
        }

        public PlistHandle plist_new_array() => new() { Value = new List<PlistHandle>() };

        public PlistHandle plist_new_string(string value) => new() { Value = value };

        public void plist_array_append_item(PlistHandle array, PlistHandle item) => ((List<PlistHandle>)array.Value).Add(item);

        internal static PlistHandle NewDict(Dictionary<string, PlistHandle> items) => new() { Value = items };
    }
}
