/*
 * Wraps a connectivity node element and keeps its pathName attribute.
 */
#region Using directives

using System;
using System.Xml;   



#endregion

namespace WorkspaceAddin._850_SSD_Addon
{
    public class ConnectivityNode : SSDNode
    {
        public ConnectivityNode(Bay pParent, XmlElement pElement, int pFactor)
            : base(pParent, pElement, pFactor)
        {
            // If the attribute is missing, the indexer gives null, .Value throws, and PathName
            // stays empty.
            try
            {
                pathName = pElement.Attributes["pathName"].Value;
            }

            catch (Exception)
            { }
        }

        private String pathName = string.Empty;
        public string PathName
        {
            get { return pathName; }
        }
    }
}
