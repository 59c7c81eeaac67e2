using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using zenOn;
using SimpleParser;
using System;

namespace WorkspaceAddin
{
    internal class DataCollector
    {
        #region Members
        
        public static bool BrowseFileClicked = false;

        #endregion


        public DataCollector() { }
        /// <summary>
        /// The Main function to get SCL object with all the data we need.
        /// </summary>
        /// <param name="p_SCL">Parameter - which we're looking to create</param>
        /// <param name="p_FilePath">The File path to load</param>
        public static SCL GetSclObject(SCL p_SCL, string p_FilePath)
        {
            DataCollector dataCollector = new DataCollector();
            // The incoming p_SCL is replaced by the loaded object, or by null if loading fails.
            p_SCL = dataCollector.FileLoad(ref p_SCL, ref p_FilePath);
            return p_SCL;
        }

        /// <summary>
        /// return list of txt file names of the zenon IEC850 drivers.
        /// The list is driverName_identification.txt
        /// For example: "IEC850_1.txt"
        /// </summary>
        /// <param name="p_ZenWork"></param>
        public static List<string> GetZenonDrivers(IZenWorkspace p_ZenWork)
        {
            try
            {
                // Stays null until a matching driver is found, so callers get null, not an empty
                // list, when no IEC850 driver exists.
                List<string> zenonDriversLst = null;
                zenOn.IDrivers zenonDrivers = p_ZenWork.ActiveDocument.Drivers();
                if (zenonDrivers.Count == 0)
                {
                    return null;
                }
                for (int i = 0; i < zenonDrivers.Count; i++)
                {
                    // Only drivers named exactly "IEC850" count; the match is case-sensitive.
                    if (zenonDrivers.Item(i).Name == "IEC850")
                    {
                        if (zenonDriversLst == null)
                        {
                            zenonDriversLst = new List<string>();
                        }
                        // Driver name plus identification gives one file per driver, e.g.
                        // identification 1 gives "IEC850_1.txt".
                        zenonDriversLst.Add(zenonDrivers.Item(i).Name + "_" + zenonDrivers.Item(i).Identification + ".txt");
                    }
                }
                return zenonDriversLst;
            }
            catch (System.Exception e)
            {
                Logger.getInstance().catchUnhandled(e, "GetZenonDrivers");
            }
            return null;
        }

        /// <summary>
        /// loads the SCL object from the given file
        /// </summary>
        private SCL FileLoad(ref SCL p_SCL, ref string p_FilePath)
        {
            try
            {
                // A failed parse is already logged inside XMLDeserialize and returns false, so
                // this falls through to return null.
                if (XMLDeserialize(p_FilePath, ref p_SCL))
                {
                    return p_SCL;
                }
            }
            catch (System.Exception e)
            {
                Logger.getInstance().AddEntryToLoggerDic(LoggerGroup.Exception, DateTime.Now.ToShortTimeString() + ":"
                + e.Message + " in: FileLoad()");
            }
            return null;
        }

        private bool XMLDeserialize(string FileName, ref SCL p_SCL)
        {
            try
            {
                StreamReader reader = new StreamReader(FileName);
                XmlSerializer serializer = new XmlSerializer(typeof(SCL));
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are refused and no resolver is set, so a file that declares a DTD fails to
                // load instead of pulling in outside entities or files.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                // The XML reader closes the file when it is disposed, also when Deserialize throws.
                settings.CloseInput = true;
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    // The result is written to p_SCL only when parsing succeeds; on failure the
                    // passed-in object is left as it was.
                    p_SCL = (SCL)serializer.Deserialize(xmlReader);
                }
                reader.Close();
                return true;
            }
            catch (Exception e)
            {
                Logger.getInstance().AddEntryToLoggerDic(LoggerGroup.Exception, DateTime.Now.ToShortTimeString() + ":"
                + e.Message + " in: XMLDeserialize()");
            }
            return false;
        }
    }
}
