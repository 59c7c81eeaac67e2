/*
 * A fixed-size dialog that asks for a connection's net adress as a whole number from 1 to 65535.
 * OK or Enter closes it with DialogResult.OK, and Cancel or Escape closes it with
 * DialogResult.Cancel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WorkspaceAddin
{
    /// <summary>
    /// Asks for the new net adress of a connection.
    /// </summary>
    public class EditNetAdress : Form
    {
        private Label lblNetAdress;
        private NumericUpDown nudNetAdress;
        private Button btnOk;
        private Button btnCancel;

        public EditNetAdress()
        {
            InitializeComponent();
        }

        public string NetAdress
        {
            // Returns the box's current value as text, for example 12 gives "12", so the caller
            // reads it after the dialog has closed.
            get { return nudNetAdress.Value.ToString(); }
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblNetAdress = new Label();
            this.nudNetAdress = new NumericUpDown();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblNetAdress
            // 
            this.lblNetAdress.AutoSize = true;
            this.lblNetAdress.Location = new Point(12, 15);
            this.lblNetAdress.Name = "lblNetAdress";
            this.lblNetAdress.Text = "Net adress:";
            // 
            // nudNetAdress
            // 
            this.nudNetAdress.Location = new Point(90, 12);
            this.nudNetAdress.Name = "nudNetAdress";
            this.nudNetAdress.Size = new Size(170, 20);
            this.nudNetAdress.Minimum = 1;
            this.nudNetAdress.Maximum = 65535;
            this.nudNetAdress.TabIndex = 0;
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
            // EditNetAdress
            // 
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(272, 79);
            this.Controls.Add(this.lblNetAdress);
            this.Controls.Add(this.nudNetAdress);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "EditNetAdress";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit net adress";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
