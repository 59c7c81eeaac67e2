/*
 * Edits one symbol's X and Y scaling with two spin boxes and stores each change at once in the
 * add-in settings, under the symbol name plus "_X" or "_Y". Set LabelText before the values, since
 * the settings key is built from it when a value changes.
 */
using System;
using System.Windows.Forms;

namespace WorkspaceAddin
{
    /// <summary>
    /// Scaling control of one symbol: its name and its X and Y size in units of the global
    /// scaling factor. A changed value is saved to the symbol's "_X"/"_Y" setting, which the
    /// drawing reads.
    /// </summary>
    public class usrScalingFactor : UserControl
    {
        private Label lblSymbol;
        private Label lblX;
        private Label lblY;
        private NumericUpDown nudX;
        private NumericUpDown nudY;

        public usrScalingFactor()
        {
            InitializeComponent();
        }

        public string LabelText
        {
            get { return lblSymbol.Text; }
            set { lblSymbol.Text = value; }
        }

        public int XScaling
        {
            get { return (int)nudX.Value; }
            // Both boxes have Minimum 1 and the default Maximum 100, so a value outside 1 to 100
            // throws ArgumentOutOfRangeException.
            set { nudX.Value = value; }
        }

        public int YScaling
        {
            get { return (int)nudY.Value; }
            set { nudY.Value = value; }
        }

        private void nudX_ValueChanged(object sender, EventArgs e)
        {
            SaveScaling("_X", XScaling);
        }

        private void nudY_ValueChanged(object sender, EventArgs e)
        {
            SaveScaling("_Y", YScaling);
        }

        private void SaveScaling(string pAxis, int pValue)
        {
            IEC_850_SSD_Addon_Settings lSettings = new IEC_850_SSD_Addon_Settings();
            // Writes and saves only when the stored value differs, so loading the stored value
            // back into the box causes no save.
            if ((int)lSettings[LabelText + pAxis] != pValue)
            {
                lSettings[LabelText + pAxis] = pValue;
                lSettings.Save();
            }
        }

        private void InitializeComponent()
        {
            this.lblSymbol = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.nudX = new System.Windows.Forms.NumericUpDown();
            this.nudY = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSymbol
            // 
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Location = new System.Drawing.Point(0, 0);
            this.lblSymbol.Name = "lblSymbol";
            // 
            // lblX
            // 
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(0, 21);
            this.lblX.Name = "lblX";
            this.lblX.Text = "X";
            // 
            // nudX
            // 
            this.nudX.Location = new System.Drawing.Point(16, 18);
            this.nudX.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudX.Name = "nudX";
            this.nudX.Size = new System.Drawing.Size(55, 20);
            this.nudX.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudX.ValueChanged += new System.EventHandler(this.nudX_ValueChanged);
            // 
            // lblY
            // 
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(84, 21);
            this.lblY.Name = "lblY";
            this.lblY.Text = "Y";
            // 
            // nudY
            // 
            this.nudY.Location = new System.Drawing.Point(100, 18);
            this.nudY.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudY.Name = "nudY";
            this.nudY.Size = new System.Drawing.Size(55, 20);
            this.nudY.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudY.ValueChanged += new System.EventHandler(this.nudY_ValueChanged);
            // 
            // usrScalingFactor
            // 
            this.Controls.Add(this.lblSymbol);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.nudX);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.nudY);
            this.Name = "usrScalingFactor";
            this.Size = new System.Drawing.Size(160, 42);
            ((System.ComponentModel.ISupportInitialize)(this.nudX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
