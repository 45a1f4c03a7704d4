/*
 * Saves and loads user preference flags as XML through XmlSerializer. ValidatePreferencesFile only
 * reports whether a file can be deserialized and never throws, while LoadFromFile lets any failure
 * propagate, so the check can come first.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace iDeviceLogAnalyzer.Classes
{
    /// <summary>
    /// Deserialization fails for a file whose root element name or namespace differs from these.
    /// </summary>
    [XmlRoot(ElementName="UserPreferences",Namespace="https://preferences.example",IsNullable=false)]
    public class UserPreferences
    {
        #region Class Level Variables

        /// <summary>
        /// A field whose element is missing from the file keeps this initializer value after
        /// loading.
        /// </summary>
        public bool PreventTunesLaunch = true;
        public bool AcceptDisclaimer = false;
        #endregion


        #region Public Functions
        public static bool ValidatePreferencesFile(string filename)
        {
            bool alreadyExisting = false;
            
            // A missing file returns false without creating a serializer.
            if (File.Exists(filename))
            {
                XmlSerializer x = new XmlSerializer(typeof(UserPreferences));

                try
                {
                    using (FileStream s = new FileStream(filename, FileMode.Open))
                    {
                        UserPreferences d = x.Deserialize(s) as UserPreferences;
                        // A null result throws here; the empty catch turns that, and any read or
                        // parse failure, into false.
                        if (d.GetType() == typeof(UserPreferences))
                        {
                            alreadyExisting = true;
                        }
                    }
                }
                catch (Exception) { }
            }

            return alreadyExisting;
        }

        public static UserPreferences LoadFromFile(string filename)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserPreferences));
            UserPreferences returnValue;
            using (FileStream fileStream = new FileStream(filename, FileMode.Open))
            {
                returnValue = (xmlSerializer.Deserialize(fileStream) as UserPreferences);
            }
            return returnValue;
        }

        /// <summary>
        /// StreamWriter creates the file or overwrites an existing one.
        /// </summary>
        public static void SaveToFile(string filename, UserPreferences obj)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(UserPreferences));
            using (TextWriter textWriter = new StreamWriter(filename))
            {
                xmlSerializer.Serialize(textWriter, obj);
            }
        }
        #endregion
    }
}
