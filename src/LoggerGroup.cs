namespace WorkspaceAddin
{
    /// <summary>
    /// The groups under which the Logger collects its entries; the log file lists them in this order.
    /// </summary>
    public enum LoggerGroup
    {
        Message,
        Exception
    }
}
