/*
 * Appends the exception's message to the debug log file, then returns a short user message chosen
 * by the exception's type.
 */
using System;
using System.Windows.Forms;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class ExceptionColl
    {
        public static string ExceptionHandler(Exception ex)
        {
            String str;
            try
            {
                DebugLog.getinstance().CreateLogEntry(ex.Message);
                str = ex.GetType().ToString();
                // Matches the exact full type name, so derived types get the default text. For
                // example, ArgumentOutOfRangeException derives from ArgumentException but gets the
                // SCL-component message.
                switch (str)
                {
                    case "System.ArgumentNullException":
                        str = "The inputUri value is null!\n";
                        break;

                    case "System.ArgumentException":
                        str = "The string was not recognized as a valid Uri!\n";
                        break;

                    case "System.Security.SecurityException":
                        str = "No sufficient permissions to access the location of the XML data!\n";
                        break;

                    case "System.IO.FileNotFoundException":
                        str = "The file identified by the URI does not exist!\n";
                        break;

                    case "System.Xml.XmlException":
                        str = "An error occurred while parsing the XML!\n";
                        break;

                    case "System.NullReferenceException":
                        str = "Null reference occured!\n";
                        break;

                    default:
                        str = "SCL file does not contain expected component\n";
                        break;
                }  // switch
            }
            catch (Exception e)
            {
                // If logging or the lookup throws, the full text of that new exception is returned
                // instead, so the result is never null.
                Logger.getInstance().catchUnhandled(e, "ExceptionHandler");
                str = e.ToString();
            }
            return str;
        }
    }
}
