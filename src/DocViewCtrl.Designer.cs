using System.Windows.Forms;
using System;

namespace beldeVan
{
    partial class DocViewCtrl : System.Windows.Forms.UserControl, IBaseCtrl
    {
        protected global::System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.ComponentModel.BackgroundWorker getHistoryBackgroundWorker;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownSelector;
        private System.Windows.Forms.ToolStripMenuItem allDocumentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myDocumentsToolStripMenuItem;
        private System.Windows.Forms.ListView listViewHistory;
        private System.Windows.Forms.ColumnHeader columnHeader;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ContextMenuStrip contextMenuDocView;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButtonCheckIn;
        private System.Windows.Forms.ToolStripMenuItem checkInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkInAssignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem assignToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem createFolderToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripCreateFolder;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonOpen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButtonView;
        private System.Windows.Forms.ToolStripButton toolStripButtonCheckOut;
        private System.ComponentModel.BackgroundWorker populateTreeBackgroundWorker;
        private System.ComponentModel.BackgroundWorker genericBackgroundWorker;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocViewCtrl));
            this.treeView = new System.Windows.Forms.TreeView();
            this.contextMenuDocView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonOpen = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripButtonView = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCheckOut = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonCheckIn = new System.Windows.Forms.ToolStripDropDownButton();
            this.checkInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkInAssignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.assignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripDropDownSelector = new System.Windows.Forms.ToolStripDropDownButton();
            this.allDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripCreateFolder = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listViewHistory = new System.Windows.Forms.ListView();
            this.columnHeader = new System.Windows.Forms.ColumnHeader();
            this.getHistoryBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.populateTreeBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.genericBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.contextMenuDocView.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.treeView.HideSelection = false;
            this.treeView.LabelEdit = true;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Margin = new System.Windows.Forms.Padding(0);
            this.treeView.Name = "treeView";
            this.treeView.ShowNodeToolTips = true;
            this.treeView.Size = new System.Drawing.Size(380, 219);
            this.treeView.TabIndex = 0;
            this.treeView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseClick);
            this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            this.treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_BeforeLabelEdit);
            this.treeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView_BeforeSelect);
            this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpand);
            // 
            // contextMenuDocView
            // 
            this.contextMenuDocView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.refreshToolStripMenuItem,
            this.createFolderToolStripMenuItem});
            this.contextMenuDocView.Name = "contextMenuDocView";
            this.contextMenuDocView.Size = new System.Drawing.Size(145, 48);
            this.contextMenuDocView.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuDocView_ItemClicked);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.refreshToolStripMenuItem.Tag = "1";
            this.refreshToolStripMenuItem.Text = "Refresh";
            // 
            // createFolderToolStripMenuItem
            // 
            this.createFolderToolStripMenuItem.Name = "createFolderToolStripMenuItem";
            this.createFolderToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.createFolderToolStripMenuItem.Tag = "2";
            this.createFolderToolStripMenuItem.Text = "Create Folder";
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.toolStrip, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.splitContainer1, 0, 1);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 2;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 77.77778F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(400, 350);
            this.tableLayoutPanel.TabIndex = 1;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonOpen,
            this.toolStripButtonCheckIn,
            this.toolStripSeparator1,
            this.toolStripDropDownSelector,
            this.toolStripSeparator2,
            this.toolStripCreateFolder});
            this.toolStrip.Location = new System.Drawing.Point(10, 0);
            this.toolStrip.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(380, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "PS-Team document management";
            // 
            // toolStripDropDownButtonOpen
            // 
            this.toolStripDropDownButtonOpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonView,
            this.toolStripButtonCheckOut});
            this.toolStripDropDownButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonOpen.Image")));
            this.toolStripDropDownButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonOpen.Name = "toolStripDropDownButtonOpen";
            this.toolStripDropDownButtonOpen.Size = new System.Drawing.Size(74, 22);
            this.toolStripDropDownButtonOpen.Text = "Open...";
            // 
            // toolStripButtonView
            // 
            this.toolStripButtonView.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripButtonView.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonView.Image")));
            this.toolStripButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonView.Name = "toolStripButtonView";
            this.toolStripButtonView.Size = new System.Drawing.Size(49, 20);
            this.toolStripButtonView.Text = "View";
            this.toolStripButtonView.Click += new System.EventHandler(this.toolStripButtonView_Click);
            // 
            // toolStripButtonCheckOut
            // 
            this.toolStripButtonCheckOut.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripButtonCheckOut.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCheckOut.Image")));
            this.toolStripButtonCheckOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCheckOut.Name = "toolStripButtonCheckOut";
            this.toolStripButtonCheckOut.Size = new System.Drawing.Size(77, 20);
            this.toolStripButtonCheckOut.Text = "Check Out";
            this.toolStripButtonCheckOut.Click += new System.EventHandler(this.toolStripButtonCheckOut_Click);
            // 
            // toolStripButtonCheckIn
            // 
            this.toolStripButtonCheckIn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.checkInToolStripMenuItem,
            this.checkInAssignToolStripMenuItem,
            this.assignToolStripMenuItem});
            this.toolStripButtonCheckIn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripButtonCheckIn.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonCheckIn.Image")));
            this.toolStripButtonCheckIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCheckIn.Name = "toolStripButtonCheckIn";
            this.toolStripButtonCheckIn.Size = new System.Drawing.Size(72, 22);
            this.toolStripButtonCheckIn.Text = "Save...";
            // 
            // checkInToolStripMenuItem
            // 
            this.checkInToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("checkInToolStripMenuItem.Image")));
            this.checkInToolStripMenuItem.Name = "checkInToolStripMenuItem";
            this.checkInToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.checkInToolStripMenuItem.Text = "Check In";
            this.checkInToolStripMenuItem.Click += new System.EventHandler(this.checkInToolStripMenuItem_Click);
            // 
            // checkInAssignToolStripMenuItem
            // 
            this.checkInAssignToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("checkInAssignToolStripMenuItem.Image")));
            this.checkInAssignToolStripMenuItem.Name = "checkInAssignToolStripMenuItem";
            this.checkInAssignToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.checkInAssignToolStripMenuItem.Text = "Check In && Assign";
            this.checkInAssignToolStripMenuItem.Click += new System.EventHandler(this.checkInAssignToolStripMenuItem_Click);
            // 
            // assignToolStripMenuItem
            // 
            this.assignToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("assignToolStripMenuItem.Image")));
            this.assignToolStripMenuItem.Name = "assignToolStripMenuItem";
            this.assignToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.assignToolStripMenuItem.Text = "Assign";
            this.assignToolStripMenuItem.Click += new System.EventHandler(this.assignToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripDropDownSelector
            // 
            this.toolStripDropDownSelector.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.allDocumentsToolStripMenuItem,
            this.myDocumentsToolStripMenuItem});
            this.toolStripDropDownSelector.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownSelector.Image")));
            this.toolStripDropDownSelector.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownSelector.Name = "toolStripDropDownSelector";
            this.toolStripDropDownSelector.Size = new System.Drawing.Size(95, 22);
            this.toolStripDropDownSelector.Text = "View Mode";
            // 
            // allDocumentsToolStripMenuItem
            // 
            this.allDocumentsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("allDocumentsToolStripMenuItem.Image")));
            this.allDocumentsToolStripMenuItem.Name = "allDocumentsToolStripMenuItem";
            this.allDocumentsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.allDocumentsToolStripMenuItem.Text = "All Documents";
            this.allDocumentsToolStripMenuItem.Click += new System.EventHandler(this.allDocumentsToolStripMenuItem_Click);
            // 
            // myDocumentsToolStripMenuItem
            // 
            this.myDocumentsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("myDocumentsToolStripMenuItem.Image")));
            this.myDocumentsToolStripMenuItem.Name = "myDocumentsToolStripMenuItem";
            this.myDocumentsToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            this.myDocumentsToolStripMenuItem.Text = "My Documents";
            this.myDocumentsToolStripMenuItem.Click += new System.EventHandler(this.myDocumentsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripCreateFolder
            // 
            this.toolStripCreateFolder.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCreateFolder.Image")));
            this.toolStripCreateFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCreateFolder.Name = "toolStripCreateFolder";
            this.toolStripCreateFolder.Size = new System.Drawing.Size(97, 22);
            this.toolStripCreateFolder.Text = "Create Folder";
            this.toolStripCreateFolder.Click += new System.EventHandler(this.toolStripCreateFolder_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(10, 35);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(10);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.treeView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.listViewHistory);
            this.splitContainer1.Size = new System.Drawing.Size(380, 305);
            this.splitContainer1.SplitterDistance = 219;
            this.splitContainer1.TabIndex = 3;
            // 
            // listViewHistory
            // 
            this.listViewHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader});
            this.listViewHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewHistory.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.listViewHistory.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewHistory.Location = new System.Drawing.Point(0, 0);
            this.listViewHistory.Margin = new System.Windows.Forms.Padding(0);
            this.listViewHistory.MultiSelect = false;
            this.listViewHistory.Name = "listViewHistory";
            this.listViewHistory.ShowGroups = false;
            this.listViewHistory.Size = new System.Drawing.Size(380, 82);
            this.listViewHistory.TabIndex = 3;
            this.listViewHistory.TabStop = false;
            this.listViewHistory.UseCompatibleStateImageBehavior = false;
            this.listViewHistory.View = System.Windows.Forms.View.SmallIcon;
            this.listViewHistory.Resize += new System.EventHandler(this.listViewHistory_Resize);
            this.listViewHistory.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewHistory_DrawItem);
            // 
            // getHistoryBackgroundWorker
            // 
            this.getHistoryBackgroundWorker.WorkerSupportsCancellation = true;
            this.getHistoryBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.getHistoryBackgroundWorker_DoWork);
            this.getHistoryBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.getHistoryBackgroundWorker_RunWorkerCompleted);
            // 
            // populateTreeBackgroundWorker
            // 
            this.populateTreeBackgroundWorker.WorkerSupportsCancellation = true;
            this.populateTreeBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.populateTreeBackgroundWorker_DoWork);
            this.populateTreeBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.populateTreeBackgroundWorker_RunWorkerCompleted);
            // 
            // genericBackgroundWorker
            // 
            this.genericBackgroundWorker.WorkerSupportsCancellation = true;
            this.genericBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.genericBackgroundWorker_DoWork);
            this.genericBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.genericBackgroundWorker_RunWorkerCompleted);
            // 
            // DocViewCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "DocViewCtrl";
            this.Size = new System.Drawing.Size(400, 350);
            this.contextMenuDocView.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
