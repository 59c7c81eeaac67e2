namespace WorkspaceAddin
{
    /*
     * replacement pattern: COMMAND variable -> RESPONSE variable (at most one "*" each);
     * the list of a simulation project is saved with XmlSerializer next to its zip file
     */
    public class cFilter
    {
        public string Command = "";
        public string Response = "";
        public int Delay = 0;

        /* shown in the filter list */
        public override string ToString()
        {
            return Command + " -> " + Response;
        }
    }
}
