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
        public string CallingAP6 { get; set; } = "-12851";
        public string CalledAP6 { get; set; } = "-1";
        public string CallingAP7 { get; set; } = "-12851";
        public string CalledAP7 { get; set; } = "-12851";
        public string CallingAP8 { get; set; } = "-12851";
        public string CalledAP8 { get; set; } = "-12851";
        public string CallingAP9 { get; set; } = "-12851";
        public string CalledAP9 { get; set; } = "-12851";
        public string CallingAP10 { get; set; } = "-12851";
        public string CalledAP10 { get; set; } = "-12851";
        public string MaxUrcb { get; set; } = "10";
        public string StarTag { get; set; } = "*";
        public string UsePreConfigTrOptions { get; set; } = "0";
        public string UseRcbIdOrName { get; set; } = "0";
        public string UseAuthentication { get; set; } = "0";
        public string AuthenticationName { get; set; } = "";
        public string RedIpAdress { get; set; } = "";
        public string RedIpPort { get; set; } = "0";
        public string TrDataChange { get; set; } = "1";
        public string TrQualityChange { get; set; } = "1";
        public string TrDataUpdate { get; set; } = "1";
        public string TrIntegrity { get; set; } = "1";
        public string TrGenInterrogation { get; set; } = "1";
        public string GetNameListOnDo { get; set; } = "0";
        public string IntegrityPeriod { get; set; } = "7000";

        /// <summary> Number of value lines in a block. </summary>
        public string NumberOfFields { get; set; } = "42";
        /// <summary> Dragged in from a data file in this session, not read from the driver file. </summary>
        public bool IsNewConnection { get; set; }
        /// <summary> The guid part of the block's key "guid;IP_server". </summary>
        public string ServerGuid { get; set; }
    }
}
