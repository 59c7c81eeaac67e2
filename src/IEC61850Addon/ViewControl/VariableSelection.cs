/*
 * Dialog for picking report variables. The source list is filtered by functional-constraint check
 * boxes, a quality box and a wildcard search, and the add buttons fill a target list. Both lists
 * hold only names, so each add or create maps a name back to its RepVariable in vars, which the
 * constructor makes unique by name. Any filter change rebuilds the source list from vars and
 * leaves the target list alone. Create then handles each target variable and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WorkspaceAddin.IEC61850Addon.Model;

namespace WorkspaceAddin.IEC61850Addon.ViewControl
{
    public partial class VariableSelection : Form
    {
        private List<string> filterTerms;
        /// <summary>
        /// Builds a new list on each read, from the controls inside the FC group box only, so the
        /// quality and REMA boxes are not part of it; the constructors hook the filter refresh on
        /// exactly these boxes.
        /// </summary>
        public List<CheckBox> CheckBoxes
        {
            get
            {
                var list = new List<CheckBox>();
                foreach (var item in gbxFc.Controls)
                {
                    if (item is CheckBox)
                    {
                       list.Add(item as CheckBox);
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Full, name-unique variable set the dialog works from; it stays empty with the
        /// parameterless constructor and filtering never changes it.
        /// </summary>
        List<RepVariable> vars = new List<RepVariable>();
        /// <summary>
        /// With no FC box checked this returns vars itself. Otherwise it concatenates, per checked
        /// box, the variables whose FunctionalConstraint equals that box's text exactly: with ST
        /// and MX checked, it yields each ST variable and each MX variable, grouped in the order
        /// the boxes sit in the group's controls.
        /// </summary>
        private List<RepVariable> accesibleVariables
        {
            get
            {
                var filters = this.GetFilters();
                if (filters.Count == 0)
                {
                    return vars;
                }
                var tempList = new List<RepVariable>();
                foreach (var fc in filters)
                {
                    tempList.AddRange(from item in vars where item.FunctionalConstraint == fc select item);
                } 
                return tempList;
            }
        }
        
        public VariableSelection()
        {
            InitializeComponent();
            foreach (var cb in CheckBoxes)
            {
                cb.CheckedChanged += Cb_CheckedChanged;
            } 
        }

        void Cb_CheckedChanged(object sender, EventArgs e)
        {
            this.applyFiltersOnListbox();
        }

        public VariableSelection(List<RepVariable> variables)
        {
            InitializeComponent();
            // Variables sharing a VariableName collapse to one entry here, so the name-based
            // lookups below find a single match.
            vars = variables.Distinct(new CompareVars()).ToList();
            foreach (var cb in CheckBoxes)
            {
                cb.CheckedChanged += Cb_CheckedChanged;
            }            
            // The first fill shows every variable unfiltered; filtering applies only once a check
            // box or the search text changes.
            foreach (RepVariable var in vars)
            {
                lbVariable.Items.Add(var.VariableName);
            }
        }

        /// <summary>
        /// Returns the captions of the checked FC boxes, which accesibleVariables compares against
        /// each variable's FunctionalConstraint.
        /// </summary>
        private List<string> GetFilters()
        {
            List<string> list = new List<string>();
            foreach (var item in gbxFc.Controls)
            {
                if (item is CheckBox && (item as CheckBox).Checked)
                {
                    list.Add((item as CheckBox).Text);                    
                }
            }
            return list;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            List<string> targetvars = new List<string>();
            foreach (var item in lbTargeVariable.Items)
            {
                targetvars.Add(item.ToString());
            }
            foreach (string varName in targetvars)
            {
                // Each variable is created once: ConnectQualityRema creates it itself before the
                // quality link.
                var var = vars.Where(item => item.VariableName == varName).First();
                // With the REMA box unchecked the variable is created directly; with it checked, a
                // new zenonAccess for the current project connects the quality REMA instead.
                if (!cbxRema.Checked)
                    MainDialog.CreateZenonVariable(var);

              if (cbxRema.Checked)
              {
                        var access = new Data.zenonAccess(MainDialog.project);
                        access.ConnectQualityRema(var);
              }
            }

            Close();
        }

        private void bntSelectAll_Click(object sender, EventArgs e)
        {            
            foreach (var variable in lbVariable.Items)
            {
                if (!lbVariable.SelectedItems.Contains(variable))
                {
                    lbVariable.SelectedItems.Add(variable);
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void txtSearchVariable_TextChanged(object sender, EventArgs e)
        {
            this.applyFiltersOnListbox();
        }

        private void applyFiltersOnListbox()
        {
            // Clearing first also drops the current selection in the source list. The steps below
            // narrow the FC-filtered variables to names containing /q[ when the quality box is
            // checked, then keep those matching the search text by wildcard.
            lbVariable.Items.Clear();
            var variables = this.accesibleVariables;            
            if (this.cbxQuality.Checked)
            {
                variables = (from item in variables where item.VariableName.Contains("/q[") select item).ToList();
            }
            var filteredList = new List<RepVariable>();
            foreach (RepVariable var in variables)
            {
                if (Shared.WildCardFilter.Compare(this.txtSearchVariable.Text, var.VariableName))
                {
                    filteredList.Add(var);
                }
            }
            lbVariable.Items.AddRange((from item in filteredList select item.VariableName).ToArray());
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name; returns null when no variable in vars has
        /// that name.
        /// </summary>
        private RepVariable getVariableFromVarCollection(string varName)
        {
            foreach (RepVariable var in this.vars)
            {
                if (var.VariableName.Equals(varName))
                {
                    return var;
                }
            }
            return null;
        }

        private void cbxQuality_CheckedChanged(object sender, EventArgs e)
        {
            this.applyFiltersOnListbox();
        }

        /// <summary>
        /// Adds each selected source name not yet in the target list, so repeated adds never create
        /// duplicates.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            foreach (var item in lbVariable.SelectedItems)
            {
                RepVariable realValue = getVariableFromVarCollection(item.ToString());
                if (!lbTargeVariable.Items.Contains(realValue.VariableName))
                {
                    lbTargeVariable.Items.Add(realValue.VariableName);
                }
            }
        }

        /// <summary>
        /// Adds every name currently shown, so only what the active filters and search leave, not
        /// all of vars.
        /// </summary>
        private void btnAddAll_Click(object sender, EventArgs e)
        {
            foreach (var item in lbVariable.Items)
            {
                RepVariable realValue = getVariableFromVarCollection(item.ToString());
                if (!lbTargeVariable.Items.Contains(realValue.VariableName))
                {
                    lbTargeVariable.Items.Add(realValue.VariableName);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // Selected names are copied first because removing items from the list would change
            // SelectedItems while it is being enumerated.
            List<string> temp = new List<string>();
            foreach (var item in lbTargeVariable.SelectedItems)
            {
                temp.Add(item.ToString());
            }
            foreach (string i in temp)
            {
                lbTargeVariable.Items.Remove(i);
            }
        }

        private void btnRemoveAll_Click(object sender, EventArgs e)
        {
            lbTargeVariable.Items.Clear();
        }

        private void cbxRema_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtSearchVariable_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void lbVariable_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // In this multi-select list SelectedItem is the first selected entry; nothing happens
            // when none is selected.
            if (lbVariable.SelectedItem != null)
            {
                RepVariable realValue = getVariableFromVarCollection(lbVariable.SelectedItem.ToString());
                if (!lbTargeVariable.Items.Contains(realValue.VariableName))
                {
                    lbTargeVariable.Items.Add(realValue.VariableName);
                }
            }
        }

        private void lbVariable_SelectedValueChanged(object sender, EventArgs e)
        {
            
        }
    }

    /// <summary>
    /// Equality and hash both use only VariableName, so Distinct in the constructor treats
    /// same-named variables as one.
    /// </summary>
    public class CompareVars : IEqualityComparer<RepVariable>
    {
        public bool Equals(RepVariable variable1, RepVariable variable2)
        {
            return variable1.VariableName == variable2.VariableName;
        }

        public int GetHashCode(RepVariable variable)
        {
            return variable.VariableName.GetHashCode();
        }
    }
}
