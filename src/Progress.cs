/*
 * A resizable progress window whose text box and bar are public and are filled by other code. The
 * anchors let the text area grow while the bar and OK stay at the bottom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorkspaceAddin
{
    /// <summary>
    /// Shows the progress and messages of the driver configuration; OK closes it.
    /// </summary>
    public class Progress : Form
    {
        public RichTextBox rtbProgress;
        public ProgressBar progressBar1;
        public Button btnOk;

        public Progress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired up in InitializeComponent. It only closes the window and sets no DialogResult.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.rtbProgress = new RichTextBox();
            this.progressBar1 = new ProgressBar();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // rtbProgress
            // 
            this.rtbProgress.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rtbProgress.Location = new Point(12, 12);
            this.rtbProgress.Name = "rtbProgress";
            this.rtbProgress.ReadOnly = true;
            this.rtbProgress.Size = new Size(460, 270);
            this.rtbProgress.TabIndex = 0;
            this.rtbProgress.Text = "";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar1.Location = new Point(12, 290);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(379, 23);
            this.progressBar1.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOk.Location = new Point(397, 290);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // Progress
            // 
            this.ClientSize = new Size(484, 325);
            this.Controls.Add(this.rtbProgress);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "Progress";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "IEC850 driver configuration progress";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
