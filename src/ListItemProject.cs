namespace WorkspaceAddin
{
    /*
     * item of the project list: a driver with its "driver simulation project"
     */
    public class ListItemProject
    {
        public string DisplayName { get; private set; }
        public string FilterName { get; private set; }
        public string ZipName { get; private set; }
        public string SimPrjName { get; private set; }

        public ListItemProject(string DriverName, string FilterName, string ZipName, string SimPrjName)
        {
            this.DisplayName = DriverName;
            this.FilterName = FilterName;
            this.ZipName = ZipName;
            this.SimPrjName = SimPrjName;
        }

        /* shown in the project list */
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
