/*
 * Rebuilds a data set from saved config lines and writes it back in the same layout, preceded by
 * Globals.DatasetStart; Delete detaches it from its Host and from FlatConfig.
 */
using System.Collections.Generic;
using System.ComponentModel;
using WorkspaceAddin.IEC61850Addon.Data;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class DynDataSet : ModelBase, WriteAble
    {
        int ReferenceCount;

        List<string> RefDataObjects=new List<string>();

        int CnDataSetItem=1;
        Host Parent;

        [DefaultValue("")]
        public string DataSetName { get; set; }

        /// <summary>
        /// lines[0] is the property count N, the next N lines are properties, then comes the
        /// reference count, then one reference per line: ["2","a","b","1","x"] gives properties a
        /// and b, count 1 and reference x.
        /// </summary>
        public DynDataSet(Host parent, List<string> lines)
        {
            setDefaultValues(this);
            DataSetName = "Test";
            this.Parent = parent;
            CnDataSetItem = int.Parse(lines[0]);
            List<string> props = lines.GetRange(1, CnDataSetItem);
            setProperties(props, CnDataSetItem);
            // The count is kept and written back as read, not checked against the number of
            // reference lines.
            ReferenceCount = int.Parse(lines[CnDataSetItem+1]);
            for (int i = CnDataSetItem+2; i < lines.Count;i++ )
            {
                RefDataObjects.Add(lines[i]);
            }
        }

        public override void Delete()
        {
            Parent.GetDataSets().Remove(this);
            Data.Data.Instance.FlatConfig.Remove(GUID);
        }

        public List<string> getWriterLines()
        {
            List<string> writer = new List<string> { Globals.DatasetStart, CnDataSetItem.ToString() };
            writer.AddRange(getProperties(CnDataSetItem));
            writer.Add(ReferenceCount.ToString());
            writer.AddRange(RefDataObjects);
            return writer;
        }
    }
}
