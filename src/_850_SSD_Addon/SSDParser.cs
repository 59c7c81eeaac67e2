/*
 * Loads an SSD file into a Substation tree. The constructor only stores the path; LoadSSDFile
 * loads the XML with no resolver for external resources and hands it to FindNodes, which builds
 * the Substation from the first element carrying the Substation tag.
 */
using System;
using System.Xml;
using System.Diagnostics;

namespace WorkspaceAddin._850_SSD_Addon
{
    public class ParsingException : Exception
    {
        public ParsingException() : base()
        {
        }
    }

    public class SSDParser
    {
        XmlDocument xDoc;
        string fileName = "";
        public SSDParser( string pFileName)
        {
            this.fileName = pFileName;
        }

        public Substation LoadSSDFile(int pFactor)
        {
            try
            {
                xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(this.fileName);
                return FindNodes(xDoc, pFactor);
               
            }
            catch (ParsingException)
            {
                // Failures while building the tree surface as ParsingException, while file or XML
                // load errors are printed to debug output and give null.
                throw new ParsingException();
            }
            catch (Exception ex)
            {
                Debug.Print(ex.Message);
                return null;
            }

        }


        private Substation FindNodes(XmlDocument pXdoc, int pFactor)
        {
            try
            {
                return new Substation(pXdoc.GetElementsByTagName(NodeType.Substation.ToDescription())[0] as XmlElement, pFactor);
            }
            catch (Exception)
            {
                throw new ParsingException();
            }
        }
    } 
}
