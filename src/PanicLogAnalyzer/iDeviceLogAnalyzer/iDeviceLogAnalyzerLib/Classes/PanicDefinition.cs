/*
 * Plain data holder pairing an integer id and a machine id string with two byte arrays, Needle and
 * Definition; each property only reads or writes its backing field.
 */
namespace iDeviceLogAnalyzer.Classes
{
    public class PanicDefinition
    {
        private int id;
        private string machine_id;
        /// <summary>
        /// Both arrays are stored by reference and may be null; nothing here checks length or
        /// content.
        /// </summary>
        private byte[] needle;
        private byte[] definition;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        public string MachineId
        {
            get { return machine_id; }
            set { machine_id = value; }
        }
        public byte[] Needle
        {
            get { return needle; }
            set { needle = value; }
        }
        public byte[] Definition
        {
            get { return definition; }
            set { definition = value; }
        }

    }
}
