using System;

namespace WorkspaceAddin._850_SSD_Addon
{
    /// <summary>
    /// Horizontal segment at YAlignment from XStart to XEnd, kept in the order given, that belongs
    /// to a connectivity node ("Element" for the equipment's own extent). number is its index among
    /// the node's drawn lines.
    /// </summary>
    public class LineH
    {
        public int YAlignment;
        public int XStart;
        public int XEnd;
        public string connectivityNode;
        public int number;

        public LineH(int pY, int pXStart, int pXEnd, string pConnectivityNode)
        {
            YAlignment = pY;
            XStart = pXStart;
            XEnd = pXEnd;
            connectivityNode = pConnectivityNode;
        }

        /// <summary>
        /// The same segment, either way round, of the same node.
        /// </summary>
        public bool IsEqual(LineH pLine)
        {
            return pLine.connectivityNode == connectivityNode && pLine.YAlignment == YAlignment
                && Math.Min(pLine.XStart, pLine.XEnd) == Math.Min(XStart, XEnd)
                && Math.Max(pLine.XStart, pLine.XEnd) == Math.Max(XStart, XEnd);
        }

        /// <summary>
        /// A segment of another node on the same Y that shares more than a point with this one.
        /// </summary>
        public bool HasConflict(LineH pLine)
        {
            return pLine.connectivityNode != connectivityNode && pLine.YAlignment == YAlignment
                && Math.Max(Math.Min(pLine.XStart, pLine.XEnd), Math.Min(XStart, XEnd))
                    < Math.Min(Math.Max(pLine.XStart, pLine.XEnd), Math.Max(XStart, XEnd));
        }
    }
}
