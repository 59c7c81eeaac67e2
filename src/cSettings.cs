namespace WorkspaceAddin
{
    /*
     * settings of the driver simulation wizard (saved with XmlSerializer in DrvSimWizSettings.xml)
     */
    public class cSettings
    {
        // execute the wizard when the zenon project is compiled
        public bool bExecute = false;
    }
}
