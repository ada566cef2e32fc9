/*
 * Runs one document exchange against the service connector held by MasterCtrl and shows its
 * progress as a word-wrapped message list. The exchange is a download, an upload (a reply update,
 * a check-in, or both) or an error report. The host calls UpdateData, which starts a
 * BackgroundWorker whose DoWork calls Process with an optional wait handle; Process re-enables the
 * Close button and signals that handle in its finally block. Process posts text through PrintInfo
 * and PrintError into _infos and _errors, and RebuildMessageList redraws both lists into the list
 * view, with AddMessage wrapping each message. Byte counts from the connector arrive in
 * UpdateProgress, which writes the shared _progressData and repaints the one row whose text is the
 * progress tag; listViewInfo_DrawItem then paints that row as a bar. Downloaded file names are
 * cached per task code so a later download of the same document can reuse the file on disk.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ServiceModel;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Linq;
using System.ComponentModel;
using System.Threading;

#endregion

namespace beldeVan
{
    /// <summary>
    /// Implements IBaseCtrl so MasterCtrl can drive it like its other views. The OpMode passed to
    /// the constructor selects which branch of Process runs.
    /// </summary>
    internal class DocExchangeCtrl : UserControl, IBaseCtrl
    {
        #region Fields

        /// <summary>
        /// A message made of exactly this text becomes the progress row. AddMessage tags that item
        /// with _progressData, UpdateProgress finds it by its text, and DrawItem paints a bar in
        /// place of the text. The tag has no spaces, so word wrapping keeps it on one line.
        /// </summary>
        private const string PROGRESSBAR_TAG = "##progress_bar_tag##";

        // designer components
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnBack;
        private ListView listViewInfo;
        private ColumnHeader columnHeader;
        /// <summary>
        /// DoWork runs on a thread-pool thread, so every UI access made from Process goes through
        /// InvokeAction.
        /// </summary>
        private BackgroundWorker taskBackgroundWorker;

        // for synchronize filling operation activation
        private SyncObject _doSkipFilling = false;

        // images for error/warning and info messages
        protected ImageList _iconImages = new ImageList();

        // keep error messages
        protected List<string> _errors = new List<string>();

        // keep info messages
        protected List<string> _infos = new List<string>();

        /// <summary>
        /// Shared by two sides. The worker thread writes it in UpdateProgress under a lock on this
        /// object, and the UI paint in DrawItem reads it through the progress row's Tag.
        /// </summary>
        protected ProgressData _progressData = new ProgressData();

        /// <summary>
        /// Holds the transferred and total byte counts; GetWidth turns them into a pixel width for
        /// the bar.
        /// </summary>
        internal class ProgressData
        {
            internal long Maximum;
            internal long Value;

            internal int GetWidth(int width)
            {
                if (Maximum > 0 && Maximum > Value)
                {
                    // The product is formed in long before the division, so large byte counts keep
                    // their precision. Example: width 200, Value 250 and Maximum 1000 give
                    // 200*250/1000 = 50.
                    return (int)(width * Value / Maximum);
                }
                // When Value has reached or passed Maximum, the bar is clamped to the full width.
                if (Maximum > 0 && Maximum <= Value)
                {
                    return width;
                }
                // A Maximum of 0 or less means the total is unknown, as after UpdateProgress(0,
                // 0), so the bar is empty.
                return 0;
            }
        }

        // true means that the document should be checked out
        protected bool _doCheckOut = true;

        // indicates what kind of operation should be performed (for the upload operation)
        protected Operation _exchangeOperation = Operation.CHECKIN; // upload

        // map team's task code and file name
        protected Dictionary<string, string> _taskCodeFileNameMap = new Dictionary<string, string>();

        // information about the document/folder processing
        protected DocumentInfo _documentInfo = new DocumentInfo();

        // maintain the destination path to save 
        protected string _pathToSaveTemp = string.Empty;
        /// <summary>
        /// Stays empty until it is set or first read; the PathToSaveStorage getter then caches the
        /// temp path here.
        /// </summary>
        private string _pathToSaveStorage = string.Empty;

        // the file name and version ...
        protected string _fileName = string.Empty;
        protected int _version = -1;

        // Client's operation mode 
        protected OpMode _mode;

        // Reference to the MasterCtrl
        protected MasterCtrl _masterCtrl = null;

        // Do add reply info to document
        protected bool _doAddReplyInfo = false;
        #endregion

        #region Constructor / Destructor
        /// <summary>
        /// DOWNLOAD fetches a document. UPLOAD performs a reply update, a check-in, or both. ERROR
        /// only shows the connector's last error.
        /// </summary>
        public enum OpMode
        {
            DOWNLOAD = 0,
            UPLOAD,
            ERROR
        }

        public DocExchangeCtrl(MasterCtrl a_masterCtrl, OpMode a_mode)
        {
            _mode = a_mode;
            _masterCtrl = a_masterCtrl;

            // init the ui
            InitializeComponent();

            // Icons are added in this order so that, when both resources load, index 0 is the info
            // icon and index 1 the error icon. These match the index AddMessage receives: 0 for
            // _infos and 1 for _errors.
            _iconImages.ColorDepth = ColorDepth.Depth32Bit;
            _iconImages.ImageSize = new Size(16, 16);
            Stream imgWarnError = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.Info.ico");
            if (imgWarnError != null)
            {
                _iconImages.Images.Add(Image.FromStream(imgWarnError));
            }
            imgWarnError = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.Error.ico");
            if (imgWarnError != null)
            {
                _iconImages.Images.Add(Image.FromStream(imgWarnError));
            }

            // Both image lists point at the same 16x16 set; the list itself is shown in SmallIcon
            // view.
            listViewInfo.SmallImageList = _iconImages;
            listViewInfo.LargeImageList = _iconImages;
            
            // adjust the listView
            if (listViewInfo.Columns != null && listViewInfo.Columns.Count > 0)
            {
                // This is only the initial column sizing; listViewInfo_SizeChanged later sets the
                // width from the control's width.
                listViewInfo.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a one-column table with the message list in the top 90% row and the
        /// Close button in the bottom 10%. The Information and Error groups are added in that order
        /// because AddMessage indexes Groups by 0 and 1. OwnerDraw is on so listViewInfo_DrawItem
        /// can paint the progress row, and the list is disabled and kept out of the tab order.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewGroup listViewGroupInfo = new ListViewGroup("Information", HorizontalAlignment.Left);
            ListViewGroup listViewGroupError = new ListViewGroup("Error", HorizontalAlignment.Left);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.btnBack = new Button();
            this.listViewInfo = new ListView();
            this.columnHeader = new ColumnHeader();
            this.taskBackgroundWorker = new BackgroundWorker();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnBack, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.listViewInfo, 0, 0);
            this.tableLayoutPanel1.Location = new Point(4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 10F));
            this.tableLayoutPanel1.Size = new Size(265, 241);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.None;
            this.btnBack.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.btnBack.Location = new Point(95, 219);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(75, 19);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "Close";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // listViewInfo
            // 
            this.listViewInfo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listViewInfo.Columns.AddRange(new ColumnHeader[] { this.columnHeader });
            this.listViewInfo.Enabled = false;
            this.listViewInfo.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.listViewInfo.GridLines = true;
            listViewGroupInfo.Header = "Information";
            listViewGroupInfo.Name = "listViewGroupInfo";
            listViewGroupError.Header = "Error";
            listViewGroupError.Name = "listViewGroupError";
            this.listViewInfo.Groups.AddRange(new ListViewGroup[] { listViewGroupInfo, listViewGroupError });
            this.listViewInfo.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewInfo.Location = new Point(10, 10);
            this.listViewInfo.Margin = new Padding(10);
            this.listViewInfo.Name = "listViewInfo";
            this.listViewInfo.OwnerDraw = true;
            this.listViewInfo.Size = new Size(245, 196);
            this.listViewInfo.TabIndex = 2;
            this.listViewInfo.TabStop = false;
            this.listViewInfo.UseCompatibleStateImageBehavior = false;
            this.listViewInfo.View = View.SmallIcon;
            this.listViewInfo.DrawItem += new DrawListViewItemEventHandler(this.listViewInfo_DrawItem);
            this.listViewInfo.SizeChanged += new EventHandler(this.listViewInfo_SizeChanged);
            // 
            // taskBackgroundWorker
            // 
            this.taskBackgroundWorker.WorkerSupportsCancellation = true;
            this.taskBackgroundWorker.DoWork += new DoWorkEventHandler(this.taskBackgroundWorker_DoWork);
            // 
            // DocExchangeCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CausesValidation = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DocExchangeCtrl";
            this.Size = new Size(272, 248);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties
        /// <summary>
        /// Selects the save folder through PathToSave and decides how Process treats a download.
        /// True saves into the storage path and marks the document as checked out on the server;
        /// false saves a read copy in the temp path.
        /// </summary>
        public bool DoCheckOut
        {
            get { return _doCheckOut; }
            set { _doCheckOut = value; }
        }
        public bool DoAddReplyInfo
        {
            get { return _doAddReplyInfo; }
            set { _doAddReplyInfo = value; }
        }

        /// <summary>
        /// Read by the upload branch of Process: REPLY runs the assignee and reply update, and the
        /// CHECKIN bit runs the file upload.
        /// </summary>
        public Operation ExchangeOperation
        {
            get { return _exchangeOperation; }
            set { _exchangeOperation = value; }
        }

        /// <summary>
        /// Process may replace this object. It is refreshed by ref through GetDocumentInfo, swapped
        /// for a document found in the file's properties, or swapped for a matching folder
        /// sub-item. Read it back after the operation instead of keeping the instance that was
        /// passed in.
        /// </summary>
        public DocumentInfo DocumentForProcessing
        {
            get { return _documentInfo; }
            set { _documentInfo = value; }
        }

        /// <summary>
        /// Resolves the system temp folder lazily on first read and caches it. The setter ignores
        /// null or empty values and adds a missing trailing backslash. GetFileInfo relies on that
        /// backslash because it joins folder and file name by plain concatenation.
        /// </summary>
        public string PathToSaveTemp
        {
            get
            {
                if (string.IsNullOrEmpty(_pathToSaveTemp))
                {
                    try
                    {
                        // The permission set is asserted only around GetTempPath, which needs file
                        // and environment access, and is reverted right after it.
                        PermissionSet ps = new PermissionSet(PermissionState.Unrestricted);

                        ps.AddPermission(new FileIOPermission(PermissionState.Unrestricted));
                        ps.AddPermission(new EnvironmentPermission(PermissionState.Unrestricted));
                        ps.Assert();

                        _pathToSaveTemp = Path.GetTempPath();

                        PermissionSet.RevertAssert();
                    }
                    catch
                    {
                        // Any exception from the assert or the lookup leaves the root of drive C
                        // as the folder.
                        _pathToSaveTemp = @"c:\";
                    }
                }

                return _pathToSaveTemp;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _pathToSaveTemp = value;
                    // Example: D:\docs is stored as D:\docs\.
                    if (!_pathToSaveTemp.EndsWith(@"\"))
                    {
                        _pathToSaveTemp += @"\";
                    }
                }
            }
        }

        /// <summary>
        /// Falls back to PathToSaveTemp when unset and copies that value into the field. After that
        /// first read, a later change to PathToSaveTemp no longer affects this path unless a
        /// storage path is assigned.
        /// </summary>
        public string PathToSaveStorage
        {
            get
            {
                if (string.IsNullOrEmpty(_pathToSaveStorage))
                {
                    _pathToSaveStorage = PathToSaveTemp;
                }

                return _pathToSaveStorage;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _pathToSaveStorage = value;
                    if (!_pathToSaveStorage.EndsWith(@"\"))
                    {
                        _pathToSaveStorage += @"\";
                    }
                }
            }
        }
        /// <summary>
        /// Routes both reads and writes to the temp path for read copies and to the storage path
        /// for check-outs, according to _doCheckOut.
        /// </summary>
        public string PathToSave
        {
            get
            {
                if (!_doCheckOut)
                {
                    return PathToSaveTemp;
                }

                return PathToSaveStorage;
            }
            set
            {
                if (!_doCheckOut)
                {
                    PathToSaveTemp = value;
                    return;
                }

                PathToSaveStorage = value;
            }
        }

        /// <summary>
        /// Returns null when _fileName does not exist in the current PathToSave. This includes the
        /// time before any download has set _fileName, since the bare folder path is not a file.
        /// </summary>
        public FileInfo FileInfo
        {
            get { return GetFileInfo(_fileName); }
        }

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Skips a message that matches the most recent info entry once both are lowercased and
        /// stripped of spaces; for example, 'Saved At X' after 'saved at x' is dropped. Only the
        /// last entry is compared. Every accepted message rebuilds the whole list.
        /// </summary>
        protected void PrintInfo(string a_msg)
        {
            if (!string.IsNullOrEmpty(a_msg))
            {
                if (_infos.Count > 0 && string.Compare(_infos.Last().ToLower().Replace(" ", ""), a_msg.ToLower().Replace(" ", "")) == 0)
                {
                    return;
                }
                _infos.Add(a_msg);

                RebuildMessageList();
            }
        }

        /// <summary>
        /// Follows the same duplicate rule as PrintInfo, but for the error list; it is public so
        /// callers outside can add errors to this view.
        /// </summary>
        public void PrintError(string a_msg)
        {
            if (!string.IsNullOrEmpty(a_msg))
            {
                if (_errors.Count > 0 && string.Compare(_errors.Last().ToLower().Replace(" ", ""), a_msg.ToLower().Replace(" ", "")) == 0)
                {
                    return;
                }
                _errors.Add(a_msg);

                RebuildMessageList();
            }
        }

        /// <summary>
        /// Empties the visible items first and then both message lists, so the next
        /// RebuildMessageList starts from nothing.
        /// </summary>
        protected void ClearMessages()
        {
            listViewInfo.InvokeAction(delegate()
            {
                listViewInfo.Items.Clear();
                listViewInfo.Update();
            });

            _errors.Clear();
            _infos.Clear();
        }
        /// <summary>
        /// Looks for a_fileName directly inside PathToSave, which therefore depends on the current
        /// DoCheckOut value, and returns null when the file is absent.
        /// </summary>
        protected FileInfo GetFileInfo(string a_fileName)
        {
            string storageFullName = PathToSave;

            FileIOPermission fileIOPerm = new FileIOPermission(PermissionState.Unrestricted);
            // The assert covers File.Exists and the FileInfo constructor; both return paths revert
            // it before leaving.
            fileIOPerm.Assert();

            if (File.Exists(storageFullName + a_fileName))
            {
                FileInfo fi = new FileInfo(storageFullName + a_fileName);
                CodeAccessPermission.RevertAssert();
                return fi;
            }
            CodeAccessPermission.RevertAssert();
            return null;
        }

        #endregion

        #region IBaseCtrl Members

        /// <summary>
        /// Starts Process on the background worker with handle as its argument. Process sets the
        /// handle in its finally block, so a caller waiting on it is released on success, failure
        /// or an early return.
        /// </summary>
        public void UpdateData(EventWaitHandle handle, bool fullReinit)
        {
            taskBackgroundWorker.RunWorkerAsync(handle);
        }

        public bool IsResizable()
        {
            return true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Resets MasterCtrl's views to its current mode before raising the cancel notification.
        /// </summary>
        void btnBack_Click(object sender, EventArgs e)
        {
            if (_masterCtrl != null)
            {
                _masterCtrl.InitControlsByMode();
                _masterCtrl.SendOnCancel();
            }
        }

        /// <summary>
        /// Wrapping in AddMessage depends on the list's client width. A resize therefore rebuilds
        /// every message before the column is stretched to the list width minus the 3D border.
        /// </summary>
        private void listViewInfo_SizeChanged(object sender, EventArgs e)
        {
            listViewInfo.InvokeAction(delegate()
            {
                RebuildMessageList();

                // adjust the listView
                if (listViewInfo.Columns != null && listViewInfo.Columns.Count > 0)
                {
                    listViewInfo.Columns[0].Width = listViewInfo.Width - SystemInformation.Border3DSize.Width;                   
                }
            });
        }

        /// <summary>
        /// Clears the items, then re-adds all info messages under group and icon 0, followed by all
        /// errors under group and icon 1. _doSkipFilling turns a nested call made while filling
        /// into a no-op. Exceptions from the fill are swallowed, so the flag is reset after every
        /// attempt.
        /// </summary>
        protected void RebuildMessageList()
        {
            listViewInfo.InvokeAction(delegate()
            {
                // synchronization
                lock (_doSkipFilling)
                {
                    if (!_doSkipFilling)
                    {
                        _doSkipFilling = true;
                        try
                        {
                            listViewInfo.InvokeAction(delegate()
                                {
                                    listViewInfo.Items.Clear();
                                    // first, fill info messages
                                    for (int i = 0; i < _infos.Count; ++i)
                                    {
                                        AddMessage(_infos[i], 0);
                                    }

                                    // second, fill error messages
                                    for (int i = 0; i < _errors.Count; ++i)
                                    {
                                        AddMessage(_errors[i], 1);
                                    }
                                });
                        }
                        catch
                        {
                        }
                        _doSkipFilling = false;
                    }
                }
            });
        }

        /// <summary>
        /// Wraps a message greedily. Words split on spaces and line breaks are appended one at a
        /// time and measured with the list's font against the client width minus the icon. When a
        /// line reaches that width, the last word is put back and the line so far becomes one item.
        /// Only the first item of a message gets the icon, and every item goes into the same group.
        /// </summary>
        private void AddMessage(string a_msg, int a_i)
        {
            if (string.IsNullOrEmpty(a_msg))
                return;

            try
            {
                using (Graphics g = listViewInfo.CreateGraphics())
                {
                    Rectangle availableWidthRect = listViewInfo.ClientRectangle;

                    // get width for displaying text
                    int listWidth = availableWidthRect.Width;
                    if (listViewInfo.SmallImageList != null)
                    {
                        // Reserves the icon width plus 2 pixels; for example, a 240-pixel client
                        // width with 16-pixel icons leaves 222 pixels for text.
                        listWidth -= listViewInfo.SmallImageList.ImageSize.Width + 2;
                    }
                    float fWidth = listWidth;

                    string[] words = a_msg.Split(new char[] { ' ', '\n', '\r' });
                    string line = string.Empty;
                    string prevLine = string.Empty;
                    float lineWidth;
                    int iWd = 0;
                    bool wasAdded = false;

                    // Example with words A B C, where ' A B' fits and ' A B C' does not. After C
                    // is measured, the line reverts to ' A B', iWd steps back to C, and ' A B' is
                    // emitted. The next pass starts a fresh line with C, which is emitted because
                    // it is the last word.
                    while (iWd < words.Length)
                    {
                        prevLine = line;
                        line += " " + words[iWd].Trim();
                        iWd += 1;

                        SizeF strSize = g.MeasureString(line, listViewInfo.Font);
                        lineWidth = strSize.Width;

                        if (lineWidth >= fWidth)
                        {
                            // A word that is too wide on its own has no earlier text to fall back
                            // to, so it is emitted alone as its own item.
                            if (!string.IsNullOrEmpty(prevLine))
                            {
                                line = prevLine;
                                --iWd;
                            }
                        }
                        else
                        {
                            // Words keep being added while the line fits. The last word falls
                            // through here so the remaining text is emitted.
                            if (iWd < words.Length)
                            {
                                continue;
                            }
                        }

                        if (!string.IsNullOrEmpty(line))
                        {
                            ListViewItem item;

                            if (!wasAdded)
                            {
                                wasAdded = true;
                                item = new ListViewItem(line.Trim(), a_i);
                            }
                            else
                            {
                                item = new ListViewItem(line.Trim());
                            }
                            // a_i doubles as the group index: 0 is Information and 1 is Error.
                            item.Group = listViewInfo.Groups[a_i];

                            // the text contains tag for the progress bar
                            if (item.Text == PROGRESSBAR_TAG)
                            {
                                // This tag makes DrawItem paint the row as a progress bar. All
                                // other rows keep a null Tag and are drawn by default.
                                item.Tag = _progressData;
                            }
                            else // make it easier to see long messages
                            {
                                item.ToolTipText = item.Text;
                            }
                            this.listViewInfo.InvokeAction(delegate()
                                {
                                    listViewInfo.Items.Add(item);
                                });

                            line = string.Empty;
                        }
                    }
                    g.Dispose();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs the selected operation on the worker thread. Close is disabled while it runs. The
        /// finally block re-enables it and sets handle on every exit, including the early returns
        /// below.
        /// </summary>
        private void Process(EventWaitHandle handle)
        {
            try
            {
                btnBack.InvokeAction(delegate()
                {
                    btnBack.Enabled = false;
                });

                ClearMessages();
                // Sets the mode MasterCtrl returns to afterwards. The authentication branches
                // below change it to LOGON when MasterCtrl is not displaying messages itself.
                _masterCtrl.PrevMode = Mode.DOCUMENT_VIEW;

                #region Download Operation
                if (_mode == OpMode.DOWNLOAD)
                {
                    if (_documentInfo != null)
                    {
                        PrintInfo(string.Format(Messages.Performing_Download_Operation, _documentInfo.GetFullTaskCode()));
                    }

                    // check existence of chosen file on the disk
                    if (_masterCtrl != null && !_documentInfo.IsFolder)
                    {
                        string fileName = string.Empty;
                        // The cache key is the lowercased full task code for a read copy and the
                        // plain TaskCode for a check-out, so the two kinds of download are looked
                        // up under these two keys.
                        string taskGuid = _documentInfo.GetFullTaskCode().ToLower();
                        if (_doCheckOut)
                        {
                            taskGuid = _documentInfo.TaskCode;
                        }

                        // A cached name is reused only if the file still exists and is not empty.
                        // A missing map entry, a missing file or an empty file leads to a fresh
                        // download.
                        if (_taskCodeFileNameMap.TryGetValue(taskGuid, out fileName))
                        {
                            FileInfo fileInfo = GetFileInfo(fileName);
                            if (fileInfo == null)
                            {
                                // The file is gone, so its map entry is dropped and the download
                                // below runs.
                                _taskCodeFileNameMap.Remove(taskGuid);
                            }
                            else
                            {
                                // file is empty (there was an error while downloading) 
                                // => it can be removed and downloaded again
                                if (fileInfo.Length == 0)
                                {
                                    _taskCodeFileNameMap.Remove(taskGuid);
                                    try
                                    {
                                        fileInfo.Delete();
                                    }
                                    catch (Exception e)
                                    {
                                        // If the empty file cannot be deleted, the error is shown
                                        // and the download is still attempted.
                                        _masterCtrl.DisplayError(Messages.File_Cannot_Replace + Utils.GetExceptionMessageBrief(e), this);
                                    }
                                }
                                else
                                {
                                    // An existing non-empty copy is reported to MasterCtrl
                                    // instead of downloading it again.
                                    PrintInfo(string.Format(Messages.Document_Saved_At, fileInfo.FullName));
                                    _fileName = fileName;
                                    _masterCtrl.SendOnFileDownloaded(fileInfo.FullName, !_doCheckOut);
                                    // Returning here skips the server entirely; the finally block
                                    // still re-enables Close and signals the handle.
                                    return;
                                }
                            }
                        }

                        // get version for downloading
                        if (_masterCtrl.ServiceConnector != null)
                        {
                            #region Get document information

                            // Only a check-out refreshes the document info and reports a lock held
                            // by another user, compared case-insensitively with the login. These
                            // branches only display messages and do not return, so the download
                            // below follows in each case.
                            if (_doCheckOut)
                            {
                                PSTeamConnector.ErrorCode ec = _masterCtrl.ServiceConnector.GetDocumentInfo(ref _documentInfo, false);
                                if (ec == PSTeamConnector.ErrorCode.FAILED_AUTH)
                                {
                                    if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                                    {
                                        _masterCtrl.DisplayError();
                                        if (!_masterCtrl.DisplayMessages)
                                        {
                                            _masterCtrl.PrevMode = Mode.LOGON;
                                        }
                                    }
                                }
                                else if (ec != PSTeamConnector.ErrorCode.OK)
                                {
                                    _masterCtrl.DisplayError(_masterCtrl.ServiceConnector.LastError, this);
                                }
                                else if (_documentInfo.IsCheckedOut && string.Compare(_documentInfo.VersionInfo.CheckOutInfo.Whom, _masterCtrl.ServiceConnector.UserLogin, true) != 0)
                                {
                                    string msgErr = string.Format(Messages.User_Cannot_Check_Out_Document, _masterCtrl.ServiceConnector.UserLogin, _documentInfo.TaskCode,
                                                                     _documentInfo.VersionInfo.CheckOutInfo.Whom, _documentInfo.VersionInfo.CheckOutInfo.When, _documentInfo.VersionInfo.CheckOutInfo.Till);
                                    _masterCtrl.DisplayError(msgErr, this);
                                }
                            }

                            // set file name
                            string fullName = this.PathToSave;

                            #endregion

                            #region Download file

                            // A FileVersion of -1 or lower names no specific version, so the
                            // message refers to the latest one.
                            string versionLine = _documentInfo.VersionInfo.FileVersion > -1 ? string.Format(Messages.Version_Num, _documentInfo.VersionInfo.FileVersion) : Messages.Last_Version;
                            // The earlier 'performing download' line is cleared so the list shows
                            // only this download's status and the progress row.
                            ClearMessages();
                            PrintInfo(string.Format(Messages.Downloading_Document, _documentInfo.TaskCode, versionLine));
                            PrintInfo(PROGRESSBAR_TAG);
                            // A Maximum of 0 makes GetWidth return 0, so the bar starts empty
                            // until the connector reports byte counts.
                            UpdateProgress(0, 0);

                            // fullName goes in as the target folder and is read back by ref as the
                            // saved file's path. UpdateProgress receives the transferred and total
                            // bytes during the transfer.
                            PSTeamConnector.ErrorCode er = _masterCtrl.ServiceConnector.GetDocument(_documentInfo, !_doCheckOut, UpdateProgress, ref fullName);
                            if (er == PSTeamConnector.ErrorCode.FAILED_AUTH)
                            {
                                if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                                {
                                    _masterCtrl.DisplayError();
                                    if (!_masterCtrl.DisplayMessages)
                                    {
                                        _masterCtrl.PrevMode = Mode.LOGON;
                                    }
                                    // An authentication failure that carries a message ends the
                                    // operation; without a message, nothing further happens in
                                    // this branch.
                                    return;
                                }
                            }
                            else if (er == PSTeamConnector.ErrorCode.OK)
                            {
                                // Takes the text after the last backslash. Example: C:\tmp\a.docx
                                // has its last backslash at index 6, so ind is 7 and the name is
                                // a.docx. With no backslash ind is 0, and with a trailing
                                // backslash ind equals the length; both leave _fileName unchanged.
                                int ind = fullName.LastIndexOf('\\') + 1;
                                if (ind > 0 && ind < fullName.Length)
                                {
                                    _fileName = fullName.Substring(ind, fullName.Length - ind);
                                }

                                // Caches the name under the same key checked above, so the next
                                // download of this document can reuse the file.
                                _taskCodeFileNameMap[taskGuid] = _fileName;
                                PrintInfo(string.Format(Messages.Document_Saved_At, fullName));

                                // mark the checked out document as started
                                if (_doCheckOut)
                                {
                                    // Marks the document as checked out on the server, with a
                                    // start time of now in UTC and a due time seven days later.
                                    Dictionary<string, object> statusAttributes = new Dictionary<string, object>(2);
                                    statusAttributes["documentstatus"] = (byte)DocumentInfo.DocumentStatus.CHECKED_OUT;
                                    DateTime startDate = DateTime.UtcNow;
                                    statusAttributes["documentstartdate"] = startDate;
                                    statusAttributes["documentduedate"] = startDate.AddDays(7);
                                    string taskCode = _documentInfo.TaskCode;
                                    er = _masterCtrl.ServiceConnector.UpdateDocument(ref taskCode, statusAttributes);
                                    if (er == PSTeamConnector.ErrorCode.FAILED_AUTH)
                                    {
                                        if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                                        {
                                            _masterCtrl.DisplayError();
                                            if (!_masterCtrl.DisplayMessages)
                                            {
                                                _masterCtrl.PrevMode = Mode.LOGON;
                                            }
                                        }
                                    }
                                    else if (er == PSTeamConnector.ErrorCode.FAILED_CALL_METHOD)
                                    {
                                        // A failed status update is reported as info only.
                                        // SendOnFileDownloaded below still runs because the file
                                        // itself was saved.
                                        PrintInfo(_masterCtrl.ServiceConnector.LastError);
                                    }
                                }

                                _masterCtrl.SendOnFileDownloaded(fullName, !_doCheckOut);
                            }
                            else
                            {
                                _masterCtrl.DisplayError(_masterCtrl.ServiceConnector.LastError, this);
                            }

                            #endregion
                        }
                        else
                        {
                            // Without a service connector nothing can be fetched, so a generic
                            // error is shown and the method returns.
                            _masterCtrl.DisplayError(Messages.Unspecified_Error, this);
                            return;
                        }
                    }
                    else
                    {
                        // Folders are reported as errors; only single documents can be downloaded.
                        PrintError(string.Format(Messages.Cannot_Download_Folder, _documentInfo.DisplayName));
                    }
                }
                #endregion
                #region Upload Operation
                else if (_mode == OpMode.UPLOAD)
                {
                    #region Update Document Operation
                    // Applies the reply to the document addressed by type and id only, because the
                    // version parsed from TaskCode is left out of documentTaskGuid. Example: type
                    // T, id 5 and version 3 give T#5.
                    if (_exchangeOperation == Operation.REPLY && _documentInfo != null)
                    {
                        string objType = string.Empty;
                        int id = 0;
                        int version = 0;
                        string tags = string.Empty;

                        DocumentInfo.Parse(_documentInfo.TaskCode, out objType, out id, out version, out tags);
                        string documentTaskGuid = string.Format("{0}#{1}", objType, id);
                        PSTeamConnector.ErrorCode ec = PSTeamConnector.ErrorCode.OK;
                        if (!string.IsNullOrEmpty(documentTaskGuid) && !documentTaskGuid.EndsWith("#"))
                        {
                            #region Get document information
                            DocumentInfo updDoc = new DocumentInfo(documentTaskGuid);
                            ec = _masterCtrl.ServiceConnector.GetDocumentInfo(ref updDoc, false);
                            if (ec == PSTeamConnector.ErrorCode.FAILED_AUTH)
                            {
                                if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                                {
                                    _masterCtrl.DisplayError();
                                    if (!_masterCtrl.DisplayMessages)
                                    {
                                        _masterCtrl.PrevMode = Mode.LOGON;
                                    }
                                }
                            }
                            else if (ec == PSTeamConnector.ErrorCode.FAILED_CALL_METHOD)
                            {
                                PrintError(_masterCtrl.ServiceConnector.LastError);
                            }
                            #endregion
                            else
                            {
                                #region Change List of assignees and update the document
                                Dictionary<string, object> attributes = new Dictionary<string, object>(2);

                                string[] removedAssignees = null; // will be composed, no need initialize
                                string[] addedAssignees = null; // will be composed, no need initialize

                                // Compares the server's assignees with those in the reply data,
                                // producing the names to remove and the names to add. Each list is
                                // sent only when it is not empty, and the reply text only when it
                                // is not blank.
                                Utils.ComposeLists(updDoc.TaskData.AssigneesList, _masterCtrl.ReplyData.AssigneesList, out removedAssignees, out addedAssignees);
                                if (removedAssignees.Length > 0)
                                {
                                    attributes["RemovedAssignees"] = removedAssignees;
                                }
                                if (addedAssignees.Length > 0)
                                {
                                    attributes["AddedAssignees"] = addedAssignees;
                                }
                                if (!string.IsNullOrEmpty(_masterCtrl.ReplyData.ReplyText.Trim()))
                                {
                                    attributes["ReplyText"] = _masterCtrl.ReplyData.ReplyText;
                                }

                                ec = _masterCtrl.ServiceConnector.UpdateDocument(ref documentTaskGuid, attributes);
                                if (ec == PSTeamConnector.ErrorCode.FAILED_AUTH)
                                {
                                    if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                                    {
                                        _masterCtrl.DisplayError();
                                        if (!_masterCtrl.DisplayMessages)
                                        {
                                            _masterCtrl.PrevMode = Mode.LOGON;
                                        }
                                    }
                                }
                                else if (ec == PSTeamConnector.ErrorCode.FAILED_CALL_METHOD)
                                {
                                    PrintError(_masterCtrl.ServiceConnector.LastError);
                                }
                                else
                                {
                                    PrintInfo(string.Format(Messages.Document_Updated, documentTaskGuid));
                                }
                                #endregion
                            }
                        }
                    }
                    #endregion

                    #region Check-In Operation
                    // Tests the CHECKIN bit rather than equality. Any operation value carrying
                    // that bit also uploads, after the reply update above when both apply.
                    if (_masterCtrl != null && (_exchangeOperation & Operation.CHECKIN) == Operation.CHECKIN)
                    {
                        if (_documentInfo != null)
                        {
                            PrintInfo(string.Format(Messages.Performing_Upload_Operation, _documentInfo.GetFullTaskCode()));
                        }

                        #region Check whether opened file and file in object are the same and synchronize information
                        // The file to upload comes from MasterCtrl; an empty path goes to the
                        // error branch instead.
                        string filePathForUpload = _masterCtrl.GetFilePathForUpload();
                        if (!string.IsNullOrEmpty(filePathForUpload))
                        {
                            PrintInfo(string.Format(Messages.Processing_File, filePathForUpload));

                            // Reads the file's PSTeam ID property. An id plus its version, or -1
                            // when no version is present, forms a task code such as X#-1. The
                            // resulting DocumentInfo replaces the selected item only when its type
                            // includes DOCUMENT, so an edited copy is uploaded back to the
                            // document it came from.
                            using (PropertyAccessor accessor = new PropertyAccessor(filePathForUpload))
                            {
                                // read information about PSTeam Document from file properties
                                object prop = accessor.GetProperty(PropertyAccessor.PROPERTY_PSTEAM_ID);
                                if (prop != null && prop.GetType() == typeof(string))
                                {
                                    Dictionary<string, string> tmp = Utils.ParsePSTeamIDProperty(prop as string);
                                    string id;
                                    if (tmp.TryGetValue("id", out id))
                                    {
                                        string version;
                                        if (!tmp.TryGetValue("version", out version))
                                        {
                                            version = "-1";
                                        }
                                        id += string.Format("#{0}", version);
                                        DocumentInfo newDoc = new DocumentInfo(id);
                                        if ((newDoc.DocumentType & DocumentInfo.DocType.DOCUMENT) == DocumentInfo.DocType.DOCUMENT)
                                        {
                                            _documentInfo = newDoc;
                                        }
                                    }
                                }
                                accessor.Dispose();
                            }
                            #endregion

                            #region Get information of values: DocType, ParentObjected, ExchangeFile

                            #region Get document information
                            // Refreshes whichever document was chosen. Unlike the download path,
                            // authentication and call failures end the upload here.
                            PSTeamConnector.ErrorCode ec = _masterCtrl.ServiceConnector.GetDocumentInfo(ref _documentInfo, false);
                            if (ec == PSTeamConnector.ErrorCode.FAILED_AUTH)
                            {
                                if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                                {
                                    _masterCtrl.DisplayError();
                                    if (!_masterCtrl.DisplayMessages)
                                    {
                                        _masterCtrl.PrevMode = Mode.LOGON;
                                    }
                                }
                                return;
                            }
                            else if (ec == PSTeamConnector.ErrorCode.FAILED_CALL_METHOD)
                            {
                                PrintError(_masterCtrl.ServiceConnector.LastError);
                                return;
                            }
                            #endregion

                            // A lock held by another user is displayed, but the upload continues
                            // to SaveDocument. Fast-view versions are not checked.
                            if (!_documentInfo.IsFolder && _documentInfo.IsCheckedOut && !_documentInfo.VersionInfo.IsFastView )
                            {
                                if (string.Compare(_documentInfo.VersionInfo.CheckOutInfo.Whom, _masterCtrl.ServiceConnector.UserLogin, true) != 0)
                                {
                                    string msgErr = string.Format(Messages.User_Cannot_Check_In_Document, _masterCtrl.ServiceConnector.UserLogin, _documentInfo.TaskCode,
                                                                     _documentInfo.VersionInfo.CheckOutInfo.Whom, _documentInfo.VersionInfo.CheckOutInfo.When, _documentInfo.VersionInfo.CheckOutInfo.Till);
                                    _masterCtrl.DisplayError(msgErr, this);
                                }
                            }

                            string msg = string.Empty;
                            // When the target is a folder with sub-items, the code looks for
                            // non-folder sub-items whose name equals the uploaded file's name,
                            // ignoring case.
                            if (_documentInfo.IsFolder && !_documentInfo.HasEmptySubItems)
                            {
                                string fileName = Path.GetFileName(filePathForUpload);
                                if (!string.IsNullOrEmpty(fileName))
                                {
                                    List<DocumentInfo> lst = new List<DocumentInfo>();
                                    for (int i = 0; i < _documentInfo.SubItems.Count; ++i)
                                    {
                                        if (!_documentInfo.SubItems[i].IsFolder &&
                                            string.Compare(_documentInfo.SubItems[i].Name, fileName, true) == 0)
                                        {
                                            lst.Add(_documentInfo.SubItems[i]);
                                        }
                                    }
                                    if (lst.Count > 0)
                                    {
                                        if (lst.Count == 1)
                                        {
                                            if (!_masterCtrl.DisplayQuestion(string.Format(Messages.Folder_Already_Contains_Document, _documentInfo.Name, _documentInfo.TaskCode,
                                                        lst[0].Name, lst[0].TaskCode)))
                                            {
                                                // Declining the question uploads onto the single
                                                // matching document instead of adding a new one;
                                                // accepting keeps the folder as the target.
                                                _documentInfo = lst[0];
                                            }
                                        }
                                        else
                                        {
                                            string msgDocuments = string.Empty;
                                            for (int i = 0; i < lst.Count; ++i)
                                            {
                                                msgDocuments += string.Format("{0}\n", lst[i].TaskCode);
                                            }
                                            string question = string.Format(Messages.Folder_Contains_Several_Documents, _documentInfo.Name, _documentInfo.TaskCode, fileName, msgDocuments);
                                            // With several matches no single document can be
                                            // chosen. A false answer cancels the upload and
                                            // records the cancellation text in LastError.
                                            if (!_masterCtrl.DisplayQuestion(question))
                                            {
                                                _masterCtrl.ServiceConnector.LastError = Messages.Operation_Is_Cancelled + "\n" + question + "\n" + Messages.To_Update_The_Existed_Document;
                                                PrintError(_masterCtrl.ServiceConnector.LastError);
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion

                            #region Call SaveFile

                            // Reply data is sent only when the operation is something other than a
                            // plain CHECKIN.
                            ReplyData reply = null;
                            if (_exchangeOperation != Operation.CHECKIN && _masterCtrl != null)
                            {
                                reply = _masterCtrl.ReplyData;
                            }

                            // The progress row is added right before SaveDocument so
                            // UpdateProgress has an item to repaint.
                            PrintInfo(PROGRESSBAR_TAG);

                            // msg receives text from the connector, which is included in the
                            // check-in success message.
                            ec = _masterCtrl.ServiceConnector.SaveDocument(filePathForUpload, _documentInfo, reply, UpdateProgress, out msg);
                            if (ec == PSTeamConnector.ErrorCode.FAILED_AUTH)
                            {
                                if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                                {
                                    _masterCtrl.DisplayError();
                                    if (!_masterCtrl.DisplayMessages)
                                    {
                                        _masterCtrl.PrevMode = Mode.LOGON;
                                    }
                                }
                                return;
                            }
                            else if (ec == PSTeamConnector.ErrorCode.FAILED_CALL_METHOD)
                            {
                                _masterCtrl.DisplayError(_masterCtrl.ServiceConnector.LastError, this);
                                return;
                            }

                            #endregion

                            // Fast-view documents report the uploaded version; other documents
                            // report a check-in together with the connector's message.
                            if (_documentInfo.IsFastView)
                            {
                                PrintInfo(string.Format(Messages.File_Successfully_Uploaded, filePathForUpload, _documentInfo.TaskCode, _documentInfo.VersionInfo.FileVersion, _masterCtrl.User));
                            }
                            else
                            {
                                PrintInfo(string.Format(Messages.File_Sucessfully_Checked_In, filePathForUpload, _masterCtrl.User, msg));
                            }
                            // Asks MasterCtrl to select the uploaded document by its task code.
                            _masterCtrl.DoSelect(_documentInfo.TaskCode);
                        }
                        else
                        {
                            // Reached only when filePathForUpload is empty, so the check-in
                            // file-name message is the one displayed.
                            string msg = string.Empty;
                            if (string.IsNullOrEmpty(filePathForUpload))
                            {
                                msg = Messages.Error_Check_In_File_Name;
                            }
                            _masterCtrl.DisplayError(msg, this);
                        }
                    }
                    #endregion
                }
                #endregion
                #region Error
                else if (_mode == OpMode.ERROR)
                {
                    // Error mode shows the connector's last error, or a generic message when it is
                    // empty; nothing is shown without a connector.
                    if (_masterCtrl != null && _masterCtrl.ServiceConnector != null)
                    {
                        if (!string.IsNullOrEmpty(_masterCtrl.ServiceConnector.LastError))
                        {
                            PrintError(_masterCtrl.ServiceConnector.LastError);
                        }
                        else
                        {
                            PrintError(Messages.Unspecified_Error);
                        }
                    }
                }
                #endregion
            }
            finally
            {
                btnBack.InvokeAction(delegate()
                {
                    btnBack.Enabled = true;
                });

                // if called from downloading task
                // inform that operation is finished
                if (handle != null)
                {
                    handle.Set();
                }
            }
        }

        /// <summary>
        /// The worker's argument is the wait handle passed to UpdateData. Any other argument
        /// becomes null, and then nothing is signaled.
        /// </summary>
        private void taskBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Process(e.Argument as EventWaitHandle);
        }

        /// <summary>
        /// Called by the connector while bytes move. The counts are stored under the same lock
        /// object DrawItem reads through, and only the progress row is repainted.
        /// </summary>
        private void UpdateProgress(long bytesTransferred, long bytesTotal)
        {
            lock (_progressData)
            {
                _progressData.Maximum = bytesTotal;
                _progressData.Value = bytesTransferred;

                // invalidate the region on the screen for redrawing
                this.listViewInfo.InvokeAction(delegate()
                {
                    for (int i = 0; i < listViewInfo.Items.Count; ++i)
                    {
                        if (listViewInfo.Items[i].Text == PROGRESSBAR_TAG)
                        {
                            Rectangle bound = listViewInfo.Items[i].Bounds;
                            // Uses the same geometry as DrawItem: shrink by the border height at
                            // top and bottom, lift by one border height, and move right past the
                            // icon plus 1 pixel. With a column, the width is cut by that offset on
                            // both sides; 16-pixel icons and a 245-pixel column give 245 - 17 - 17
                            // = 211.
                            bound.Inflate(0, -SystemInformation.BorderSize.Height);
                            bound.Y -= SystemInformation.BorderSize.Height;
                            int offset = _iconImages.ImageSize.Width + 1;
                            bound.Offset(offset, 0);

                            if (listViewInfo.Columns != null && listViewInfo.Columns.Count > 0)
                            {
                                bound.Width = listViewInfo.Columns[0].Width - offset - offset;
                            }

                            // Only the bar's rectangle is invalidated, so the rest of the list
                            // does not repaint on every callback.
                            listViewInfo.Invalidate(bound, true);
                            break;
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Rows with a null Tag draw normally. The row tagged with ProgressData gets a frame, a
        /// fill proportional to the transferred bytes, and the byte counts written over it.
        /// </summary>
        private void listViewInfo_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (e.Item.Tag == null)
            {
                e.DrawDefault = true;
                return;
            }

            // drawing progress bar
            ProgressData progData = e.Item.Tag as ProgressData;
            if (progData != null)
            {
                Rectangle rectRevert = e.Bounds;
                rectRevert.Inflate(0, -SystemInformation.BorderSize.Height);
                rectRevert.Y -= SystemInformation.BorderSize.Height;
                int offset = _iconImages.ImageSize.Width + 1;
                rectRevert.Offset(offset, 0);
                
                // adjust the listView
                if (listViewInfo.Columns != null && listViewInfo.Columns.Count > 0)
                {
                    rectRevert.Width = listViewInfo.Columns[0].Width - offset - offset;
                }

                // Without visual styles, as under Mono, the renderer throws; a plain frame and bar
                // stand in for it.
                bool styled = ProgressBarRenderer.IsSupported;
                if (styled)
                    ProgressBarRenderer.DrawHorizontalBar(e.Graphics, rectRevert);
                else
                    ControlPaint.DrawBorder3D(e.Graphics, rectRevert, Border3DStyle.SunkenOuter);
                Rectangle rectShow = rectRevert;
                rectShow.Inflate(-2, -2); // For the " |" effect, I wanted blue chunks separated with thin white gaps.

                // The filled part is scaled from the inner width; for example, an inner width of
                // 207 with Value 500 and Maximum 1000 gives 103 pixels.
                rectShow.Width = progData.GetWidth(rectShow.Width);

                if (styled)
                    ProgressBarRenderer.DrawHorizontalChunks(e.Graphics, rectShow);
                else
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, rectShow);
                // draw text under progress bar
                ListView list = (ListView)sender;
                // The byte counts are drawn across the whole bar area and centered vertically.
                // NoPrefix keeps an ampersand from being read as a mnemonic, and SingleLine is
                // added when the list wraps labels.
                TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter;
                if (list.LabelWrap)
                {
                    flags |= TextFormatFlags.SingleLine;
                }
                TextRenderer.DrawText(e.Graphics, string.Format(Messages.Bytes_Transfer, progData.Value.ToString(), progData.Maximum.ToString()), list.Font,
                                            rectRevert, list.ForeColor, flags);
            }
        }
        #endregion

    }
}
