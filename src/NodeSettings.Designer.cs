namespace WorkspaceAddin
{
    partial class NodeSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tbName = new System.Windows.Forms.TextBox();
            this.lblNetAdr = new System.Windows.Forms.Label();
            this.lblIpAdr = new System.Windows.Forms.Label();
            this.lblConName = new System.Windows.Forms.Label();
            this.tbNetAdr = new System.Windows.Forms.TextBox();
            this.tbIpAdr = new System.Windows.Forms.TextBox();
            this.grbConSettings = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.grbReportSetiings = new System.Windows.Forms.GroupBox();
            this.grbTimeOptions = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbIntPeriod = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbBufTime = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTriggerPreConf = new System.Windows.Forms.Label();
            this.cbUsePreConRepSet = new System.Windows.Forms.CheckBox();
            this.grbOptFields = new System.Windows.Forms.GroupBox();
            this.cbSegmentation = new System.Windows.Forms.CheckBox();
            this.cbBufOvfl = new System.Windows.Forms.CheckBox();
            this.cbConfigRef = new System.Windows.Forms.CheckBox();
            this.cbDataRef = new System.Windows.Forms.CheckBox();
            this.cbSeqNum = new System.Windows.Forms.CheckBox();
            this.cbTimeStamp = new System.Windows.Forms.CheckBox();
            this.cbReasonCode = new System.Windows.Forms.CheckBox();
            this.cbDataSet = new System.Windows.Forms.CheckBox();
            this.cbEntryId = new System.Windows.Forms.CheckBox();
            this.grbTriggerOpt = new System.Windows.Forms.GroupBox();
            this.panelTrigger = new System.Windows.Forms.Panel();
            this.cbDchg = new System.Windows.Forms.CheckBox();
            this.cbQchg = new System.Windows.Forms.CheckBox();
            this.cbDataUpdate = new System.Windows.Forms.CheckBox();
            this.cbIntegrity = new System.Windows.Forms.CheckBox();
            this.cbGeneralInterrogation = new System.Windows.Forms.CheckBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.grbHostSettings = new System.Windows.Forms.GroupBox();
            this.tbIedName = new System.Windows.Forms.TextBox();
            this.tbHostName = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.btnOkNewCon = new System.Windows.Forms.Button();
            this.grbConSettings.SuspendLayout();
            this.grbReportSetiings.SuspendLayout();
            this.grbTimeOptions.SuspendLayout();
            this.grbOptFields.SuspendLayout();
            this.grbTriggerOpt.SuspendLayout();
            this.panelTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.grbHostSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(367, 41);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tbName
            // 
            this.tbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbName.Location = new System.Drawing.Point(79, 84);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(125, 20);
            this.tbName.TabIndex = 14;
            this.tbName.Text = "Server1";
            this.tbName.Validating += new System.ComponentModel.CancelEventHandler(this.tbName_Validating);
            // 
            // lblNetAdr
            // 
            this.lblNetAdr.AutoSize = true;
            this.lblNetAdr.Location = new System.Drawing.Point(9, 29);
            this.lblNetAdr.Name = "lblNetAdr";
            this.lblNetAdr.Size = new System.Drawing.Size(67, 13);
            this.lblNetAdr.TabIndex = 30;
            this.lblNetAdr.Text = "Net address:";
            // 
            // lblIpAdr
            // 
            this.lblIpAdr.AutoSize = true;
            this.lblIpAdr.Location = new System.Drawing.Point(9, 58);
            this.lblIpAdr.Name = "lblIpAdr";
            this.lblIpAdr.Size = new System.Drawing.Size(60, 13);
            this.lblIpAdr.TabIndex = 31;
            this.lblIpAdr.Text = "IP address:";
            // 
            // lblConName
            // 
            this.lblConName.AutoSize = true;
            this.lblConName.Location = new System.Drawing.Point(9, 87);
            this.lblConName.Name = "lblConName";
            this.lblConName.Size = new System.Drawing.Size(38, 13);
            this.lblConName.TabIndex = 32;
            this.lblConName.Text = "Name:";
            // 
            // tbNetAdr
            // 
            this.tbNetAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbNetAdr.Location = new System.Drawing.Point(79, 27);
            this.tbNetAdr.Name = "tbNetAdr";
            this.tbNetAdr.Size = new System.Drawing.Size(125, 20);
            this.tbNetAdr.TabIndex = 37;
            this.tbNetAdr.Text = "1";
            this.tbNetAdr.Validating += new System.ComponentModel.CancelEventHandler(this.tbNetAdr_Validating);
            // 
            // tbIpAdr
            // 
            this.tbIpAdr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbIpAdr.Location = new System.Drawing.Point(79, 55);
            this.tbIpAdr.Name = "tbIpAdr";
            this.tbIpAdr.Size = new System.Drawing.Size(125, 20);
            this.tbIpAdr.TabIndex = 38;
            this.tbIpAdr.Text = "192.168.0.55";
            this.tbIpAdr.Validating += new System.ComponentModel.CancelEventHandler(this.tbIpAdr_Validating);
            // 
            // grbConSettings
            // 
            this.grbConSettings.Controls.Add(this.label6);
            this.grbConSettings.Controls.Add(this.label5);
            this.grbConSettings.Controls.Add(this.lblNetAdr);
            this.grbConSettings.Controls.Add(this.tbName);
            this.grbConSettings.Controls.Add(this.tbIpAdr);
            this.grbConSettings.Controls.Add(this.lblIpAdr);
            this.grbConSettings.Controls.Add(this.tbNetAdr);
            this.grbConSettings.Controls.Add(this.lblConName);
            this.grbConSettings.Location = new System.Drawing.Point(12, 12);
            this.grbConSettings.Name = "grbConSettings";
            this.grbConSettings.Size = new System.Drawing.Size(343, 155);
            this.grbConSettings.TabIndex = 39;
            this.grbConSettings.TabStop = false;
            this.grbConSettings.Text = "Connection settings";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(36, 134);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(163, 13);
            this.label6.TabIndex = 40;
            this.label6.Text = "address is assigned automatically";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(316, 13);
            this.label5.TabIndex = 39;
            this.label5.Text = "Note: if the net address is already used by the driver the next free ";
            // 
            // grbReportSetiings
            // 
            this.grbReportSetiings.Controls.Add(this.grbTimeOptions);
            this.grbReportSetiings.Controls.Add(this.lblTriggerPreConf);
            this.grbReportSetiings.Controls.Add(this.cbUsePreConRepSet);
            this.grbReportSetiings.Controls.Add(this.grbOptFields);
            this.grbReportSetiings.Controls.Add(this.grbTriggerOpt);
            this.grbReportSetiings.Location = new System.Drawing.Point(12, 261);
            this.grbReportSetiings.Name = "grbReportSetiings";
            this.grbReportSetiings.Size = new System.Drawing.Size(343, 396);
            this.grbReportSetiings.TabIndex = 40;
            this.grbReportSetiings.TabStop = false;
            this.grbReportSetiings.Text = "Report settings";
            // 
            // grbTimeOptions
            // 
            this.grbTimeOptions.Controls.Add(this.label1);
            this.grbTimeOptions.Controls.Add(this.tbIntPeriod);
            this.grbTimeOptions.Controls.Add(this.label4);
            this.grbTimeOptions.Controls.Add(this.tbBufTime);
            this.grbTimeOptions.Controls.Add(this.label2);
            this.grbTimeOptions.Controls.Add(this.label3);
            this.grbTimeOptions.Location = new System.Drawing.Point(6, 308);
            this.grbTimeOptions.Name = "grbTimeOptions";
            this.grbTimeOptions.Size = new System.Drawing.Size(328, 82);
            this.grbTimeOptions.TabIndex = 50;
            this.grbTimeOptions.TabStop = false;
            this.grbTimeOptions.Text = "Time options";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 13);
            this.label1.TabIndex = 43;
            this.label1.Text = "Integrity period:";
            // 
            // tbIntPeriod
            // 
            this.tbIntPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbIntPeriod.Location = new System.Drawing.Point(83, 22);
            this.tbIntPeriod.Name = "tbIntPeriod";
            this.tbIntPeriod.Size = new System.Drawing.Size(78, 20);
            this.tbIntPeriod.TabIndex = 44;
            this.tbIntPeriod.Text = "7000";
            this.tbIntPeriod.Validating += new System.ComponentModel.CancelEventHandler(this.tbIntPeriod_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(167, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 13);
            this.label4.TabIndex = 48;
            this.label4.Text = "ms";
            // 
            // tbBufTime
            // 
            this.tbBufTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbBufTime.Location = new System.Drawing.Point(83, 52);
            this.tbBufTime.Name = "tbBufTime";
            this.tbBufTime.Size = new System.Drawing.Size(78, 20);
            this.tbBufTime.TabIndex = 46;
            this.tbBufTime.Text = "500";
            this.tbBufTime.Validating += new System.ComponentModel.CancelEventHandler(this.tbBufTime_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 45;
            this.label2.Text = "Buffer time:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(167, 59);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "ms";
            // 
            // lblTriggerPreConf
            // 
            this.lblTriggerPreConf.AutoSize = true;
            this.lblTriggerPreConf.Location = new System.Drawing.Point(12, 43);
            this.lblTriggerPreConf.Name = "lblTriggerPreConf";
            this.lblTriggerPreConf.Size = new System.Drawing.Size(0, 13);
            this.lblTriggerPreConf.TabIndex = 49;
            // 
            // cbUsePreConRepSet
            // 
            this.cbUsePreConRepSet.AutoSize = true;
            this.cbUsePreConRepSet.Location = new System.Drawing.Point(12, 19);
            this.cbUsePreConRepSet.Name = "cbUsePreConRepSet";
            this.cbUsePreConRepSet.Size = new System.Drawing.Size(179, 17);
            this.cbUsePreConRepSet.TabIndex = 5;
            this.cbUsePreConRepSet.Text = "Use preconfigured (SCL) options";
            this.cbUsePreConRepSet.UseVisualStyleBackColor = true;
            this.cbUsePreConRepSet.CheckedChanged += new System.EventHandler(this.cbUsePreConRepSet_CheckedChanged);
            // 
            // grbOptFields
            // 
            this.grbOptFields.Controls.Add(this.cbSegmentation);
            this.grbOptFields.Controls.Add(this.cbBufOvfl);
            this.grbOptFields.Controls.Add(this.cbConfigRef);
            this.grbOptFields.Controls.Add(this.cbDataRef);
            this.grbOptFields.Controls.Add(this.cbSeqNum);
            this.grbOptFields.Controls.Add(this.cbTimeStamp);
            this.grbOptFields.Controls.Add(this.cbReasonCode);
            this.grbOptFields.Controls.Add(this.cbDataSet);
            this.grbOptFields.Controls.Add(this.cbEntryId);
            this.grbOptFields.Location = new System.Drawing.Point(200, 67);
            this.grbOptFields.Name = "grbOptFields";
            this.grbOptFields.Size = new System.Drawing.Size(134, 235);
            this.grbOptFields.TabIndex = 42;
            this.grbOptFields.TabStop = false;
            this.grbOptFields.Text = "Optional fields";
            // 
            // cbSegmentation
            // 
            this.cbSegmentation.AutoSize = true;
            this.cbSegmentation.Location = new System.Drawing.Point(6, 203);
            this.cbSegmentation.Name = "cbSegmentation";
            this.cbSegmentation.Size = new System.Drawing.Size(91, 17);
            this.cbSegmentation.TabIndex = 9;
            this.cbSegmentation.Text = "Segmentation";
            this.cbSegmentation.UseVisualStyleBackColor = true;
            // 
            // cbBufOvfl
            // 
            this.cbBufOvfl.AutoSize = true;
            this.cbBufOvfl.Location = new System.Drawing.Point(6, 19);
            this.cbBufOvfl.Name = "cbBufOvfl";
            this.cbBufOvfl.Size = new System.Drawing.Size(97, 17);
            this.cbBufOvfl.TabIndex = 8;
            this.cbBufOvfl.Text = "Buffer overflow";
            this.cbBufOvfl.UseVisualStyleBackColor = true;
            // 
            // cbConfigRef
            // 
            this.cbConfigRef.AutoSize = true;
            this.cbConfigRef.Location = new System.Drawing.Point(6, 42);
            this.cbConfigRef.Name = "cbConfigRef";
            this.cbConfigRef.Size = new System.Drawing.Size(87, 17);
            this.cbConfigRef.TabIndex = 7;
            this.cbConfigRef.Text = "Conf revision";
            this.cbConfigRef.UseVisualStyleBackColor = true;
            // 
            // cbDataRef
            // 
            this.cbDataRef.AutoSize = true;
            this.cbDataRef.Location = new System.Drawing.Point(6, 65);
            this.cbDataRef.Name = "cbDataRef";
            this.cbDataRef.Size = new System.Drawing.Size(97, 17);
            this.cbDataRef.TabIndex = 6;
            this.cbDataRef.Text = "Data reference";
            this.cbDataRef.UseVisualStyleBackColor = true;
            // 
            // cbSeqNum
            // 
            this.cbSeqNum.AutoSize = true;
            this.cbSeqNum.Location = new System.Drawing.Point(6, 157);
            this.cbSeqNum.Name = "cbSeqNum";
            this.cbSeqNum.Size = new System.Drawing.Size(113, 17);
            this.cbSeqNum.TabIndex = 5;
            this.cbSeqNum.Text = "Sequence number";
            this.cbSeqNum.UseVisualStyleBackColor = true;
            // 
            // cbTimeStamp
            // 
            this.cbTimeStamp.AutoSize = true;
            this.cbTimeStamp.Location = new System.Drawing.Point(6, 180);
            this.cbTimeStamp.Name = "cbTimeStamp";
            this.cbTimeStamp.Size = new System.Drawing.Size(108, 17);
            this.cbTimeStamp.TabIndex = 4;
            this.cbTimeStamp.Text = "Report timestamp";
            this.cbTimeStamp.UseVisualStyleBackColor = true;
            // 
            // cbReasonCode
            // 
            this.cbReasonCode.AutoSize = true;
            this.cbReasonCode.Location = new System.Drawing.Point(6, 134);
            this.cbReasonCode.Name = "cbReasonCode";
            this.cbReasonCode.Size = new System.Drawing.Size(122, 17);
            this.cbReasonCode.TabIndex = 3;
            this.cbReasonCode.Text = "Reason for inclusion";
            this.cbReasonCode.UseVisualStyleBackColor = true;
            // 
            // cbDataSet
            // 
            this.cbDataSet.AutoSize = true;
            this.cbDataSet.Checked = true;
            this.cbDataSet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDataSet.Enabled = false;
            this.cbDataSet.Location = new System.Drawing.Point(6, 88);
            this.cbDataSet.Name = "cbDataSet";
            this.cbDataSet.Size = new System.Drawing.Size(95, 17);
            this.cbDataSet.TabIndex = 2;
            this.cbDataSet.Text = "Data set name";
            this.cbDataSet.UseVisualStyleBackColor = true;
            // 
            // cbEntryId
            // 
            this.cbEntryId.AutoSize = true;
            this.cbEntryId.Location = new System.Drawing.Point(6, 111);
            this.cbEntryId.Name = "cbEntryId";
            this.cbEntryId.Size = new System.Drawing.Size(64, 17);
            this.cbEntryId.TabIndex = 1;
            this.cbEntryId.Text = "Entry ID";
            this.cbEntryId.UseVisualStyleBackColor = true;
            // 
            // grbTriggerOpt
            // 
            this.grbTriggerOpt.Controls.Add(this.panelTrigger);
            this.grbTriggerOpt.Location = new System.Drawing.Point(6, 67);
            this.grbTriggerOpt.Name = "grbTriggerOpt";
            this.grbTriggerOpt.Size = new System.Drawing.Size(188, 235);
            this.grbTriggerOpt.TabIndex = 41;
            this.grbTriggerOpt.TabStop = false;
            this.grbTriggerOpt.Text = "Trigger options";
            // 
            // panelTrigger
            // 
            this.panelTrigger.Controls.Add(this.cbDchg);
            this.panelTrigger.Controls.Add(this.cbQchg);
            this.panelTrigger.Controls.Add(this.cbDataUpdate);
            this.panelTrigger.Controls.Add(this.cbIntegrity);
            this.panelTrigger.Controls.Add(this.cbGeneralInterrogation);
            this.panelTrigger.Location = new System.Drawing.Point(6, 38);
            this.panelTrigger.Name = "panelTrigger";
            this.panelTrigger.Size = new System.Drawing.Size(176, 155);
            this.panelTrigger.TabIndex = 48;
            // 
            // cbDchg
            // 
            this.cbDchg.AutoSize = true;
            this.cbDchg.Location = new System.Drawing.Point(27, 4);
            this.cbDchg.Name = "cbDchg";
            this.cbDchg.Size = new System.Drawing.Size(88, 17);
            this.cbDchg.TabIndex = 43;
            this.cbDchg.Text = "Data change";
            this.cbDchg.UseVisualStyleBackColor = true;
            // 
            // cbQchg
            // 
            this.cbQchg.AutoSize = true;
            this.cbQchg.Location = new System.Drawing.Point(27, 27);
            this.cbQchg.Name = "cbQchg";
            this.cbQchg.Size = new System.Drawing.Size(97, 17);
            this.cbQchg.TabIndex = 47;
            this.cbQchg.Text = "Quality change";
            this.cbQchg.UseVisualStyleBackColor = true;
            // 
            // cbDataUpdate
            // 
            this.cbDataUpdate.AutoSize = true;
            this.cbDataUpdate.Location = new System.Drawing.Point(27, 50);
            this.cbDataUpdate.Name = "cbDataUpdate";
            this.cbDataUpdate.Size = new System.Drawing.Size(85, 17);
            this.cbDataUpdate.TabIndex = 46;
            this.cbDataUpdate.Text = "Data update";
            this.cbDataUpdate.UseVisualStyleBackColor = true;
            // 
            // cbIntegrity
            // 
            this.cbIntegrity.AutoSize = true;
            this.cbIntegrity.Location = new System.Drawing.Point(27, 73);
            this.cbIntegrity.Name = "cbIntegrity";
            this.cbIntegrity.Size = new System.Drawing.Size(63, 17);
            this.cbIntegrity.TabIndex = 44;
            this.cbIntegrity.Text = "Integrity";
            this.cbIntegrity.UseVisualStyleBackColor = true;
            // 
            // cbGeneralInterrogation
            // 
            this.cbGeneralInterrogation.AutoSize = true;
            this.cbGeneralInterrogation.Location = new System.Drawing.Point(27, 96);
            this.cbGeneralInterrogation.Name = "cbGeneralInterrogation";
            this.cbGeneralInterrogation.Size = new System.Drawing.Size(124, 17);
            this.cbGeneralInterrogation.TabIndex = 45;
            this.cbGeneralInterrogation.Text = "General interrogation";
            this.cbGeneralInterrogation.UseVisualStyleBackColor = true;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // grbHostSettings
            // 
            this.grbHostSettings.Controls.Add(this.tbIedName);
            this.grbHostSettings.Controls.Add(this.tbHostName);
            this.grbHostSettings.Controls.Add(this.label8);
            this.grbHostSettings.Controls.Add(this.label7);
            this.grbHostSettings.Location = new System.Drawing.Point(12, 173);
            this.grbHostSettings.Name = "grbHostSettings";
            this.grbHostSettings.Size = new System.Drawing.Size(343, 82);
            this.grbHostSettings.TabIndex = 43;
            this.grbHostSettings.TabStop = false;
            this.grbHostSettings.Text = "Host settings";
            // 
            // tbIedName
            // 
            this.tbIedName.Enabled = false;
            this.tbIedName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbIedName.Location = new System.Drawing.Point(172, 50);
            this.tbIedName.Name = "tbIedName";
            this.tbIedName.Size = new System.Drawing.Size(147, 20);
            this.tbIedName.TabIndex = 39;
            // 
            // tbHostName
            // 
            this.tbHostName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.tbHostName.Location = new System.Drawing.Point(172, 22);
            this.tbHostName.Name = "tbHostName";
            this.tbHostName.Size = new System.Drawing.Size(147, 20);
            this.tbHostName.TabIndex = 38;
            this.tbHostName.Validating += new System.ComponentModel.CancelEventHandler(this.tbHostName_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(86, 13);
            this.label8.TabIndex = 1;
            this.label8.Text = "Client IED name:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(158, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Hostname (RT computer name):";
            // 
            // btnOkNewCon
            // 
            this.btnOkNewCon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOkNewCon.Location = new System.Drawing.Point(367, 12);
            this.btnOkNewCon.Name = "btnOkNewCon";
            this.btnOkNewCon.Size = new System.Drawing.Size(75, 23);
            this.btnOkNewCon.TabIndex = 5;
            this.btnOkNewCon.Text = "OK";
            this.btnOkNewCon.UseVisualStyleBackColor = true;
            this.btnOkNewCon.Click += new System.EventHandler(this.btnOkNewCon_Click);
            // 
            // NodeSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 661);
            this.Controls.Add(this.grbHostSettings);
            this.Controls.Add(this.grbReportSetiings);
            this.Controls.Add(this.grbConSettings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOkNewCon);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NodeSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connection settings";
            this.grbConSettings.ResumeLayout(false);
            this.grbConSettings.PerformLayout();
            this.grbReportSetiings.ResumeLayout(false);
            this.grbReportSetiings.PerformLayout();
            this.grbTimeOptions.ResumeLayout(false);
            this.grbTimeOptions.PerformLayout();
            this.grbOptFields.ResumeLayout(false);
            this.grbOptFields.PerformLayout();
            this.grbTriggerOpt.ResumeLayout(false);
            this.panelTrigger.ResumeLayout(false);
            this.panelTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.grbHostSettings.ResumeLayout(false);
            this.grbHostSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.TextBox tbName;
        public System.Windows.Forms.Label lblNetAdr;
        public System.Windows.Forms.Label lblIpAdr;
        public System.Windows.Forms.Label lblConName;
        public System.Windows.Forms.TextBox tbNetAdr;
        public System.Windows.Forms.TextBox tbIpAdr;
        public System.Windows.Forms.GroupBox grbConSettings;
        public System.Windows.Forms.GroupBox grbReportSetiings;
        public System.Windows.Forms.GroupBox grbOptFields;
        public System.Windows.Forms.GroupBox grbTriggerOpt;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox tbBufTime;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox tbIntPeriod;
        public System.Windows.Forms.CheckBox cbBufOvfl;
        public System.Windows.Forms.CheckBox cbConfigRef;
        public System.Windows.Forms.CheckBox cbDataRef;
        public System.Windows.Forms.CheckBox cbSeqNum;
        public System.Windows.Forms.CheckBox cbTimeStamp;
        public System.Windows.Forms.CheckBox cbReasonCode;
        public System.Windows.Forms.CheckBox cbDataSet;
        public System.Windows.Forms.CheckBox cbEntryId;
        public System.Windows.Forms.CheckBox cbUsePreConRepSet;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label5;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        public System.Windows.Forms.CheckBox cbSegmentation;
        public System.Windows.Forms.Label lblTriggerPreConf;
        public System.Windows.Forms.GroupBox grbTimeOptions;
        public System.Windows.Forms.GroupBox grbHostSettings;
        public System.Windows.Forms.TextBox tbIedName;
        public System.Windows.Forms.TextBox tbHostName;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panelTrigger;
        public System.Windows.Forms.CheckBox cbDchg;
        public System.Windows.Forms.CheckBox cbQchg;
        public System.Windows.Forms.CheckBox cbDataUpdate;
        public System.Windows.Forms.CheckBox cbIntegrity;
        public System.Windows.Forms.CheckBox cbGeneralInterrogation;
        public System.Windows.Forms.Button btnOkNewCon;
    }
}
