/*
 * Lists three kinds of change numbered from 1, so a default value of 0 matches no member.
 */
using System.Windows.Forms;
using WorkspaceAddin._850_SSD_Addon;
using WorkspaceAddin.IEC61850Addon.Controls;
using WorkspaceAddin.IEC61850Addon.Model;
using WorkspaceAddin.IEC61850Addon.ViewControl;
namespace WorkspaceAddin.IEC61850Addon.Data
{
    public enum ChangeType
    {
        Deleted = 1,
        Added = 2,
        Edited = 3
    }
}
