/*
 * A fixed-size dialog that asks for a driver name. OK or Enter returns DialogResult.OK, and Cancel
 * or Escape returns DialogResult.Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WorkspaceAddin
{
    /// <summary>
    /// Asks for the name of a new IEC850 driver.
    /// </summary>
    public class NewDriver : Form
    {
        private Label lblDriverName;
        private TextBox tbDriverName;
        private Button btnOk;
        private Button btnCancel;

        public NewDriver()
        {
            InitializeComponent();
        }

        public string DriverName
        {
            // Returns the text exactly as typed, with no trimming and possibly empty, so the
            // caller checks it.
            get { return tbDriverName.Text; }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblDriverName = new Label();
            this.tbDriverName = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblDriverName
            // 
            this.lblDriverName.AutoSize = true;
            this.lblDriverName.Location = new Point(12, 15);
            this.lblDriverName.Name = "lblDriverName";
            this.lblDriverName.Text = "Driver name:";
            // 
            // tbDriverName
            // 
            this.tbDriverName.Location = new Point(90, 12);
            this.tbDriverName.Name = "tbDriverName";
            this.tbDriverName.Size = new Size(170, 20);
            this.tbDriverName.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(104, 44);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(185, 44);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // NewDriver
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(272, 79);
            this.Controls.Add(this.lblDriverName);
            this.Controls.Add(this.tbDriverName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "NewDriver";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New driver";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
