/*
 * Holds the iedName, ldInst, lnClass and lnInst of one XML element; the constructor fills each
 * public property from the attribute of the same name.
 */
using System.ComponentModel;
using System.Xml;
using WorkspaceAddin.IEC61850Addon.Data;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class ClientLNx
    {
        [System.ComponentModel.DefaultValue("Server1")]
        public string iedName { get; set; }

        [DefaultValue("")]
        public string ldInst { get; set; }

        [DefaultValue("")]
        public string lnClass { get; set; }

        [DefaultValue("")]
        public string lnInst { get; set; }


        public ClientLNx(XmlElement element)
        {
            // Names must match exactly; an absent attribute gives an empty string, and true or
            // false come back as True or False.
            foreach (var property in GetType().GetProperties())
            {
                property.SetValue(this, DataTypes.HasGetAttribute(property.Name, element), null);
            }
        }
    }
}
