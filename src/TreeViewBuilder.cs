using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SimpleParser;

namespace WorkspaceAddin
{
    /// <summary>
    /// Fills the wizard's two trees: the project's IEC850 drivers with the server blocks of their
    /// driver files, and the servers of an SCL file.
    /// </summary>
    internal class TreeViewBuilder
    {
        /// <summary>
        /// One driver node per driver file name "IEC850_identification.txt", keyed by the
        /// identification, and one connection node per server block of the existing file, read in
        /// the format Worker writes. Everything read from the project is gray, so the handlers keep
        /// it read-only.
        /// </summary>
        public static Dictionary<string, ZenonDriver> BuildZenonTreeView(List<string> p_DriverFiles, string p_Folder, TreeView p_Treeview)
        {
            Dictionary<string, ZenonDriver> d_zenonDrivers = new Dictionary<string, ZenonDriver>();
            PropertyInfo[] fields = typeof(ServerBlock).GetProperties();
            foreach (string driverFile in p_DriverFiles)
            {
                string driverKey = Path.GetFileNameWithoutExtension(driverFile).Substring("IEC850_".Length);
                ZenonDriver m_zenonDriver = new ZenonDriver();
                m_zenonDriver.d_ServerBlock = new Dictionary<string, ServerBlock>();
                TreeNode driverNode = p_Treeview.Nodes.Add(driverKey, driverKey);
                driverNode.Tag = "zenonDriver";
                driverNode.ForeColor = Color.Gray;
                string filePath = Path.Combine(p_Folder, driverFile);
                m_zenonDriver.hasDriverFile = File.Exists(filePath);
                string[] lines = m_zenonDriver.hasDriverFile ? File.ReadAllLines(filePath) : new string[0];
                for (int i = 0; i < lines.Length; i++)
                {
                    if (lines[i] != "*** SERVER ***")
                    {
                        continue;
                    }
                    // The marker is followed by the field count and the values in the order of
                    // ServerBlock's declaration; values past the 42 known ones are skipped.
                    ServerBlock m_serverBlock = new ServerBlock();
                    int numberOfFields = Math.Min(int.Parse(lines[i + 1]), int.Parse(m_serverBlock.NumberOfFields));
                    for (int field = 0; field < numberOfFields; field++)
                    {
                        fields[field].SetValue(m_serverBlock, lines[i + 2 + field], null);
                    }
                    m_serverBlock.ServerGuid = Guid.NewGuid().ToString();
                    string connection = m_serverBlock.PrimIpAdress + "_" + m_serverBlock.ServerName;
                    m_zenonDriver.d_ServerBlock.Add(m_serverBlock.ServerGuid + ";" + connection, m_serverBlock);
                    TreeNode connectionNode = driverNode.Nodes.Add(m_serverBlock.ServerGuid + ";" + connection, m_serverBlock.NetAdress + "_" + connection);
                    connectionNode.Tag = "zenonConnection";
                    connectionNode.ForeColor = Color.Gray;
                }
                m_zenonDriver.NumberOfConnections = m_zenonDriver.d_ServerBlock.Count.ToString();
                d_zenonDrivers.Add(driverKey, m_zenonDriver);
            }
            p_Treeview.ExpandAll();
            return d_zenonDrivers;
        }

        /// <summary>
        /// One node per IED of the file, named "IP_iedName" after the IP address of its access point,
        /// or "[No IP]_iedName" where the file gives it none.
        /// </summary>
        public static void BuildDataFileTreeViewFromScl(SCL p_Scl, TreeView p_Treeview)
        {
            var ipAdresses = from subNetwork in p_Scl.Communication?.SubNetwork ?? new tSubNetwork[0]
                             from connectedAP in subNetwork.ConnectedAP ?? new tConnectedAP[0]
                             from p in connectedAP.Address?.P ?? new tP[0]
                             where p.type == "IP"
                             select new { connectedAP.iedName, p.Value };
            foreach (tIED ied in p_Scl.IED ?? new tIED[0])
            {
                string ip = ipAdresses.Where(item => item.iedName == ied.name).Select(item => item.Value).FirstOrDefault() ?? "[No IP]";
                TreeNode serverNode = p_Treeview.Nodes.Add(ip + "_" + ied.name, ip + "_" + ied.name);
                serverNode.Tag = "zenonConnection";
            }
        }
    }
}
