/*
 * Plain holder for one variable taken from a report's data set: name, data type, driver, net
 * address, DA name and functional constraint, with its object type set to variable.
 */
using zenOn;

namespace WorkspaceAddin.IEC61850Addon.Model
{
    public class RepVariable
    {
        public RepVariable()
        {
            DataObjectType = tpKanaltypes.tp_VARIABLE;
        }
        public string DaName { get; set; }
        public tpKanaltypes  DataObjectType { get; set; }
        public string FunctionalConstraint { get; set; }
        public string Driver { get; set; }
        public string DataType { get; set; }
        public string NetAddress { get; set; }
        public string VariableName{ get; set;}
    }
}
