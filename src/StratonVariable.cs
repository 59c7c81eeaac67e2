namespace WorkspaceAddin
{
    /*
     * global variable of a straton project (parsed from appli.k5p)
     */
    public class StratonVariable
    {
        public string Name;
        public int ArraySize;
        public string DataType;
    }
}
