/*
 * Holds one driver's settings for Worker: server blocks keyed by string, the connection count
 * written as the file's first line, and flags that choose between creating the driver and writing
 * its file.
 */
using System.Collections.Generic;

namespace WorkspaceAddin
{
    public class ZenonDriver
    {
        public Dictionary<string, ServerBlock> d_ServerBlock
        {
            get;
            set;
        }
        public string NumberOfConnections
        {
            get;
            set;
        }
        /// <summary> iec850_driver.txt </summary>
        public bool hasDriverFile
        {
            get;
            set;
        }

        public bool isNewDriver
        {
            get;
            set;
        }
    }

}
