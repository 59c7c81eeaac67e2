using System;

namespace WorkspaceAddin._850_SSD_Addon
{
    /// <summary>
    /// Vertical segment at XAlignment from YStart to Yend, kept in the order given, that belongs
    /// to a connectivity node ("Element" for the equipment's own extent). number is its index among
    /// the node's drawn lines.
    /// </summary>
    public class LineV
    {
        public int XAlignment;
        public int YStart;
        public int Yend;
        public string connectivityNode;
        public int number;

        public LineV(int pX, int pYStart, int pYEnd, string pConnectivityNode)
        {
            XAlignment = pX;
            YStart = pYStart;
            Yend = pYEnd;
            connectivityNode = pConnectivityNode;
        }

        /// <summary>
        /// The same segment, either way round, of the same node.
        /// </summary>
        public bool IsEqual(LineV pLine)
        {
            return pLine.connectivityNode == connectivityNode && pLine.XAlignment == XAlignment
                && Math.Min(pLine.YStart, pLine.Yend) == Math.Min(YStart, Yend)
                && Math.Max(pLine.YStart, pLine.Yend) == Math.Max(YStart, Yend);
        }

        /// <summary>
        /// A segment of another node on the same X that shares more than a point with this one.
        /// </summary>
        public bool HasConflict(LineV pLine)
        {
            return pLine.connectivityNode != connectivityNode && pLine.XAlignment == XAlignment
                && Math.Max(Math.Min(pLine.YStart, pLine.Yend), Math.Min(YStart, Yend))
                    < Math.Min(Math.Max(pLine.YStart, pLine.Yend), Math.Max(YStart, Yend));
        }
    }
}
