/*
 * Reads one access point from an XML element. Attribute values overwrite the defaults, then the
 * typed children of its Address element set the IP address and the two OSI values.
 * calledApQualifiers turns OSI_AP_Title into a list of arc strings and accepts either a dotted
 * form or a comma form whose first number packs two arcs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using WorkspaceAddin.IEC61850Addon.Data;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class ConnectedAP
    {
        [DefaultValue("192.168.0.55")]
        public string PrimIpAdress { get; set; }

        [DefaultValue("iedName")]
        public string iedName { get; set; }

        [DefaultValue("apname")]
        public string apName { get; set; }

        [DefaultValue("12")]
        public string OSI_AE_Qualifier { get; set; }

        [DefaultValue("1.1.999.1.1")]
        public string OSI_AP_Title { get; set; }

        /// <summary>
        /// Dotted titles are split as they stand. Comma titles unpack the first number as first arc
        /// n/40 and second arc n%40, so "41,999,1,1" gives 1, 1, 999, 1, 1.
        /// </summary>
        public List<string> calledApQualifiers
        {
            get
            {                
                if (OSI_AP_Title.Contains("."))
                    return OSI_AP_Title.Split('.').ToList();
                else
                {
                    try
                    {
                        List<string> qualifiers = new List<string>();
                        // Fewer than four comma parts, or a non-numeric first part, throws and
                        // lands in the catch; parts past the fourth are ignored.
                        var splittedInts = OSI_AP_Title.Split(',');
                        qualifiers.Add((Convert.ToInt32(splittedInts[0]) / 40).ToString());
                        qualifiers.Add((Convert.ToInt32(splittedInts[0]) % 40).ToString());
                        qualifiers.Add(splittedInts[1]);
                        qualifiers.Add(splittedInts[2]);
                        qualifiers.Add(splittedInts[3]);
                        return qualifiers;
                    }
                    catch (Exception)
                    {
                        // The fallback is the declared default title split on dots.
                        return "1.1.999.1.1".Split('.').ToList();
                    }
                
                }
            }
        }

        public ConnectedAP(System.Xml.XmlElement element)
        {
            // The DefaultValue of each property is its value when neither source gives one.
            new ModelBase().setDefaultValues(this);
            // Only attributes whose names equal a property name exactly are copied, as strings.
            foreach (var property in GetType().GetProperties())
            {
                if(element.HasAttribute(property.Name))
                {
                    property.SetValue(this, element.GetAttribute(property.Name), null);
                }
            }

            try
            {
                // Only the first Address descendant is read. Without one, the read fails here or
                // on the next line, and the catch reports it while keeping the values set so far.
                var elementAddress = element.GetElementsByTagName(Globals.Address)[0] as System.Xml.XmlElement;
                var children = elementAddress.ChildNodes;
                // Comment and text nodes are skipped.
                foreach (System.Xml.XmlElement addresP in children.OfType<System.Xml.XmlElement>())
                {
                    // Children without a type attribute, or with an unlisted type, are ignored; a
                    // later child of the same type overwrites an earlier one.
                    if (addresP.HasAttribute("type"))
                    {
                        if (addresP.GetAttribute("type") == "IP")
                        {
                            PrimIpAdress = addresP.InnerText;
                        }
                        else if (addresP.GetAttribute("type") == Globals.OSI_AE_Qualifier)
                        {
                            OSI_AE_Qualifier = addresP.InnerText;

                        }
                        else if (addresP.GetAttribute("type") == Globals.OSI_AP_Title)
                        {
                            OSI_AP_Title = addresP.InnerText;
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageObserver.Instance.NewMessage("Error in ConnectedAP Element " + apName + " No Address found");                
            }

        }
    }

}
