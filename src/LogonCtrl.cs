/*
 * Shows the logon form and passes its input on to MasterCtrl: MasterCtrl calls UpdateData when it
 * shows this view, which copies the stored user, password and last error into the controls, and
 * Log On sends the typed values to MasterCtrl.Connect, whose result picks the next view.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace beldeVan
{
    /// <summary>
    /// The logon view: user name and password, a Log On button that connects through MasterCtrl,
    /// the connector's last error, and the logo when MasterCtrl.ShowLogo is set.
    /// </summary>
    internal class LogonCtrl : UserControl, IBaseCtrl
    {
        #region Fields
        private TableLayoutPanel tableLayoutPanel;
        private PictureBox pictureBoxLogo;
        private Label labelUser;
        private TextBox textBoxUser;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button btnLogOn;
        private Label labelError;

        protected MasterCtrl _masterCtrl;
        #endregion

        #region Constructor
        public LogonCtrl(MasterCtrl a_masterCtrl)
        {
            _masterCtrl = a_masterCtrl;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel = new TableLayoutPanel();
            this.pictureBoxLogo = new PictureBox();
            this.labelUser = new Label();
            this.textBoxUser = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.btnLogOn = new Button();
            this.labelError = new Label();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.pictureBoxLogo, 0, 0);
            this.tableLayoutPanel.SetColumnSpan(this.pictureBoxLogo, 2);
            this.tableLayoutPanel.Controls.Add(this.labelUser, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.textBoxUser, 1, 1);
            this.tableLayoutPanel.Controls.Add(this.labelPassword, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.textBoxPassword, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.btnLogOn, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.labelError, 0, 4);
            this.tableLayoutPanel.SetColumnSpan(this.labelError, 2);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Padding = new Padding(10);
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.Dock = DockStyle.Fill;
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            // 
            // labelUser
            // 
            this.labelUser.Anchor = AnchorStyles.Left;
            this.labelUser.AutoSize = true;
            this.labelUser.Name = "labelUser";
            this.labelUser.Text = "User name:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.TabIndex = 0;
            // 
            // labelPassword
            // 
            this.labelPassword.Anchor = AnchorStyles.Left;
            this.labelPassword.AutoSize = true;
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.TabIndex = 1;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // btnLogOn
            // 
            this.btnLogOn.Anchor = AnchorStyles.Right;
            this.btnLogOn.Name = "btnLogOn";
            this.btnLogOn.Size = new Size(75, 23);
            this.btnLogOn.TabIndex = 2;
            this.btnLogOn.Text = "Log On";
            this.btnLogOn.UseVisualStyleBackColor = true;
            this.btnLogOn.Click += new EventHandler(this.btnLogOn_Click);
            // 
            // labelError
            // 
            this.labelError.Dock = DockStyle.Fill;
            this.labelError.ForeColor = Color.DarkRed;
            this.labelError.Name = "labelError";
            // 
            // LogonCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "LogonCtrl";
            this.Size = new Size(272, 248);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        #region IBaseCtrl Members
        /// <summary>
        /// Fills the boxes from MasterCtrl's User and Password and shows the connector's last
        /// error. The logo is LogoFile's image when that file exists, else MasterCtrl's
        /// BackgroundImage.
        /// </summary>
        public void UpdateData(EventWaitHandle handle, bool fullUpdate)
        {
            this.InvokeAction(delegate()
            {
                textBoxUser.Text = _masterCtrl.User;
                textBoxPassword.Text = _masterCtrl.Password;
                labelError.Text = _masterCtrl.ServiceConnector.LastError;

                // With ShowLogo off the box is only hidden and keeps any image set earlier.
                pictureBoxLogo.Visible = _masterCtrl.ShowLogo;
                if (_masterCtrl.ShowLogo)
                {
                    // The MemoryStream stays open because Image.FromStream needs its stream for
                    // the image's lifetime; reading the bytes first leaves the file itself
                    // unlocked.
                    if (!string.IsNullOrEmpty(_masterCtrl.LogoFile) && File.Exists(_masterCtrl.LogoFile))
                    {
                        // Read through File, which takes the host's Windows paths under Mono too.
                        pictureBoxLogo.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(_masterCtrl.LogoFile)));
                    }
                    else
                    {
                        pictureBoxLogo.Image = _masterCtrl.BackgroundImage;
                    }
                }
            });

            // A null handle, as InitControlsByMode passes, skips the signal; fullUpdate plays no
            // part in this view.
            if (handle != null)
            {
                handle.Set();
            }
        }

        public bool IsResizable()
        {
            return true;
        }
        #endregion

        #region Event Handlers
        void btnLogOn_Click(object sender, EventArgs e)
        {
            // The endpoint goes back unchanged; Connect stores the typed user and password even
            // when logon fails, so the logon view shown next refills them.
            _masterCtrl.Connect(_masterCtrl.Endpoint, textBoxUser.Text, textBoxPassword.Text);
        }
        #endregion
    }
}
