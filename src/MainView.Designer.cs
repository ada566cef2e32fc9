using System.Windows.Forms;

namespace beldeVan {
	partial class MainView {
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		private MasterCtrl masterCtrl;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Forms Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
			masterCtrl = new beldeVan.MasterCtrl();
			SuspendLayout();
			// 
			// masterCtrl
			// 
			masterCtrl.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			masterCtrl.BackColor = System.Drawing.Color.Transparent;
			masterCtrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("masterCtrl.BackgroundImage")));
			masterCtrl.CausesValidation = false;
			masterCtrl.DisplayMessages = true;
			masterCtrl.Dock = DockStyle.Fill;
			masterCtrl.Endpoint = "http://localhost/psteam";
			masterCtrl.IsOperationStartedFromControl = false;
			masterCtrl.Location = new System.Drawing.Point(0, 0);
			masterCtrl.LogoFile = "";
			masterCtrl.MinimumSize = new System.Drawing.Size(250, 150);
			masterCtrl.Name = "masterCtrl";
			masterCtrl.OnCancel = null;
			masterCtrl.OnCancelHandler = null;
			masterCtrl.OnClosedHandler = null;
			masterCtrl.OnFileDownloaded = null;
			masterCtrl.OnFileDownloadedHandler = null;
			masterCtrl.OnPrepareFileUpload = null;
			masterCtrl.OnPrepareFileUploadHandler = null;
			masterCtrl.OnProcessDocumentItemSelected = null;
			masterCtrl.OnProcessDocumentItemSelectedHandler = null;
			masterCtrl.Password = "";
			masterCtrl.PathToSave = @"C:\Users\jdoe.EXAMPLE\AppData\Local\Temp\";
			masterCtrl.ReplyAssigneeList = "";
			masterCtrl.ReplyText = "";
			masterCtrl.ShowLogo = true;
			masterCtrl.Size = new System.Drawing.Size(438, 461);
			masterCtrl.SupportedViewOperationFileExtensions = ".psmodel; .dental; .dmt; .stl; .dental; .shoe; .dgk; .ige; .iges; .igs; .tri; .ddx; .ddz";
			masterCtrl.TabIndex = 0;
			masterCtrl.User = "";
			// 
			// MainView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(438, 461);
			this.Controls.Add(this.masterCtrl);
			this.Name = "MainView";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ShoeCloud";
			FormClosing += new FormClosingEventHandler(MainView_FormClosing);
			ResumeLayout(false);
		}

		#endregion
	}
}
