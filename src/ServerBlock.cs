namespace WorkspaceAddin
{
    /// <summary>
    /// One server connection of an IEC850 driver file. The 42 values are declared in the order
    /// Worker writes them (0 to 41) and TreeViewBuilder reads them back by that position. A new block
    /// starts with a server connection's defaults.
    /// </summary>
    public class ServerBlock
    {
        public string NetAdress { get; set; } = "1";
        public string ServerName { get; set; } = "Default server";
        public string PrimIpAdress { get; set; } = "192.168.0.55";
        public string PrimIpPort { get; set; } = "102";
        public string PollingRate { get; set; } = "1000";
        public string CallingAE { get; set; } = "12";
        public string CalledAE { get; set; } = "12";
        public string CallingAP1 { get; set; } = "1";
        public string CalledAP1 { get; set; } = "1";
        public string CallingAP2 { get; set; } = "1";
        public string CalledAP2 { get; set; } = "1";
        public string CallingAP3 { get; set; } = "1";
        public string CalledAP3 { get; set; } = "999";
        public string CallingAP4 { get; set; } = "999";
        public string CalledAP4 { get; set; } = "1";
        public string CallingAP5 { get; set; } = "-1";
        public string CalledAP5 { get; set; } = "1";
        public string Var2 { get; set; } = "-12851";
        public string Var3 { get; set; } = "-1";
        public string Var4 { get; set; } = "-12851";
        public string Var5 { get; set; } = "-12851";
        public string Var6 { get; set; } = "-12851";
        public string Var7 { get; set; } = "-12851";
        public string Var8 { get; set; } = "-12851";
        public string Var9 { get; set; } = "-12851";
        public string Var10 { get; set; } = "-12851";
        public string Var11 { get; set; } = "-12851";
        public string MaxUrcb { get; set; } = "10";
        public string StarTag { get; set; } = "*";
        public string Var12 { get; set; } = "0";
        public string Var13 { get; set; } = "0";
        public string Var14 { get; set; } = "0";
        public string Var15 { get; set; } = "";
        public string Var16 { get; set; } = "";
        public string Var17 { get; set; } = "0";
        public string Var18 { get; set; } = "1";
        public string Var19 { get; set; } = "1";
        public string Var20 { get; set; } = "1";
        public string Var21 { get; set; } = "1";
        public string Var22 { get; set; } = "1";
        public string Var23 { get; set; } = "0";
        public string Var24 { get; set; } = "7000";

        /// <summary> Number of value lines in a block. </summary>
        public string NumberOfFields { get; set; } = "42";
        /// <summary> Dragged in from a data file in this session, not read from the driver file. </summary>
        public bool IsNewConnection { get; set; }
        /// <summary> The guid part of the block's key "guid;IP_server". </summary>
        public string ServerGuid { get; set; }
    }
}
