namespace WorkspaceAddin.IEC61850Addon.ViewControl
{
    partial class VariableSelection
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

        private void InitializeComponent()
        {
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbxFc = new System.Windows.Forms.GroupBox();
            this.cbxSR = new System.Windows.Forms.CheckBox();
            this.cbxCF = new System.Windows.Forms.CheckBox();
            this.cbxSV = new System.Windows.Forms.CheckBox();
            this.cbxSP = new System.Windows.Forms.CheckBox();
            this.cbxMX = new System.Windows.Forms.CheckBox();
            this.cbxST = new System.Windows.Forms.CheckBox();
            this.txtSearchVariable = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbxQuality = new System.Windows.Forms.CheckBox();
            this.btnAddAll = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.cbxRema = new System.Windows.Forms.CheckBox();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.lbVariable = new System.Windows.Forms.ListBox();
            this.lbTargeVariable = new System.Windows.Forms.ListBox();
            this.gbxFc.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new System.Drawing.Point(478, 23);
            this.btnCreate.Margin = new System.Windows.Forms.Padding(2);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(73, 25);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(478, 52);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gbxFc
            // 
            this.gbxFc.Controls.Add(this.cbxSR);
            this.gbxFc.Controls.Add(this.cbxCF);
            this.gbxFc.Controls.Add(this.cbxSV);
            this.gbxFc.Controls.Add(this.cbxSP);
            this.gbxFc.Controls.Add(this.cbxMX);
            this.gbxFc.Controls.Add(this.cbxST);
            this.gbxFc.Location = new System.Drawing.Point(12, 23);
            this.gbxFc.Name = "gbxFc";
            this.gbxFc.Size = new System.Drawing.Size(328, 54);
            this.gbxFc.TabIndex = 4;
            this.gbxFc.TabStop = false;
            this.gbxFc.Text = "Functional Constraints (FC)";
            // 
            // cbxSR
            // 
            this.cbxSR.AutoSize = true;
            this.cbxSR.Location = new System.Drawing.Point(100, 19);
            this.cbxSR.Name = "cbxSR";
            this.cbxSR.Size = new System.Drawing.Size(41, 17);
            this.cbxSR.TabIndex = 8;
            this.cbxSR.Text = "SR";
            this.cbxSR.UseVisualStyleBackColor = true;
            // 
            // cbxCF
            // 
            this.cbxCF.AutoSize = true;
            this.cbxCF.Location = new System.Drawing.Point(192, 19);
            this.cbxCF.Name = "cbxCF";
            this.cbxCF.Size = new System.Drawing.Size(39, 17);
            this.cbxCF.TabIndex = 4;
            this.cbxCF.Text = "CF";
            this.cbxCF.UseVisualStyleBackColor = true;
            // 
            // cbxSV
            // 
            this.cbxSV.AutoSize = true;
            this.cbxSV.Location = new System.Drawing.Point(146, 19);
            this.cbxSV.Name = "cbxSV";
            this.cbxSV.Size = new System.Drawing.Size(40, 17);
            this.cbxSV.TabIndex = 3;
            this.cbxSV.Text = "SV";
            this.cbxSV.UseVisualStyleBackColor = true;
            // 
            // cbxSP
            // 
            this.cbxSP.AutoSize = true;
            this.cbxSP.Location = new System.Drawing.Point(237, 19);
            this.cbxSP.Name = "cbxSP";
            this.cbxSP.Size = new System.Drawing.Size(40, 17);
            this.cbxSP.TabIndex = 2;
            this.cbxSP.Text = "SP";
            this.cbxSP.UseVisualStyleBackColor = true;
            // 
            // cbxMX
            // 
            this.cbxMX.AutoSize = true;
            this.cbxMX.Location = new System.Drawing.Point(52, 19);
            this.cbxMX.Name = "cbxMX";
            this.cbxMX.Size = new System.Drawing.Size(42, 17);
            this.cbxMX.TabIndex = 1;
            this.cbxMX.Text = "MX";
            this.cbxMX.UseVisualStyleBackColor = true;
            // 
            // cbxST
            // 
            this.cbxST.AutoSize = true;
            this.cbxST.Location = new System.Drawing.Point(6, 19);
            this.cbxST.Name = "cbxST";
            this.cbxST.Size = new System.Drawing.Size(40, 17);
            this.cbxST.TabIndex = 0;
            this.cbxST.Text = "ST";
            this.cbxST.UseVisualStyleBackColor = true;
            // 
            // txtSearchVariable
            // 
            this.txtSearchVariable.Location = new System.Drawing.Point(106, 110);
            this.txtSearchVariable.Name = "txtSearchVariable";
            this.txtSearchVariable.Size = new System.Drawing.Size(234, 20);
            this.txtSearchVariable.TabIndex = 5;
            this.txtSearchVariable.TextChanged += new System.EventHandler(this.txtSearchVariable_TextChanged);
            this.txtSearchVariable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearchVariable_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Variable Search:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbxQuality);
            this.groupBox1.Location = new System.Drawing.Point(345, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(122, 78);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Quality Variables";
            // 
            // cbxQuality
            // 
            this.cbxQuality.AutoSize = true;
            this.cbxQuality.Location = new System.Drawing.Point(6, 24);
            this.cbxQuality.Name = "cbxQuality";
            this.cbxQuality.Size = new System.Drawing.Size(96, 17);
            this.cbxQuality.TabIndex = 0;
            this.cbxQuality.Text = "QualityVariable";
            this.cbxQuality.UseVisualStyleBackColor = true;
            this.cbxQuality.CheckedChanged += new System.EventHandler(this.cbxQuality_CheckedChanged);
            // 
            // btnAddAll
            // 
            this.btnAddAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddAll.Location = new System.Drawing.Point(106, 288);
            this.btnAddAll.Name = "btnAddAll";
            this.btnAddAll.Size = new System.Drawing.Size(75, 23);
            this.btnAddAll.TabIndex = 9;
            this.btnAddAll.Text = "add all";
            this.btnAddAll.UseVisualStyleBackColor = true;
            this.btnAddAll.Click += new System.EventHandler(this.btnAddAll_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAdd.Location = new System.Drawing.Point(12, 287);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 10;
            this.btnAdd.Text = "add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemove.Location = new System.Drawing.Point(204, 288);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 11;
            this.btnRemove.Text = "remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // cbxRema
            // 
            this.cbxRema.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbxRema.AutoSize = true;
            this.cbxRema.Location = new System.Drawing.Point(390, 292);
            this.cbxRema.Name = "cbxRema";
            this.cbxRema.Size = new System.Drawing.Size(92, 17);
            this.cbxRema.TabIndex = 12;
            this.cbxRema.Text = "Quality-REMA";
            this.cbxRema.UseVisualStyleBackColor = true;
            this.cbxRema.CheckedChanged += new System.EventHandler(this.cbxRema_CheckedChanged);
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveAll.Location = new System.Drawing.Point(296, 288);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveAll.TabIndex = 13;
            this.btnRemoveAll.Text = "remove all";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.btnRemoveAll_Click);
            // 
            // lbVariable
            // 
            this.lbVariable.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbVariable.FormattingEnabled = true;
            this.lbVariable.Location = new System.Drawing.Point(12, 136);
            this.lbVariable.Name = "lbVariable";
            this.lbVariable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbVariable.Size = new System.Drawing.Size(552, 134);
            this.lbVariable.TabIndex = 14;
            this.lbVariable.SelectedValueChanged += new System.EventHandler(this.lbVariable_SelectedValueChanged);
            this.lbVariable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbVariable_MouseDoubleClick);
            // 
            // lbTargeVariable
            // 
            this.lbTargeVariable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTargeVariable.FormattingEnabled = true;
            this.lbTargeVariable.Location = new System.Drawing.Point(12, 321);
            this.lbTargeVariable.Name = "lbTargeVariable";
            this.lbTargeVariable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbTargeVariable.Size = new System.Drawing.Size(552, 121);
            this.lbTargeVariable.TabIndex = 15;
            // 
            // VariableSelection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(587, 451);
            this.Controls.Add(this.lbTargeVariable);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.lbVariable);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this.cbxRema);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnAddAll);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtSearchVariable);
            this.Controls.Add(this.gbxFc);
            this.Controls.Add(this.btnCancel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximumSize = new System.Drawing.Size(1200, 900);
            this.MinimumSize = new System.Drawing.Size(603, 490);
            this.Name = "VariableSelection";
            this.Text = "Variables in Dataset";
            this.gbxFc.ResumeLayout(false);
            this.gbxFc.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox gbxFc;
        private System.Windows.Forms.CheckBox cbxSR;
        private System.Windows.Forms.CheckBox cbxCF;
        private System.Windows.Forms.CheckBox cbxSV;
        private System.Windows.Forms.CheckBox cbxSP;
        private System.Windows.Forms.CheckBox cbxMX;
        private System.Windows.Forms.CheckBox cbxST;
        private System.Windows.Forms.TextBox txtSearchVariable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbxQuality;
        private System.Windows.Forms.Button btnAddAll;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.CheckBox cbxRema;
        private System.Windows.Forms.Button btnRemoveAll;
        private System.Windows.Forms.ListBox lbVariable;
        private System.Windows.Forms.ListBox lbTargeVariable;
    }
}
