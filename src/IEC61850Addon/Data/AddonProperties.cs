/*
 * Keeps two user-scoped settings, a folder path and a file path, and both start as the public
 * documents folder. LoadXmlFile in Data reads SelectedFile as the SCD file to open.
 */
namespace WorkspaceAddin.IEC61850Addon.Data
{
   using System.Configuration;


   internal class AddonProperties : ApplicationSettingsBase
   {

      [UserScopedSetting]
      [DefaultSettingValue("C:\\Users\\Public\\Documents" )]
      public string SelectedFolder
      {
         get { return (string)this["SelectedFolder"]; }
         set { this["SelectedFolder"] = value; }
      }

		[UserScopedSetting]
      [DefaultSettingValue("C:\\Users\\Public\\Documents" )]
      public string SelectedFile
      {
         get { return (string)this["SelectedFile"]; }
            
         set { this["SelectedFile"] = value; }
      }
      
   }
}
