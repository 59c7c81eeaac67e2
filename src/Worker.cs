/*
 * Turns the active zenon workspace's IEC850 drivers and a station configuration file into tree
 * views, then writes one IEC850 text configuration file per driver and creates drivers that are
 * new. BuildZenonTreeView lists the drivers through DataCollector and keeps the result in a static
 * dictionary. WriteDriverConfigToFile takes one name/driver pair and, depending on its flags,
 * calls createDriver, writeConnectionToFile (which writes each server block via
 * writeServerBlockValuesToFile), or only reports. Each step reports twice: once as an entry in the
 * shared Logger and once as a progress message pushed through setSubjectStateAndNotify.
 */
using System;
using System.Collections.Generic;
using zenOn;
using System.Windows.Forms;
using System.IO;
using SimpleParser;

namespace WorkspaceAddin
{
    public class Worker
    {
        /// <summary>
        /// Holds the last result of BuildZenonTreeView; it is shared by all callers, overwritten on
        /// each successful build and left unchanged when no drivers are found.
        /// </summary>
        private static Dictionary<string, ZenonDriver> d_zenonDrivers;

        public static Dictionary<string, ZenonDriver> BuildZenonTreeView(IZenWorkspace p_ZenonWorkspace, TreeView p_Treeview)
        {
            try
            {
                //1.list of iec850 drivers
                List<string> lst_iec850Drivers = DataCollector.GetZenonDrivers(p_ZenonWorkspace);
                // An empty or missing driver list is only logged, with no dialog, and the caller
                // gets null, the same value it gets after an exception.
                if (lst_iec850Drivers == null || lst_iec850Drivers.Count == 0)
                {
                    Logger.getInstance().AddEntryToLoggerDic(LoggerGroup.Message, System.DateTime.Now.ToShortTimeString() + ": no iec850 drivers in active project.");
                    return null;
                }
                //2.zenon drivers
                d_zenonDrivers = TreeViewBuilder.BuildZenonTreeView(lst_iec850Drivers, p_ZenonWorkspace.ActiveDocument.get_ModulePath(tpModulePaths.P_CONFIGURATION)/*bin folder*/, p_Treeview);

                return d_zenonDrivers;
            }
            catch (Exception ex)
            {
                // catchUnhandled shows an error dialog and writes the log file at once, so
                // failures here reach disk immediately, unlike failures logged by
                // WriteDriverConfigToFile.
                Logger.getInstance().catchUnhandled(ex, "BuildZenonTreeView");
                return null;
            }
        }

        public static void BuildDataFileTree(TreeView p_Treeview, string p_DataFilePath)
        {
            try
            {
                //1.StationConfigurationFile
                SCL myScl = new SCL();
                // The freshly created SCL is passed in and replaced by whatever GetSclObject
                // returns; a null return means the file could not be loaded.
                myScl = DataCollector.GetSclObject(myScl, p_DataFilePath);
                // On a load failure the user sees a dialog and the tree view is left untouched.
                if (myScl == null)
                {
                    MessageBox.Show("Could not load file!\nPlease check the file format.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                //2.DataFile
                TreeViewBuilder.BuildDataFileTreeViewFromScl(myScl, p_Treeview);
            }
            catch(Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "BuildDataFileTree");
            }
        }

        /// <summary>
        /// creates driver file and IEC850 driver
        /// </summary>
        public bool WriteDriverConfigToFile(KeyValuePair<string, ZenonDriver> p_Kvp, string configFilePath, IEC850_Driver_Configuration m_IEC850_Driver_Configuration)
        {
            try
            {
                // A separate Worker is made only as the target of the writeServerBlockValuesToFile
                // calls; Worker has no instance fields, so it carries no state.
                Worker myWorker = new Worker();
                // The output name depends only on the driver key; for example, key Drv1 gives
                // IEC850_Drv1.txt inside configFilePath.
                string fileName = "IEC850_" + p_Kvp.Key + ".txt";
                //new driver selected
                if (p_Kvp.Value.isNewDriver)
                {
                    // A new driver is always created; its file is written only when it has at
                    // least one server block, so a new driver without connections gets no file.
                    if (p_Kvp.Value.d_ServerBlock == null || p_Kvp.Value.d_ServerBlock.Count == 0)
                    {
                        createDriver(p_Kvp, m_IEC850_Driver_Configuration);
                    }
                    else
                    {
                        createDriver(p_Kvp, m_IEC850_Driver_Configuration);
                        writeConnectionToFile(ref p_Kvp, configFilePath, m_IEC850_Driver_Configuration, myWorker, fileName);
                    }
                }
                //existing driver selected
                else
                {
                    // For an existing driver, the file is rewritten whenever one already exists.
                    // Otherwise it is written only if there are server blocks, and with none, only
                    // a no-connections message is logged and shown.
                    if (p_Kvp.Value.hasDriverFile == true)
                    {
                        writeConnectionToFile(ref p_Kvp, configFilePath, m_IEC850_Driver_Configuration, myWorker, fileName);
                    }
                    else if (p_Kvp.Value.d_ServerBlock == null || p_Kvp.Value.d_ServerBlock.Count == 0)
                    {
                        Logger.getInstance().AddEntryToLoggerDic(LoggerGroup.Message, (System.DateTime.Now.ToShortTimeString() + " Driver: " + p_Kvp.Key + ", contains no connections, no changes made."));
                        System.Threading.Thread.Sleep(10);
                        m_IEC850_Driver_Configuration.setSubjectStateAndNotify(m_IEC850_Driver_Configuration.subject, m_IEC850_Driver_Configuration.m_Progress, (System.DateTime.Now.ToShortTimeString() + " Driver: " + p_Kvp.Key + ", contains no connections, no changes made."));
                        System.Threading.Thread.Sleep(10);
                    }
                    else
                    {
                        writeConnectionToFile(ref p_Kvp, configFilePath, m_IEC850_Driver_Configuration, myWorker, fileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are only added to the log dictionary, with no dialog or file
                // write; they reach disk at the next writeLog call, and the caller learns of them
                // through the false result.
                Logger.getInstance().AddEntryToLoggerDic(LoggerGroup.Exception, (System.DateTime.Now.ToShortTimeString() + ":" + ex.Message + " in: WriteDriverConfigToFile()"));
                return false;
            }
            // True means no exception occurred, including the case where nothing was written.
            return true;
        }

        private void writeConnectionToFile(ref KeyValuePair<string, ZenonDriver> p_Kvp, string configFilePath, IEC850_Driver_Configuration m_IEC850_Driver_Configuration, Worker myWorker, string fileName)
        {
            // The path is built with a backslash separator, and the writer replaces any existing
            // file of that name rather than appending to it.
            StreamWriter driverConfigTxtWriter = new StreamWriter(configFilePath + @"\" + fileName);
            // The first line of the file is the connection count as stored on the driver, not a
            // count of the server blocks that follow.
            driverConfigTxtWriter.WriteLine(p_Kvp.Value.NumberOfConnections);

            foreach (KeyValuePair<string, ServerBlock> p_KvpServerBlock in p_Kvp.Value.d_ServerBlock)
            {
                // Blocks are written in the dictionary's enumeration order, each as its own marked
                // section.
                myWorker.writeServerBlockValuesToFile(p_KvpServerBlock.Value, driverConfigTxtWriter);
                // Only connections flagged as new are reported, both to the log and to the
                // progress view; existing ones are written silently.
                if (p_KvpServerBlock.Value.IsNewConnection)
                {
                    Logger.getInstance().AddEntryToLoggerDic(LoggerGroup.Message, System.DateTime.Now.ToShortTimeString() + " Driver: " + p_Kvp.Key + ", connection added : " + p_KvpServerBlock.Value.ServerName);
                }
                System.Threading.Thread.Sleep(10);
                if (p_KvpServerBlock.Value.IsNewConnection)
                {
                    m_IEC850_Driver_Configuration.setSubjectStateAndNotify(m_IEC850_Driver_Configuration.subject, m_IEC850_Driver_Configuration.m_Progress, (System.DateTime.Now.ToShortTimeString() + " Driver: " + p_Kvp.Key + ", connection added : " + p_KvpServerBlock.Value.ServerName));
                }
                System.Threading.Thread.Sleep(10);
            }

            // Closing flushes the buffered lines to the file.
            driverConfigTxtWriter.Close();
        }

        private void createDriver(KeyValuePair<string, ZenonDriver> p_Kvp, IEC850_Driver_Configuration m_IEC850_Driver_Configuration)
        {
            IDrivers zenonDrivers = m_IEC850_Driver_Configuration.zenonWorkspace.ActiveDocument.Drivers();
            // The driver is named after the dictionary key and given the IEC850 type; the new name
            // is then reported to the log and to the progress view.
            zenonDrivers.CreateDriverEx(p_Kvp.Key, "IEC850", false);
            Logger.getInstance().AddEntryToLoggerDic(LoggerGroup.Message, (System.DateTime.Now.ToShortTimeString() + " Driver: " + p_Kvp.Key + " created!"));
            System.Threading.Thread.Sleep(10);
            m_IEC850_Driver_Configuration.setSubjectStateAndNotify(m_IEC850_Driver_Configuration.subject, m_IEC850_Driver_Configuration.m_Progress, (System.DateTime.Now.ToShortTimeString() + " Driver: " + p_Kvp.Key + " created"));
            System.Threading.Thread.Sleep(10);
        }
        private void writeServerBlockValuesToFile(ServerBlock m_ServerBlock, StreamWriter p_DriverConfigTxtWriter)
        {

            // Each server section starts with this marker, followed by the field count and then 42
            // values in fixed order, numbered 0 to 41 in the trailing comments.
            p_DriverConfigTxtWriter.WriteLine("*** SERVER ***");

            #region this fields will be passed to configuration driver file

            // NumberOfFields is written as stored; nothing here compares it with the 42 values
            // that follow.
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.NumberOfFields);                //add fields to accomodate size
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.NetAdress);                     //0
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.ServerName);                    //1
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.PrimIpAdress);                  //2
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.PrimIpPort);                    //3
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.PollingRate);                   //4
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAE);                     //5
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAE);                      //6
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP1);                    //7
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP1);                     //8
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP2);                    //9
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP2);                     //10
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP3);                    //11
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP3);                     //12
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP4);                    //13
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP4);                     //14
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP5);                    //15
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP5);                     //16
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP6);                    //17
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP6);                     //18
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP7);                    //19
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP7);                     //20
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP8);                    //21
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP8);                     //22
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP9);                    //23
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP9);                     //24
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CallingAP10);                   //25
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.CalledAP10);                    //26
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.MaxUrcb);                       //27
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.StarTag);                       //28
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.UsePreConfigTrOptions);         //29
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.UseRcbIdOrName);                //30
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.UseAuthentication);             //31
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.AuthenticationName);            //32
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.RedIpAdress);                   //33
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.RedIpPort);                     //34
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.TrDataChange);                  //35
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.TrQualityChange);               //36
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.TrDataUpdate);                  //37
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.TrIntegrity);                   //38
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.TrGenInterrogation);            //39
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.GetNameListOnDo);               //40
            // This is the last value of a section; the next section's marker, or the end of the
            // file, follows directly.
            p_DriverConfigTxtWriter.WriteLine(m_ServerBlock.IntegrityPeriod);               //41

            #endregion this fields will be passed to configuration driver file
        }
    }
}
