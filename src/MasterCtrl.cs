/*
 * Drives the embedded panel: it holds one PSTeamConnector and five views, and the current mode
 * decides which view is visible. Connect and ProcessOperation move between modes through
 * InitControlsByMode, which records the previous mode so the exchange views can go back. The views
 * call the Send methods to reach the host's delegates, which prefer a *Handler property and fall
 * back to the plain-named one where one exists. Endpoint, User, Password and DisplayMessages live
 * in the connector, and the reply text and assignees in the current ReplyData, so those properties
 * forward instead of storing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace beldeVan
{
    /// <summary>
    /// The controller that the host and every view go through. It owns the service connector and
    /// one of each view (logon, document tree, download, upload, error), shows the view of the
    /// current mode, carries out the operations and passes the callbacks on to the host.
    /// </summary>
    public class MasterCtrl : UserControl, IObjectSafety
    {
        #region Fields

        /// <summary>
        /// Values handed to COM callers through the IObjectSafety members at the end.
        /// </summary>
        private const int S_OK = 0;
        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        private const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;

        /// <summary>
        /// Created with the control and never replaced, so every forwarding property reads and
        /// writes this same connector.
        /// </summary>
        protected PSTeamConnector _serviceConnector = new PSTeamConnector();

        /// <summary>
        /// Both start at LOGON, agreeing with the constructor, which leaves only the logon view
        /// visible.
        /// </summary>
        private Mode _mode = Mode.LOGON;
        private Mode _prevMode = Mode.LOGON;
        private Operation _lastOperation = Operation.VIEW;
        protected ReplyData _replyData = new ReplyData();

        // views, one for each mode
        private LogonCtrl _logonCtrl;
        private DocViewCtrl _docViewCtrl;
        private DocExchangeCtrl _downloadCtrl;
        private DocExchangeCtrl _uploadCtrl;
        private DocExchangeCtrl _errorCtrl;

        /// <summary>
        /// Handed to the download view on each VIEW or CHECKOUT, so a change takes effect with the
        /// next download.
        /// </summary>
        protected string _pathToSave = string.Empty;
        protected string _supportedViewOperationFileExtensions = string.Empty;
        protected bool _showLogo = true;
        protected string _logoFile = string.Empty;

        #endregion

        #region Constructor

        public MasterCtrl()
        {
            // The views are built before the loop below, since Views reads these fields and would
            // otherwise hold nulls.
            _logonCtrl = new LogonCtrl(this);
            _docViewCtrl = new DocViewCtrl(this);
            _downloadCtrl = new DocExchangeCtrl(this, DocExchangeCtrl.OpMode.DOWNLOAD);
            _uploadCtrl = new DocExchangeCtrl(this, DocExchangeCtrl.OpMode.UPLOAD);
            _errorCtrl = new DocExchangeCtrl(this, DocExchangeCtrl.OpMode.ERROR);

            SuspendLayout();
            foreach (Control view in Views)
            {
                view.Dock = DockStyle.Fill;
                // Only the logon view starts visible, matching the initial LOGON mode.
                view.Visible = (view == _logonCtrl);
                Controls.Add(view);
            }
            Name = "MasterCtrl";
            ResumeLayout(false);
        }

        #endregion

        #region Properties

        public PSTeamConnector ServiceConnector
        {
            get { return _serviceConnector; }
        }

        /// <summary>
        /// The mode that the exchange views' Close button goes back to.
        /// </summary>
        internal Mode PrevMode
        {
            get { return _prevMode; }
            set { _prevMode = value; }
        }

        internal Operation LastOperation
        {
            get { return _lastOperation; }
            set { _lastOperation = value; }
        }

        /// <summary>
        /// The document view replaces it on each selection, so it is read afresh on every use.
        /// </summary>
        public ReplyData ReplyData
        {
            get { return _replyData; }
            set { _replyData = value; }
        }

        public string Endpoint
        {
            get { return _serviceConnector.EndPoint; }
            set { _serviceConnector.EndPoint = value; }
        }

        public string User
        {
            get { return _serviceConnector.UserLogin; }
            set { _serviceConnector.UserLogin = value; }
        }

        public string Password
        {
            get { return _serviceConnector.UserPassword; }
            set { _serviceConnector.UserPassword = value; }
        }

        public bool DisplayMessages
        {
            get { return _serviceConnector.DisplayMessages; }
            set { _serviceConnector.DisplayMessages = value; }
        }

        public bool IsAuthenticated
        {
            get { return _serviceConnector.WasAuthenticated; }
        }

        public string PathToSave
        {
            get { return _pathToSave; }
            set { _pathToSave = value; }
        }

        /// <summary>
        /// Extensions that VIEW may open, separated by ';', e.g. ".stl; .iges".
        /// </summary>
        public string SupportedViewOperationFileExtensions
        {
            get { return _supportedViewOperationFileExtensions; }
            set { _supportedViewOperationFileExtensions = value; }
        }

        public bool ShowLogo
        {
            get { return _showLogo; }
            set { _showLogo = value; }
        }

        public string LogoFile
        {
            get { return _logoFile; }
            set { _logoFile = value; }
        }

        public bool IsOperationStartedFromControl { get; set; }

        /// <summary>
        /// Reads go to whichever ReplyData is current, so replacing ReplyData changes what this and
        /// ReplyAssigneeList return.
        /// </summary>
        public string ReplyText
        {
            get { return _replyData.ReplyText; }
            set { _replyData.ReplyText = value; }
        }

        public string ReplyAssigneeList
        {
            get { return _replyData.Assignees; }
            set { _replyData.Assignees = value; }
        }

        // The host's callbacks: a *Handler one is used when set, else the plain-named one.
        public OnFileDownloadedHandler OnFileDownloadedHandler { get; set; }
        public OnPrepareFileUploadHandler OnPrepareFileUploadHandler { get; set; }
        public OnProcessDocumentItemSelectedHandler OnProcessDocumentItemSelectedHandler { get; set; }
        public OnCancelHandler OnCancelHandler { get; set; }
        public OnClosedHandler OnClosedHandler { get; set; }

        public OnFileDownloadedHandler OnFileDownloaded { get; set; }
        public OnPrepareFileUploadHandler OnPrepareFileUpload { get; set; }
        public OnProcessDocumentItemSelectedHandler OnProcessDocumentItemSelected { get; set; }
        public OnCancelHandler OnCancel { get; set; }

        private Control[] Views
        {
            // A fresh array on each read, always in this order; the constructor adds the views as
            // children in the same order.
            get { return new Control[] { _logonCtrl, _docViewCtrl, _downloadCtrl, _uploadCtrl, _errorCtrl }; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Logs on and loads the root. On success the document view shows and loads its tree; a
        /// refused logon shows the logon view, any other failure the error.
        /// </summary>
        public bool Connect(string a_endPoint, string a_user, string a_password)
        {
            // Stored in the connector before the request and kept when it fails, so a logon view
            // shown afterwards fills its boxes with what was just entered.
            Endpoint = a_endPoint;
            User = a_user;
            Password = a_password;
            _serviceConnector.Renew(a_user, a_password);

            // Fetching the item "#0" serves as the logon check: only its result code picks the
            // next view, and the fetched info is not used further here.
            DocumentInfo root = new DocumentInfo("#0");
            PSTeamConnector.ErrorCode code = _serviceConnector.GetDocumentInfo(ref root, false);
            if (code == PSTeamConnector.ErrorCode.OK)
            {
                InitControlsByMode(Mode.DOCUMENT_VIEW, true);
                return true;
            }
            // A refused logon goes to the logon view, whose UpdateData then shows LastError; any
            // other failing code goes to DisplayError, which picks a message box or the error
            // view.
            if (code == PSTeamConnector.ErrorCode.FAILED_AUTH)
            {
                InitControlsByMode(Mode.LOGON, true);
            }
            else
            {
                DisplayError();
            }
            return false;
        }

        public void DoSelect(string a_taskCode)
        {
            this.InvokeAction(delegate()
            {
                _docViewCtrl.DoSelectItem(a_taskCode);
            });
        }

        /// <summary>
        /// Carries out an operation, named in any case, on the loaded tree item with that full
        /// task code, or on a new item parsed from it. VIEW and CHECKOUT download, CHECKIN,
        /// CHECKIN_REPLY and REPLY upload.
        /// </summary>
        public void ProcessOperation(string a_taskCode, string a_operation)
        {
            // Case is ignored, so "checkout" and "CHECKOUT" both match; a name outside Operation
            // throws before anything changes. LastOperation is recorded even when the operation is
            // refused below.
            Operation operation = (Operation)Enum.Parse(typeof(Operation), a_operation, true);
            _lastOperation = operation;

            // A code not in the loaded tree still gets a DocumentInfo built from the code itself,
            // so the host may name items the tree has not loaded.
            DocumentInfo info = _docViewCtrl.TryGetDocumentInfo(a_taskCode);
            if (info == null)
            {
                info = new DocumentInfo(a_taskCode);
            }

            switch (operation)
            {
                case Operation.VIEW:
                case Operation.CHECKOUT:
                    // Only VIEW is checked against the extension list; CHECKOUT downloads any file
                    // type. A refusal sets LastError and shows it, and the mode changes only if
                    // DisplayError switches to the error view.
                    if (operation == Operation.VIEW && !IsViewSupported(info.VersionInfo.FileName))
                    {
                        _serviceConnector.LastError = string.Format(Messages.Cannot_Download_Document,
                            info.VersionInfo.FileName, Messages.Operation_Is_Cancelled);
                        DisplayError();
                        return;
                    }
                    _downloadCtrl.DocumentForProcessing = info;
                    _downloadCtrl.DoCheckOut = (operation == Operation.CHECKOUT);
                    // set after DoCheckOut, which picks the path that PathToSave sets
                    _downloadCtrl.PathToSave = _pathToSave;
                    // The switch records the current mode as PrevMode, which the download view's
                    // Close returns to.
                    InitControlsByMode(Mode.DOCUMENT_DOWNLOAD, true);
                    break;
                case Operation.CHECKIN:
                case Operation.CHECKIN_REPLY:
                case Operation.REPLY:
                    _uploadCtrl.DocumentForProcessing = info;
                    // Tells the one shared upload view which of the three upload operations to
                    // run.
                    _uploadCtrl.ExchangeOperation = operation;
                    InitControlsByMode(Mode.DOCUMENT_UPLOAD, true);
                    break;
            }
        }

        /// <summary>
        /// Shows the connector's last error: in a message box when DisplayMessages, otherwise in
        /// the exchange view on screen or, when none is, in the error view.
        /// </summary>
        public void DisplayError()
        {
            string error = _serviceConnector.LastError;
            // With DisplayMessages the mode never changes; only the box appears.
            if (DisplayMessages)
            {
                this.InvokeAction(delegate()
                {
                    MessageBox.Show(this, error, Messages.Error_Prefix, MessageBoxButtons.OK, MessageBoxIcon.Error);
                });
                return;
            }

            // An exchange mode shows the error in place, inside the running operation; from LOGON
            // or DOCUMENT_VIEW the panel switches to the error view, and the string itself is not
            // passed to it.
            DocExchangeCtrl exchangeView = null;
            if (_mode == Mode.DOCUMENT_DOWNLOAD)
            {
                exchangeView = _downloadCtrl;
            }
            else if (_mode == Mode.DOCUMENT_UPLOAD)
            {
                exchangeView = _uploadCtrl;
            }
            else if (_mode == Mode.DOCUMENT_ERROR)
            {
                exchangeView = _errorCtrl;
            }

            if (exchangeView != null)
            {
                DisplayError(error, exchangeView);
            }
            else
            {
                InitControlsByMode(Mode.DOCUMENT_ERROR, true);
            }
        }

        /// <summary>
        /// Yes/No in a message box when DisplayMessages; otherwise true, the answer the connector
        /// takes when it may not ask.
        /// </summary>
        public bool DisplayQuestion(string a_question)
        {
            if (DisplayMessages)
            {
                // InvokeFunc hands the box's Yes/No back to the caller as a bool.
                return this.InvokeFunc(delegate()
                {
                    return MessageBox.Show(this, a_question, string.Empty, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes;
                });
            }
            return true;
        }

        /// <summary>
        /// Asks for the reply text and the assignees of the selected document. OK stores them in
        /// ReplyData and gives true; Cancel changes nothing and gives false.
        /// </summary>
        public bool AskComments()
        {
            Dictionary<string, AssigneeUser> allUsers = null;
            Dictionary<string, List<AssigneeUser>> topicUsers = null;
            string topic = string.Empty;
            DocumentInfo selected = _docViewCtrl.SelectedItem;
            // topic stays empty when nothing is selected, and the connector is then asked about
            // the empty topic.
            if (selected != null)
            {
                DocumentInfo.GetType(selected.TaskCode, out topic);
            }
            // allUsers is filled too, but only topicUsers is read here.
            _serviceConnector.GetVisibleUsersForTopic(topic, ref allUsers, ref topicUsers);

            List<AssigneeUser> users;
            // The key is the lower-cased topic, so only entries keyed in lower case match; a topic
            // with no entry shows an empty list, and OK then stores no assignees.
            if (!topicUsers.TryGetValue(topic.ToLower(), out users))
            {
                users = new List<AssigneeUser>();
            }

            // A null AssigneesList counts as no assignees, so nobody starts ticked.
            string[] assignees = _replyData.AssigneesList ?? new string[0];
            using (Form dialog = new Form())
            {
                TextBox textBoxReply = new TextBox();
                ListView listViewUsers = new ListView();
                Button btnOK = new Button();
                Button btnCancel = new Button();
                ListViewItemComparer comparer = new ListViewItemComparer(-1, SortOrder.None);

                textBoxReply.Dock = DockStyle.Top;
                textBoxReply.Multiline = true;
                textBoxReply.Height = 80;
                textBoxReply.Text = _replyData.ReplyText;

                listViewUsers.Dock = DockStyle.Fill;
                listViewUsers.View = View.Details;
                listViewUsers.CheckBoxes = true;
                listViewUsers.FullRowSelect = true;
                listViewUsers.Columns.Add("User", 120);
                listViewUsers.Columns.Add("E-Mail", 160);
                listViewUsers.Columns.Add("A", 30);
                foreach (AssigneeUser user in users)
                {
                    // Logins match without case, e.g. "ABC" in AssigneesList ticks user "abc". The
                    // flag is written onto the AssigneeUser object, replacing whatever an earlier
                    // dialog left on it.
                    user.IsAssignee = Array.FindIndex(assignees,
                        (a) => string.Compare(a, user.Login, true) == 0) >= 0;
                    ListViewItem item = new ListViewItem(new string[]
                    {
                        user.Login, (user.User != null) ? user.User.EMail : string.Empty,
                        user.IsAssignee ? "X" : string.Empty
                    });
                    item.Checked = user.IsAssignee;
                    item.Tag = user;
                    listViewUsers.Items.Add(item);
                }
                // Subscribed after the loop, so filling the list reaches no handler; column 2
                // mirrors each tick as "X".
                listViewUsers.ItemChecked += delegate(object sender, ItemCheckedEventArgs e)
                {
                    AssigneeUser user = (AssigneeUser)e.Item.Tag;
                    user.IsAssignee = e.Item.Checked;
                    e.Item.SubItems[2].Text = user.IsAssignee ? "X" : string.Empty;
                };
                // A click sorts on that column, a second click on it the other way; the sorted
                // column's header is marked with '*'.
                int sortColumn = -1;
                SortOrder sortOrder = SortOrder.None;
                listViewUsers.ColumnClick += delegate(object sender, ColumnClickEventArgs e)
                {
                    // First click on column 1 gives Ascending, a second Descending, a third
                    // Ascending again; a click on another column starts at Ascending. TrimEnd
                    // turns "User*" back into "User" before the marker moves.
                    sortOrder = (e.Column == sortColumn && sortOrder == SortOrder.Ascending)
                        ? SortOrder.Descending : SortOrder.Ascending;
                    sortColumn = e.Column;
                    foreach (ColumnHeader header in listViewUsers.Columns)
                    {
                        header.Text = header.Text.TrimEnd('*') + (header.Index == sortColumn ? "*" : string.Empty);
                    }
                    comparer.SetSortDetails(sortColumn, sortOrder);
                    // The sorter is set only on the first header click, so until then the list
                    // keeps the topic's order.
                    listViewUsers.ListViewItemSorter = comparer;
                    listViewUsers.Sort();
                };

                FlowLayoutPanel buttons = new FlowLayoutPanel();
                buttons.Dock = DockStyle.Bottom;
                // RightToLeft puts Cancel, added first, at the right edge with OK to its left.
                buttons.FlowDirection = FlowDirection.RightToLeft;
                buttons.Height = 32;
                btnCancel.Text = "Cancel";
                btnCancel.DialogResult = DialogResult.Cancel;
                btnOK.Text = "OK";
                btnOK.DialogResult = DialogResult.OK;
                buttons.Controls.Add(btnCancel);
                buttons.Controls.Add(btnOK);

                dialog.Text = "Assign";
                dialog.ClientSize = new Size(360, 320);
                dialog.StartPosition = FormStartPosition.CenterParent;
                dialog.ShowInTaskbar = false;
                dialog.AcceptButton = btnOK;
                dialog.CancelButton = btnCancel;
                // The Fill list is added before the Top and Bottom controls so that, in WinForms
                // docking order, they claim their edges first and the list gets the remaining
                // space.
                dialog.Controls.Add(listViewUsers);
                dialog.Controls.Add(textBoxReply);
                dialog.Controls.Add(buttons);

                // The using block disposes the dialog on either path; Cancel leaves ReplyData as
                // it was, though the users' IsAssignee flags keep what the dialog set.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }

                // Logins are collected in the list's order at closing, which follows any sort
                // applied, and replace the earlier assignee array outright.
                List<string> checkedLogins = new List<string>();
                foreach (ListViewItem item in listViewUsers.Items)
                {
                    if (item.Checked)
                    {
                        checkedLogins.Add(((AssigneeUser)item.Tag).Login);
                    }
                }
                _replyData.ReplyText = textBoxReply.Text;
                _replyData.AssigneesList = checkedLogins.ToArray();
                return true;
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// On the UI thread, shows the view of a_mode, hides the others and updates it; an
        /// exchange view starts its operation.
        /// </summary>
        internal void InitControlsByMode(Mode a_mode, bool a_fullUpdate)
        {
            this.InvokeAction(delegate()
            {
                // PrevMode changes only on a real switch: going from DOCUMENT_VIEW to
                // DOCUMENT_DOWNLOAD sets it to DOCUMENT_VIEW, and a second DOCUMENT_DOWNLOAD call
                // keeps that, so Close still returns to the tree.
                if (a_mode != _mode)
                {
                    _prevMode = _mode;
                }
                _mode = a_mode;

                // The cast below needs every view to implement IBaseCtrl; no handle is passed, so
                // the views skip their signal.
                Control shown = GetView(a_mode);
                foreach (Control view in Views)
                {
                    view.Visible = (view == shown);
                }
                ((IBaseCtrl)shown).UpdateData(null, a_fullUpdate);
            });
        }

        /// <summary>
        /// Back to PrevMode without a full update.
        /// </summary>
        internal void InitControlsByMode()
        {
            // Going back is itself a switch, so PrevMode becomes the mode just left: download then
            // back leaves DOCUMENT_VIEW current and DOCUMENT_DOWNLOAD as PrevMode.
            InitControlsByMode(_prevMode, false);
        }

        /// <summary>
        /// The tree's buttons and menus: asks the host, and carries the operation out itself when
        /// the host answers true or nobody listens.
        /// </summary>
        internal void SendOnProcessDocumentItemSelected(DocumentInfo a_info, Operation a_operation)
        {
            // Set before the host is asked, so LastOperation holds this operation even when the
            // host declines it.
            _lastOperation = a_operation;
            string taskCode = a_info.GetFullTaskCode();

            bool doProcess = true;
            OnProcessDocumentItemSelectedHandler handler = OnProcessDocumentItemSelectedHandler ?? OnProcessDocumentItemSelected;
            if (handler != null)
            {
                // The host's answer decides: false leaves the operation to the host and nothing
                // runs here; with no handler it runs.
                doProcess = this.InvokeFunc(() => handler(taskCode, a_operation.ToString()));
            }

            if (doProcess)
            {
                // The flag marks the operation as started from the panel while ProcessOperation
                // runs; finally clears it even when ProcessOperation throws.
                IsOperationStartedFromControl = true;
                try
                {
                    // The enum name is parsed back by ProcessOperation, which always succeeds
                    // since it comes from an Operation value.
                    ProcessOperation(taskCode, a_operation.ToString());
                }
                finally
                {
                    IsOperationStartedFromControl = false;
                }
            }
        }

        internal void SendOnFileDownloaded(string a_path, bool a_readOnly)
        {
            OnFileDownloadedHandler handler = OnFileDownloadedHandler ?? OnFileDownloaded;
            if (handler != null)
            {
                this.InvokeAction(() => handler(a_path, a_readOnly));
            }
        }

        internal void SendOnCancel()
        {
            OnCancelHandler handler = OnCancelHandler ?? OnCancel;
            if (handler != null)
            {
                this.InvokeAction(() => handler());
            }
        }

        internal void SendOnClosed()
        {
            // Only OnClosedHandler is read; there is no plain-named OnClosed property to fall back
            // on.
            OnClosedHandler handler = OnClosedHandler;
            if (handler != null)
            {
                this.InvokeAction(() => handler());
            }
        }

        /// <summary>
        /// The host's file to upload; empty when it gives none.
        /// </summary>
        internal string GetFilePathForUpload()
        {
            OnPrepareFileUploadHandler handler = OnPrepareFileUploadHandler ?? OnPrepareFileUpload;
            if (handler != null)
            {
                // A null answer becomes empty, the same value as having no handler, so callers see
                // one empty value for both cases.
                return this.InvokeFunc(() => handler()) ?? string.Empty;
            }
            return string.Empty;
        }

        internal void DisplayError(string a_message, DocExchangeCtrl a_exchangeView)
        {
            // Used when the error belongs in the exchange view on screen; that view prints the
            // text itself.
            a_exchangeView.PrintError(a_message);
        }

        #endregion

        #region Private methods

        private Control GetView(Mode a_mode)
        {
            switch (a_mode)
            {
                case Mode.DOCUMENT_VIEW:
                    return _docViewCtrl;
                case Mode.DOCUMENT_DOWNLOAD:
                    return _downloadCtrl;
                case Mode.DOCUMENT_UPLOAD:
                    return _uploadCtrl;
                case Mode.DOCUMENT_ERROR:
                    return _errorCtrl;
                default:
                    // LOGON and any other value fall to the logon view.
                    return _logonCtrl;
            }
        }

        /// <summary>
        /// An unknown file name may be viewed; a known one only with a listed extension, compared
        /// without case or spaces.
        /// </summary>
        private bool IsViewSupported(string a_fileName)
        {
            if (string.IsNullOrEmpty(a_fileName))
            {
                return true;
            }
            // With ".stl; .iges" and "part.IGES", the split gives ".stl" and " .iges", Trim makes
            // ".iges", and the case-blind compare matches ".IGES"; "part.step" matches nothing and
            // is refused.
            string extension = Path.GetExtension(a_fileName);
            // A name without an extension gives an empty extension, which matches an empty entry,
            // so an empty setting, or one ending in ';', lets such files be viewed.
            foreach (string supported in (_supportedViewOperationFileExtensions ?? string.Empty).Split(';'))
            {
                if (string.Compare(supported.Trim(), extension, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region IObjectSafety

        /// <summary>
        /// Reports both options as supported and enabled for any interface, whatever riid names.
        /// </summary>
        int IObjectSafety.GetInterfaceSafetyOptions(ref Guid riid, ref int pdwSupportedOptions, ref int pdwEnabledOptions)
        {
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER | INTERFACESAFE_FOR_UNTRUSTED_DATA;
            return S_OK;
        }

        /// <summary>
        /// Returns S_OK for any request and stores nothing, so later Get calls still report both
        /// options.
        /// </summary>
        int IObjectSafety.SetInterfaceSafetyOptions(ref Guid riid, int dwOptionSetMask, int dwEnabledOptions)
        {
            return S_OK;
        }

        #endregion
    }
}
