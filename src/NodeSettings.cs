/*
 * A modal dialog that edits one node of a connection, host and report tree: a Connection, a Host
 * or a NewReport, chosen by the runtime type of the item handed to the constructor. On Load it
 * fills the fields for the edited item and for its ancestors. It then disables the sections that
 * belong to the ancestors, so only the edited item's section can be changed. Each text box checks
 * itself when it loses focus and reports problems through an ErrorProvider. The OK button reruns
 * the checks for the edited type, copies the form back into the item only if they pass, and sets
 * DialogResult to OK. Most handlers catch exceptions and pass them to the Logger singleton.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WorkspaceAddin.IEC61850Addon.Model;
using System.Net;

namespace WorkspaceAddin
{
    public partial class NodeSettings : Form
    {
        /// <summary>
        /// The item being edited; its runtime type (Connection, Host or NewReport) selects which
        /// fields are filled, validated and written back. For any other type Load fills nothing and
        /// ValidateControls returns false, so OK has no effect.
        /// </summary>
        private ModelBase EditItem = null;
        /// <summary>
        /// Only stores the item and hooks Load; the controls are filled later by NodeSettings_Load,
        /// not here.
        /// </summary>
        public NodeSettings(ModelBase item)
        {
            try 
            {
                InitializeComponent();

                EditItem = item;

                this.Load += new EventHandler(NodeSettings_Load);
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "NodeSettings");
            }


        }

        #region Init

        /// <summary>
        /// For a Host, its Parent supplies the connection fields; for a NewReport, Parent is the
        /// host and Parent.Parent the connection. The report area stays enabled only in the
        /// NewReport branch, where initReport sets the option controls instead of
        /// SetReportOptions(false).
        /// </summary>
        void NodeSettings_Load(object sender, EventArgs e)
        {

            if (EditItem is Connection)
            {
                initConnection(EditItem as Connection);
                SetReportOptions(false);
                disableHost();
                disableReport();

            }
            else if (EditItem is Host)
            {
                initHost(EditItem as Host);
                initConnection((EditItem as Host).Parent);
                SetReportOptions(false);
                disableConnection();
                disableReport();
            }
            else if (EditItem is NewReport)
            {
                initReport(EditItem as NewReport);
                initHost((EditItem as NewReport).Parent);
                initConnection((EditItem as NewReport).Parent.Parent);
                disableConnection();
                disableHost();
            }

        }

        private void initHost(Host host)
        {
            tbHostName.Enabled = true;
            tbHostName.Text = host.HostName;
            // tbIedName stays disabled, as the designer creates it, unless the host already has an
            // IED name.
            if (host.IedName != String.Empty)
            {
                tbIedName.Enabled = true;
                tbIedName.Text = host.IedName;
            }
        }

        private void disableHost()
        {
            tbHostName.Enabled = false;
            // Mono validates disabled boxes too when the dialog closes; their handlers expect the
            // item they edit.
            tbHostName.CausesValidation = false;
            tbIedName.Enabled = false;
        }

        private void disableReport()
        {
            cbUsePreConRepSet.Enabled = false;
            grbReportSetiings.Enabled = false;
            grbTimeOptions.Enabled = false;
            grbTriggerOpt.Enabled = false;
            SetReportOptions(false);
        }

        /// <summary>
        /// tbNetAdr's Validating handler passes EditItem as Connection, which is null when a Host
        /// or NewReport is edited, and then dereferences its Parent; turning validation off keeps
        /// that handler from running while the connection fields are read-only.
        /// </summary>
        private void disableConnection()
        {
            tbNetAdr.Enabled = false;
            tbNetAdr.CausesValidation = false;
            tbName.Enabled = false;
            tbIpAdr.Enabled = false;
        }

        private void initConnection(Connection connection)
        {
            tbNetAdr.Text = connection.NetAdress;
            tbName.Text = connection.ServerName;
            tbIpAdr.Text = connection.PrimIpAdress;
        }

        /// <summary>
        /// Toggles the individual check boxes of the trigger panel and the optional-field group,
        /// and the text boxes of the time group; labels are left as they are. Every check box in
        /// grbOptFields is included, so enable = true also enables cbDataSet, which the designer
        /// creates disabled. The group boxes themselves are switched by the callers.
        /// </summary>
        public void SetReportOptions(bool enable)
        {
            foreach (Control c in panelTrigger.Controls)
            {
                if (c is CheckBox)
                {
                    c.Enabled = enable;
                }
            }

            foreach (Control c in grbOptFields.Controls)
            {
                if (c is CheckBox)
                {
                    c.Enabled = enable;
                }
            }

            foreach (Control c in grbTimeOptions.Controls)
            {
                if (c is CheckBox)
                {
                    c.Enabled = enable;
                    continue;
                }
                if (c is TextBox)
                {
                    c.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// The report keeps its flags as strings, read with Boolean.Parse, which accepts "True" or
        /// "False" in any letter case and throws FormatException for anything else. applyReport
        /// writes them back with bool.ToString, so a save-and-reopen round trip stays parseable.
        /// </summary>
        private void initReport(NewReport report)
        {

            // Setting Checked raises CheckedChanged only when the value changes. The box starts
            // unchecked, so for a stored "False" no event fires, which is why SetReportOptions is
            // called explicitly below.
            cbUsePreConRepSet.Checked = Boolean.Parse(report.UsePreDefRepSet);

            // With no Connection the preconfigured-settings label keeps its empty designer text.
            if (report.Connection != null)
            {
                SettbxPreCongig(report);
            }

            SetReportOptions(!cbUsePreConRepSet.Checked);

            cbDchg.Checked = Boolean.Parse(report.Dchg);
            cbQchg.Checked = Boolean.Parse(report.Qchg);
            cbDataUpdate.Checked = Boolean.Parse(report.Dupd);
            cbIntegrity.Checked = Boolean.Parse(report.Period);
            cbGeneralInterrogation.Checked = Boolean.Parse(report.Gi);
            cbBufOvfl.Checked = report.opField.bufOvfl;
            cbConfigRef.Checked = report.opField.configRef;
            cbDataRef.Checked = report.opField.dataRef;
            cbDataSet.Checked = report.opField.dataSet;
            cbEntryId.Checked = report.opField.entryID;
            cbReasonCode.Checked = report.opField.reasonCode;
            cbSeqNum.Checked = report.opField.seqNum;
            cbTimeStamp.Checked = report.opField.timeStamp;
            cbSegmentation.Checked = report.opField.Segmentation;
            tbBufTime.Text = report.bufTime;
            tbIntPeriod.Text = report.intgPd;
        }

        /// <summary>
        /// When preconfigured options are off, this also writes "0" into the connection's
        /// UsePreConfigTrOptions, so merely opening the dialog changes the model before OK is
        /// pressed. When they are on, the four preconfigured values are shown only if all four are
        /// non-empty. A single empty value clears the label: bufTime "" also hides optFields,
        /// trgOps and intgPd.
        /// </summary>
        private void SettbxPreCongig(NewReport report)
        {
            if (Boolean.Parse(report.UsePreDefRepSet) == false)
            {
                report.Connection.UsePreConfigTrOptions = "0";
                lblTriggerPreConf.Text = "All preconfigured options are dynamical";
                return;
            }

            if (report.Connection.ReportSettings.optFields != "" && report.Connection.ReportSettings.bufTime != "" && report.Connection.ReportSettings.trgOps != "" && report.Connection.ReportSettings.intgPd != "")
            {
                lblTriggerPreConf.Text = "optFields: " + report.Connection.ReportSettings.optFields + "  bufTime: " + report.Connection.ReportSettings.bufTime + "  trgOps: " + report.Connection.ReportSettings.trgOps + "  intgPd: " + report.Connection.ReportSettings.intgPd;

            }
            else
                lblTriggerPreConf.Text = "";

        }
        #endregion

        #region Apply
        /// <summary>
        /// Copies the IED name even when its box is disabled, so the value loaded by initHost is
        /// written back unchanged.
        /// </summary>
        private void applyHost(Host host)
        {
            host.HostName = tbHostName.Text;
            host.IedName = tbIedName.Text;
        }

        private void applyConnection(Connection connection)
        {
            connection.PrimIpAdress = tbIpAdr.Text;
            connection.ServerName = tbName.Text;
            connection.NetAdress = tbNetAdr.Text;
        }

        /// <summary>
        /// Writes every flag as "True" or "False", the form initReport parses. The trigger and
        /// field flags and both times are stored even when the preconfigured option is checked.
        /// </summary>
        public void applyReport(NewReport report)
        {

            report.UsePreDefRepSet = cbUsePreConRepSet.Checked.ToString();
            report.Dchg = cbDchg.Checked.ToString();
            report.Qchg = cbQchg.Checked.ToString();
            report.Dupd = cbDataUpdate.Checked.ToString();
            report.Period = cbIntegrity.Checked.ToString();
            report.Gi = cbGeneralInterrogation.Checked.ToString();
            report.opField.bufOvfl = cbBufOvfl.Checked;
            report.opField.configRef = cbConfigRef.Checked;
            report.opField.dataRef = cbDataRef.Checked;
            report.opField.entryID = cbEntryId.Checked;
            report.opField.reasonCode = cbReasonCode.Checked;
            report.opField.seqNum = cbSeqNum.Checked;
            report.opField.timeStamp = cbTimeStamp.Checked;
            report.opField.Segmentation = cbSegmentation.Checked;
            report.opField.dataSet = cbDataSet.Checked;
            report.intgPd = tbIntPeriod.Text;
            report.bufTime = tbBufTime.Text;

        }
        #endregion

        #region Events
        /// <summary>
        /// The designer also gives this button DialogResult.Cancel, so a caller using ShowDialog
        /// sees Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try 
            {
                this.Close();

            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "btnCancel_Click");
            }

        }

        private void btnOkEditCon_Click(object sender, EventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Holds the outcome of the most recent field check; each Validate method sets it together
        /// with its return value.
        /// </summary>
        bool txtValidation = true;


        #region ValidateControls
        /// <summary>
        /// Runs only the checks for the edited item's type; an unknown type returns false, so OK
        /// does nothing.
        /// </summary>
        private bool ValidateControls()
        {
            if (EditItem is Connection)
            {
                return ValidateConnection(EditItem as Connection);
            }

            if (EditItem is Host)
            {
                return ValidateHostName(EditItem as Host);
            }

            if (EditItem is NewReport)
            {
                return ValidateReport();
            }
            
            return false;


        }

        /// <summary>
        /// &amp;&amp; short-circuits: when the integrity period fails, the buffer time is not
        /// checked, and its error icon keeps whatever state it had before.
        /// </summary>
        private bool ValidateReport()
        {

            return ValidateIngetrityPeriod() && ValidateBufTime();

        }

        /// <summary>
        /// Rejects blank text, any of the listed characters, and a name already used by another
        /// host of the same connection. The comparison is exact and case-sensitive, so "RT1" and
        /// "rt1" count as different names. Example: "rt 1" fails on the space before the duplicate
        /// check is reached.
        /// </summary>
        private bool ValidateHostName(Host host)
        {

            if (tbHostName.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(tbHostName, "Please enter host name.");
                txtValidation = false;
                return false;
            }

            if (tbHostName.Text.Contains(' ') || tbHostName.Text.Contains('|') || tbHostName.Text.Contains('<') || tbHostName.Text.Contains('>') || tbHostName.Text.Contains('"') || tbHostName.Text.Contains('/') || tbHostName.Text.Contains(':') || tbHostName.Text.Contains('*') || tbHostName.Text.Contains('?') || tbHostName.Text.Contains('!') || tbHostName.Text.Contains('*'))
            {
                errorProvider1.SetError(tbHostName, "Please enter valid host name.\nInvalid chars: |,  ,<,>,\",/,:,!,?,*");
                txtValidation = false;
                return false;
            }


            // item != host skips the host being edited, so keeping its own name passes.
            if (host.Parent.GetHostList().Any(item => item != host && item.HostName == tbHostName.Text))
            {
                errorProvider1.SetError(tbHostName, "Please enter valid host name.Hostname already in use");
                txtValidation = false;
                return false;
            }


            errorProvider1.SetError(tbHostName, "");
            txtValidation = true;
            return true;


        }

        /// <summary>
        /// Checks run in the order name, IP, net address and stop at the first failure, leaving the
        /// later boxes' error icons unchanged.
        /// </summary>
        private bool ValidateConnection(Connection con)
        {
            return ValidateConnectionName() && ValidateIpAddress() && ValidateNetAddress(con);

        }
        #endregion



        /// <summary>
        /// The OK button has no DialogResult in the designer. Setting it here, after a successful
        /// apply, closes a modal dialog with OK. A failed check leaves the dialog open with the
        /// error icons showing.
        /// </summary>
        private void btnOkNewCon_Click(object sender, EventArgs e)
        {
            try 
            {
                if (ValidateControls())
                {
                    if (EditItem is NewReport)
                    {
                        applyReport(EditItem as NewReport);

                    }
                    else if (EditItem is Host)
                    {
                        applyHost(EditItem as Host);
                    }
                    else if (EditItem is Connection)
                    {
                        applyConnection(EditItem as Connection);
                    }

                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "btnOkNewCon_Click");
            }
        }

        private void btnNewHost_Click(object sender, EventArgs e)
        {
        }

        private void btnOkEditHost_Click(object sender, EventArgs e)
        {
        }

        private void btnOkEditReport_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the group boxes and the controls inside them together. Unchecking therefore
        /// re-enables both levels, and each text box and check box becomes editable again.
        /// </summary>
        private void cbUsePreConRepSet_CheckedChanged(object sender, EventArgs e)
        {
            try 
            {
                grbTimeOptions.Enabled = !cbUsePreConRepSet.Checked;
                grbTriggerOpt.Enabled = !cbUsePreConRepSet.Checked;
                grbOptFields.Enabled = !cbUsePreConRepSet.Checked;
                SetReportOptions(!cbUsePreConRepSet.Checked);
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "cbUsePreConRepSet_CheckedChanged");
            }
        }

        #region FieldValidation
        /// <summary>
        /// None of the Validating handlers set e.Cancel, so focus may leave a box holding an
        /// invalid value. The error icon marks it, and the same check runs again when OK is
        /// pressed.
        /// </summary>
        private void tbIntPeriod_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try 
            {
                ValidateIngetrityPeriod();
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tbIntPeriod_Validating");
            }

        }

        /// <summary>
        /// Example: "7000" passes. "7000 " passes the blank test, but isTxtValueInt rejects it
        /// because a space is not numeric.
        /// </summary>
        private bool ValidateIngetrityPeriod()
        {
            if (tbIntPeriod.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(tbIntPeriod, "Please enter intergrity period.");
                txtValidation = false;
                return false;
            }
            if (!isTxtValueInt(tbIntPeriod.Text))
            {
                errorProvider1.SetError(tbIntPeriod, "Please enter valid value for intergrity period.");
                txtValidation = false;
                return false;
            }
            errorProvider1.SetError(tbIntPeriod, "");
            txtValidation = true;
            return true;
        }

        private void tbBufTime_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try 
            {
                ValidateBufTime();
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tbBufTime_Validating");
            }
        }

        private bool ValidateBufTime()
        {
            if (tbBufTime.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(tbBufTime, "Please enter buffer time.");
                txtValidation = false;
                return false;
            }
            if (!isTxtValueInt(tbBufTime.Text))
            {
                errorProvider1.SetError(tbBufTime, "Please enter valid value for buffer time.");
                txtValidation = false;
                return false;
            }
            errorProvider1.SetError(tbBufTime, "");
            txtValidation = true;
            return true;
        }

        /// <summary>
        /// Returns true only when every character satisfies Char.IsNumber, so signs, decimal points
        /// and spaces fail: "-5" and "5.0" are both rejected. An empty string returns true, which
        /// is why callers reject blank text first. Char.IsNumber also accepts numeric characters
        /// outside 0-9.
        /// </summary>
        private bool isTxtValueInt(String pTxt)
        {
            try 
            {
                foreach (Char c in pTxt)
                {
                    if (!Char.IsNumber(c))
                    {
                        return false;
                    }

                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "isTxtValueInt");
                return false;
            }
        }

        /// <summary>
        /// Passes EditItem as Connection, which is null for the other item types; disableConnection
        /// turns this box's validation off in those cases.
        /// </summary>
        private void tbNetAdr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try 
            {
                ValidateNetAddress(EditItem as Connection);
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tbNetAdr_Validating");
            }
        }

        /// <summary>
        /// The uniqueness test compares strings among the parent's connections, skipping the edited
        /// one, so "01" and "1" are treated as different addresses. Example: "1" is rejected if
        /// another connection of the same parent already uses "1".
        /// </summary>
        private bool ValidateNetAddress(Connection connection)
        {

            if (tbNetAdr.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(tbNetAdr, "Please enter net adress.");
                txtValidation = false;
                return false;
            }
            if (!isTxtValueInt(tbNetAdr.Text))
            {
                errorProvider1.SetError(tbNetAdr, "Please enter valid value for net adress.");
                txtValidation = false;
                return false;
            }
            if (connection.Parent.Connections().Any(item => item.NetAdress == tbNetAdr.Text && item != EditItem))
            {
                errorProvider1.SetError(tbNetAdr, "Please enter valid value for net adress.");
                txtValidation = false;
                return false;
            }

            errorProvider1.SetError(tbNetAdr, "");
            txtValidation = true;
            return true;
        }


        private void tbIpAdr_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try 
            {
                ValidateIpAddress();
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tbIpAdr_Validating");
            }
        }

        /// <summary>
        /// IPAddress.TryParse accepts both IPv4 and IPv6 text. On success the box is rewritten with
        /// address.ToString(), so the normalized form is what applyConnection later stores; for
        /// example "2001:0DB8:0000:0000:0000:0000:0000:0001" becomes "2001:db8::1".
        /// </summary>
        private bool ValidateIpAddress()
        {

            if (tbIpAdr.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(tbIpAdr, "Please enter ip adress.");
                txtValidation = false;
                return false;
            }

            IPAddress address;

            if (!IPAddress.TryParse(tbIpAdr.Text, out address))
            {
                errorProvider1.SetError(tbIpAdr, "Please enter valid ip adress.");
                txtValidation = false;
                return false;
            }

            errorProvider1.SetError(tbIpAdr, "");
            tbIpAdr.Text = address.ToString();
            txtValidation = true;
            return true;
        }

        private void tbName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try 
            {
                ValidateConnectionName();
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex, "tbName_Validating");
            }
        }


        /// <summary>
        /// Applies the same blank and character rules as the host name, but with no uniqueness
        /// check across connections.
        /// </summary>
        private bool ValidateConnectionName()
        {
            if (tbName.Text.Trim().Length == 0)
            {
                errorProvider1.SetError(tbName, "Please enter server name.");
                txtValidation = false;
                return false;
            }

            if (tbName.Text.Contains(' ') || tbName.Text.Contains('|') || tbName.Text.Contains('<') || tbName.Text.Contains('>') || tbName.Text.Contains('"') || tbName.Text.Contains('/') || tbName.Text.Contains(':') || tbName.Text.Contains('*') || tbName.Text.Contains('?') || tbName.Text.Contains('!') || tbName.Text.Contains('*'))
            {
                errorProvider1.SetError(tbName, "Please enter valid server name.\nInvalid chars: |,  ,<,>,\",/,:,!,?,*");
                txtValidation = false;
                return false;
            }

            errorProvider1.SetError(tbName, "");
            txtValidation = true;
            return true;
        }
        #endregion

        /// <summary>
        /// Passes EditItem as Host, which is null unless a Host is edited; disableHost turns this
        /// box's validation off in the other cases.
        /// </summary>
        private void tbHostName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try 
            {
                ValidateHostName(EditItem as Host);
            }
            catch (Exception ex)
            {
                Logger.getInstance().catchUnhandled(ex,"tbName_Validating");
            }
        }
    }
}
