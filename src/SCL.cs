using System.Xml.Serialization;

namespace SimpleParser
{
    /// <summary>
    /// Serializer classes for an SCL file (IEC 61850-6), holding only what TreeViewBuilder reads:
    /// the IEDs' names and the IP addresses of their access points on the subnetworks.
    /// </summary>
    [XmlRoot(Namespace = SCL.Ns)]
    [XmlType(Namespace = SCL.Ns)]
    public class SCL
    {
        public const string Ns = "http://www.iec.ch/61850/2003/SCL";

        public tCommunication Communication;
        [XmlElement("IED")]
        public tIED[] IED;
    }

    [XmlType(Namespace = SCL.Ns)]
    public class tIED
    {
        [XmlAttribute]
        public string name;
    }

    [XmlType(Namespace = SCL.Ns)]
    public class tCommunication
    {
        [XmlElement("SubNetwork")]
        public tSubNetwork[] SubNetwork;
    }

    [XmlType(Namespace = SCL.Ns)]
    public class tSubNetwork
    {
        [XmlElement("ConnectedAP")]
        public tConnectedAP[] ConnectedAP;
    }

    [XmlType(Namespace = SCL.Ns)]
    public class tConnectedAP
    {
        [XmlAttribute]
        public string iedName;
        public tAddress Address;
    }

    [XmlType(Namespace = SCL.Ns)]
    public class tAddress
    {
        [XmlElement("P")]
        public tP[] P;
    }

    [XmlType(Namespace = SCL.Ns)]
    public class tP
    {
        [XmlAttribute]
        public string type;
        [XmlText]
        public string Value;
    }
}
