/*
 * Shows a tree of documents and folders fetched through `_masterCtrl.ServiceConnector`, with a
 * history list for the selected document below it. Folder contents load lazily: a folder gets a
 * single placeholder child labelled `LOADING_LABEL`, and expanding it runs
 * `populateTreeBackgroundWorker`; loads requested while that worker is busy wait in
 * `_treeNodeLoadRequests` and run one after another from its completion handler. Other work, such
 * as walking to an item to select, goes through `genericBackgroundWorker` and the
 * `_backgroundTasks` queue. While a tree load runs, toolbar enabling is deferred through
 * `_toolStripItemsToEnable`. Selecting a node sets the toolbar state, fetches history on
 * `getHistoryBackgroundWorker`, and sends user actions to `_masterCtrl` as operations.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace beldeVan
{
    internal partial class DocViewCtrl : System.Windows.Forms.UserControl, IBaseCtrl
    {
        #region internal types

        /// <summary>
        /// A folder load that is waiting for `populateTreeBackgroundWorker`. `TreeNode` may be
        /// null: the completion handler then runs `Method` alone, which is how
        /// `ScheduleBackgroundTask` starts the generic worker after a tree load ends.
        /// </summary>
        internal class TreeNodeLoadRequest
        {
            /// <summary>
            /// Request with no follow-up; the completion handler finds a null `Method` and calls
            /// nothing after the load.
            /// </summary>
            internal TreeNodeLoadRequest(TreeNode node)
            {
                TreeNode = node;
                Method = null;
            }

            /// <summary>
            /// `method` becomes the load's callback, passed to the worker as the third argument and
            /// run only when the load succeeds.
            /// </summary>
            internal TreeNodeLoadRequest(TreeNode node, Action method)
            {
                TreeNode = node;
                Method = method;
            }

            internal TreeNode TreeNode { get; set; }
            internal Action Method { get; set; }
        }

        /// <summary>
        /// One queued unit for `genericBackgroundWorker`: `Method` runs in `DoWork` on the worker
        /// thread, and `Callback` is handed back as the result and run in `RunWorkerCompleted`.
        /// </summary>
        internal class BackgroundTask
        {
            internal BackgroundTask(Action method, Action callback)
            {
                Method = method;
                Callback = callback;
            }

            internal Action Method { get; set; }
            internal Action Callback { get; set; }
        }

        #endregion

        #region Protected constants

        /// <summary>
        /// Set from `Messages.Loading` by each constructor. `IsFolderNodeNeedBeLoaded` finds
        /// placeholder children by comparing their text with this value, so any child with exactly
        /// this text counts as a placeholder.
        /// </summary>
        protected static string LOADING_LABEL = string.Empty;

        /// <summary>
        /// Indices into `_iconImages` that follow the constructor's add order: web, folder, grey
        /// folder, default file icon. They hold only when each of those four images was actually
        /// added.
        /// </summary>
        protected const int ROOT_IMAGE_INDEX = 0;
        protected const int FOLDER_IMAGE_INDEX = 1;
        protected const int MY_FOLDER_IMAGE_INDEX = 2;
        protected const int DEFAULT_IMAGE_INDEX = 3;

        /// <summary>
        /// Selects the folder icon (`FolderImageIndex`) and the only-mine flag passed to
        /// `GetDocumentInfo` in the tree loader.
        /// </summary>
        protected enum TreeViewMode
        {
            AllDocuments = 0,
            MyDocuments = 1
        }

        #endregion

        #region Protected data structures

        /// <summary>
        /// Receives every document operation and supplies the service connector, the current user
        /// name, the last operation and reply data.
        /// </summary>
        protected MasterCtrl _masterCtrl;

        /// <summary>
        /// Indexed by the numeric `documentstatus` of a history record; `UpdateHistory` shows only
        /// indices 1 to `Length - 1`, so entry 0 is never displayed.
        /// </summary>
        protected string[] documentStatusStrings = new string[]
        {
            Messages.Document_Status_0,
            Messages.Document_Status_1,
            Messages.Document_Status_2,
            Messages.Document_Status_3,
            Messages.Document_Status_4
        };

        /// <summary>
        /// Guarded by locking the list itself. Entries are taken first-in, first-out in
        /// `populateTreeBackgroundWorker_RunWorkerCompleted`, and `LoadNode` and `UpdateData` keep
        /// at most one entry per node.
        /// </summary>
        protected List<TreeNodeLoadRequest> _treeNodeLoadRequests
            = new List<TreeNodeLoadRequest>();

        /// <summary>
        /// Tasks waiting for `genericBackgroundWorker`, guarded by locking the list and started
        /// first-in, first-out when the previous task completes.
        /// </summary>
        protected List<BackgroundTask> _backgroundTasks
            = new List<BackgroundTask>();

        /// <summary>
        /// Items disabled only because a tree load is running; `ProcessPendingEnabled` enables them
        /// all when the load completes, and `IsEnabled` counts them as enabled meanwhile.
        /// </summary>
        protected List<ToolStripItem> _toolStripItemsToEnable
            = new List<ToolStripItem>();

        /// <summary>
        /// The document whose history was last requested; completion compares it with the current
        /// selection so a late result for another node is not shown.
        /// </summary>
        protected DocumentInfo _getHistoryItem;

        /// <summary>
        /// Starts as `AllDocuments`, the enum's zero value, because no code assigns it before the
        /// constructor reads it.
        /// </summary>
        protected TreeViewMode _viewMode;

        /// <summary>
        /// Full task code of an item to select once the tree can reach it; an empty string means
        /// none. `ProcessItemSelection` does not clear it.
        /// </summary>
        protected string _itemForSelect = string.Empty;

        /// <summary>
        /// Tree icons. Beyond the four fixed entries it grows at runtime as `GetFileIconIndex` and
        /// the constructor append icons for file extensions.
        /// </summary>
        protected ImageList _iconImages = new ImageList();
        
        /// <summary>
        /// Overlay state images: 0 none, 1 checked out by the current user, 2 checked out by
        /// someone else, as `BuildNode` sets them.
        /// </summary>
        protected ImageList _iconStateImages = new ImageList();

        /// <summary>
        /// Extension to icon index for icons extracted at runtime; keys compare without case under
        /// the current culture, so ".DOC" and ".doc" share one entry.
        /// </summary>
        protected Dictionary<string, int> _fileExtMap
            = new Dictionary<string, int>(StringComparer.CurrentCultureIgnoreCase);

        /// <summary>
        /// One dictionary per history record. A key "err" or "inf" marks a message line; otherwise
        /// the keys "author", "createddate" or "updateddate", "documentstatus", start and due
        /// dates, and "replytext" describe the record.
        /// </summary>
        protected List<Dictionary<string, object>> _historyLines
            = new List<Dictionary<string, object>>();

        /// <summary>
        /// `UpdateHistory` reads this field once to get its lock object and also tests and assigns
        /// it as the busy flag for one rebuild.
        /// </summary>
        protected SyncObject _isUpdating = false;

        /// <summary>
        /// Extensions whose icons are bundled in the assembly; `GetFileIconIndex` consults it after
        /// `_fileExtMap`. Keys compare with case.
        /// </summary>
        protected Dictionary<string, int> _iconMap
            = new Dictionary<string, int>();

        #endregion

        #region Constructor

        /// <summary>
        /// Builds the UI, loads the image lists from embedded resources and disables the document
        /// buttons until `NodeSelected` evaluates a selection. No data is loaded here; `UpdateData`
        /// with `fullReinit` does that.
        /// </summary>
        public DocViewCtrl(MasterCtrl a_masterCtrl)
        {
            // Set before anything creates placeholder nodes, so every placeholder carries the
            // localized text that `IsFolderNodeNeedBeLoaded` compares against.
            LOADING_LABEL = Messages.Loading;
            _masterCtrl = a_masterCtrl;

            InitializeComponent();

            // The designer sets the `SmallIcon` view, so this turns on owner drawing and every
            // history item goes through `listViewHistory_DrawItem`.
            listViewHistory.OwnerDraw = (listViewHistory.View == View.SmallIcon);

            // sets the small images for the history list view
            ImageList listHistoryImages = new ImageList();
            // The add order fixes the image indices used by the history code: 0 info, 1 error, 2
            // reply entry. A missing resource shifts the later indices down.
            listHistoryImages.ColorDepth = ColorDepth.Depth32Bit;
            listHistoryImages.ImageSize = new Size(16, 16);
            Stream stream =
                Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.Info.ico");
            if (stream != null)
            {
                listHistoryImages.Images.Add(Image.FromStream(stream));
            }
            stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.Error.ico");
            if (stream != null)
            {
                listHistoryImages.Images.Add(Image.FromStream(stream));
            }
            stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.Write.ico");
            if (stream != null)
            {
                listHistoryImages.Images.Add(Image.FromStream(stream));
            }
            listViewHistory.InvokeAction(
                new Action<ImageList>(
                    (images) =>
                        {
                            listViewHistory.SmallImageList = images;
                            listViewHistory.LargeImageList = images;
                        }),
                listHistoryImages);

            // Makes the selector button show the text and image of the menu item that matches the
            // current mode.
            if (_viewMode == TreeViewMode.AllDocuments)
            {
                toolStripDropDownSelector.Text = allDocumentsToolStripMenuItem.Text;
                toolStripDropDownSelector.Image = allDocumentsToolStripMenuItem.Image;
            }
            else if (_viewMode == TreeViewMode.MyDocuments)
            {
                toolStripDropDownSelector.Text = myDocumentsToolStripMenuItem.Text;
                toolStripDropDownSelector.Image = myDocumentsToolStripMenuItem.Image;
            }

            // init state of icons
            MakeEnabled(toolStripButtonCheckIn, false);
            toolStripButtonCheckIn.ToolTipText = Messages.Tooltip_CheckIn_Button;

            MakeEnabled(toolStripButtonCheckOut, false);
            toolStripButtonCheckOut.ToolTipText = Messages.Tooltip_CheckOut_Button;

            MakeEnabled(toolStripButtonView, false);
            toolStripButtonView.ToolTipText = Messages.Tooltip_View_Button;

            // create image list from resource
            {
                // The order below defines `ROOT_IMAGE_INDEX` through `DEFAULT_IMAGE_INDEX`, so the
                // first four images must keep this order.
                _iconImages.ColorDepth = ColorDepth.Depth32Bit;
                _iconImages.ImageSize = new Size(16, 16);

                try
                {
                    stream =
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.Web.ico");
                    if (stream != null)
                    {
                        _iconImages.Images.Add(Image.FromStream(stream));
                    }

                    stream =
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.Folder.ico");
                    if (stream != null)
                    {
                        _iconImages.Images.Add(Image.FromStream(stream));
                    }

                    stream =
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.FolderGrey.ico");
                    if (stream != null)
                    {
                        _iconImages.Images.Add(Image.FromStream(stream));
                    }

                    // Index 3, the default file image, comes from `IconExtractorEx`; when it
                    // returns no icon, the bundled New icon takes that place instead.
                    IconExtractorEx extractor = new IconExtractorEx(string.Empty);
                    Icon icon = extractor.GetIcon(0);
                    if (icon == null)
                    {
                        stream =
                            Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.New.ico");
                        if (stream != null)
                        {
                            _iconImages.Images.Add(Image.FromStream(stream));
                        }
                    }
                    else
                    {
                        _iconImages.Images.Add(icon);
                    }

                    // known extensions
                    stream =
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.ObraTraShoe.ico");
                    if (stream != null)
                    {
                        // The index is recorded before the add, so it equals the position the
                        // image is about to take. With the four base images present, `Count` is 4
                        // and the icon lands at index 4.
                        _iconMap.Add(".shoe", _iconImages.Images.Count);
                        _iconImages.Images.Add(Image.FromStream(stream));
                    }

                    stream =
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.NoState.ico");
                    if (stream != null)
                    {
                        // Adds the three overlay images in state order 0, 1, 2, matching the
                        // indices `BuildNode` assigns.
                        _iconStateImages.Images.Add(Image.FromStream(stream));
                    }

                    stream =
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.UnlockState.ico");
                    if (stream != null)
                    {
                        _iconStateImages.Images.Add(Image.FromStream(stream));
                    }

                    stream =
                        Assembly.GetExecutingAssembly().GetManifestResourceStream("beldeVan.Resources.LockState.ico");
                    if (stream != null)
                    {
                        _iconStateImages.Images.Add(Image.FromStream(stream));
                    }

                }
                catch (Exception e)
                {
                    // A failure stops loading any further images. The ones already added stay, and
                    // the constructor carries on with whatever the lists hold.
                    e.Message.ToString();
                }

                // Assigned after loading so the tree uses the filled lists. Later additions by
                // `GetFileIconIndex` go into the same `_iconImages` instance.
                treeView.ImageList = _iconImages;
                treeView.StateImageList = _iconStateImages;
            }

            // Sizes the single column to its content once; `listViewHistory_Resize` later keeps it
            // at the full list width.
            listViewHistory.InvokeAction(
                new Action(() =>
                    {
                        if (listViewHistory.Columns != null && listViewHistory.Columns.Count > 0)
                        {
                            listViewHistory.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        }
                    }));
        }

        #endregion

        #region Public methods

        /// <summary>
        /// With `fullReinit` it clears the tree and history, disables the toolbar, shows a loading
        /// root and loads the "#0" document into it; the load's callback expands the root and then
        /// runs `ProcessItemSelection(handle)`, which sets `handle`. Without it, the method
        /// re-evaluates the buttons, refreshes the selected folder unless the last operation was
        /// View or Reply, and sets `handle` at once.
        /// </summary>
        public void UpdateData(EventWaitHandle handle, bool fullReinit)
        {
            ManualResetEvent refreshJobCompleted = new ManualResetEvent(true);
            if (fullReinit)
            {
                MakeEnabled(toolStripDropDownButtonOpen, false);
                MakeEnabled(toolStripButtonView, false);
                MakeEnabled(toolStripButtonCheckIn, false);
                MakeEnabled(toolStripButtonCheckOut, false);
                MakeEnabled(toolStripCreateFolder, false);

                treeView.Nodes.Clear();

                // clear history view
                ClearHistoryView(true);

                // A temporary root whose text is the loading label and whose image is 0;
                // `BuildNode` replaces its text, tag and children when the load succeeds.
                TreeNode root = new TreeNode(LOADING_LABEL, 0, 0);
                treeView.InvokeAction(
                    new Action<TreeNode>(
                        (n) =>
                            {
                                treeView.Nodes.Add(n);
                                treeView.Update();
                            }),
                    root);

                // load the doc tree
                if (_masterCtrl != null)
                {
                    // The root is requested with the task code "#0"; `GetDocumentInfo` in the
                    // worker fills this object in through its ref parameter.
                    DocumentInfo parentInfo = new DocumentInfo("#0");
                    // Runs only after a successful load; the completion handler drops it on an
                    // auth or call failure, so `handle` is not set in that case.
                    Action callback = new Action(() =>
                        {
                            treeView.InvokeAction(
                                new Action<TreeNode>((n) =>
                                    {
                                        n.Expand();
                                        n.ImageIndex = 0;
                                        n.SelectedImageIndex = 0;
                                    }),
                                root);
                            // select item if need
                            ProcessItemSelection(handle);
                        });

                    // If a load is already running, the root waits in `_treeNodeLoadRequests` with
                    // this callback instead of starting a second run.
                    if (!populateTreeBackgroundWorker.IsBusy)
                    {
                        populateTreeBackgroundWorker.RunWorkerAsync(
                            new object[] { parentInfo, root, callback });
                    }
                    else
                    {
                        lock (_treeNodeLoadRequests)
                        {
                            TreeNode node = root;
                            // The queued path reads the document from `Tag` through `LoadNode`, so
                            // the tag is set here; the direct path passes `parentInfo` in the
                            // worker arguments instead.
                            root.Tag = parentInfo;
                            // Only one request per node is kept. If the root is already queued,
                            // this call's callback is dropped.
                            if (_treeNodeLoadRequests.FindIndex(
                                    (r) => (r.TreeNode == node)) < 0)
                            {
                                _treeNodeLoadRequests.Add(new TreeNodeLoadRequest(node, callback));
                            }
                        }
                    }
                }
            }
            else
            {
                // A null argument makes `NodeSelected` use the current selection, re-evaluating
                // buttons and restarting the history fetch.
                NodeSelected(null);
                // refresh selected node if any
                // but only if last operation wasn't a successful View
                // and not a Reply doc-s below
                if (_masterCtrl.LastOperation != Operation.VIEW && _masterCtrl.LastOperation != Operation.REPLY)
                {
                    RefreshSelectedNode();
                }
                // select item if need
                if (handle != null)
                {
                    // In this branch no selection work is scheduled, so the wait handle is
                    // released right away.
                    handle.Set();
                }
            }
        }

        public bool IsResizable()
        {
            // Always resizable; there is no condition.
            return true;
        }

        /// <summary>
        /// The full task code of the selected node's document, or an empty string when nothing is
        /// selected or the node carries no `DocumentInfo`.
        /// </summary>
        public string SelectedID
        {
            get
            {
                DocumentInfo info = SelectedItem;
                if (info != null)
                {
                    return info.GetFullTaskCode();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Read through `InvokeFunc`, the same helper used for other control access, because it is
        /// also used from handlers and worker code such as `GetItemHistory` and the history
        /// completion.
        /// </summary>
        public DocumentInfo SelectedItem
        {
            get
            {
                return this.InvokeFunc<DocumentInfo>(
                    () =>
                        {
                            return GetSelectedItem();
                        });
            }
        }

        /// <summary>
        /// The exact-type check means a tag of any other type, including a class derived from
        /// `DocumentInfo`, yields null.
        /// </summary>
        protected DocumentInfo GetSelectedItem()
        {
            TreeNode node = treeView.SelectedNode;
            if (node != null)
            {
                if (node.Tag != null && node.Tag.GetType() == typeof(DocumentInfo))
                {
                    DocumentInfo di = ((DocumentInfo)node.Tag);
                    return di;
                }
            }

            return null;
        }

        /// <summary>
        /// Stores the code unconditionally. When the control is hidden, the walk waits until the
        /// next full reload's callback runs `ProcessItemSelection`.
        /// </summary>
        public void DoSelectItem(string a_taskCode)
        {
            _itemForSelect = a_taskCode;
            if (Visible)
            {
                ProcessItemSelection(null);
            }
        }

        /// <summary>
        /// Schedules a walk on the generic worker. It asks the service for every parent path of
        /// `_itemForSelect` and follows each path down from the single root, loading folders as
        /// needed. `handle` is set when the scheduled task body finishes, even if no path matched;
        /// continuations that wait for folder loads may still be pending at that point.
        /// </summary>
        public void ProcessItemSelection(EventWaitHandle handle)
        {
            // select item (postactive)
            if (!string.IsNullOrEmpty(_itemForSelect)
                && _masterCtrl != null)
            {
                // An unrecognized code gives type `UNKNOWN`, and the walk is then skipped while
                // the handle is still released.
                DocumentInfo trgItem = new DocumentInfo(_itemForSelect);
                {
                    ScheduleBackgroundTask(
                        new Action(
                            () =>
                            {
                                // Runs on the worker thread and reads `_itemForSelect` when it
                                // runs, so a `DoSelectItem` call made in between changes the
                                // target.
                                List<PSTeamConnector.TaskPath> paths =
                                    _masterCtrl.ServiceConnector.GetItemParents(_itemForSelect);
                                // The walk needs exactly one root node; an empty tree or a tree
                                // still being rebuilt with several roots skips it.
                                if (paths.Count > 0 && treeView.Nodes != null && treeView.Nodes.Count == 1
                                    && trgItem.DocumentType != DocumentInfo.DocType.UNKNOWN)
                                {
                                    for (int i = 0; i < paths.Count; i++)
                                    {
                                        // Each path is rewound and advanced once so `Current` is
                                        // its first element before the walk starts at the root's
                                        // children.
                                        paths[i].Reset();
                                        paths[i].MoveNext();
                                        ProcessItemSelection(treeView.Nodes[0], paths[i], trgItem);
                                    }
                                }

                                if (handle != null) { handle.Set(); }
                            }), null);
                }
            }
        }

        /// <summary>
        /// Searches only nodes already loaded under the first root, and the root itself is not
        /// compared. Nothing is fetched from the service.
        /// </summary>
        public DocumentInfo TryGetDocumentInfo(string a_taskCode)
        {
            if (treeView.Nodes != null && treeView.Nodes.Count > 0
                && !string.IsNullOrEmpty(a_taskCode))
            {
                return FindDocumentInfo(treeView.Nodes[0], a_taskCode);
            }
            return null;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Depth-first, pre-order search comparing full task codes without case; the first match
        /// wins. It descends only through nodes tagged with `DocumentInfo`, so placeholders and
        /// untagged branches are skipped.
        /// </summary>
        protected DocumentInfo FindDocumentInfo(TreeNode a_node, string a_taskInfo)
        {
            if (a_node != null)
            {
                if (a_node.Nodes != null)
                {
                    foreach (TreeNode node in a_node.Nodes)
                    {
                        if (node.Tag != null && node.Tag.GetType() == typeof(DocumentInfo))
                        {
                            DocumentInfo di = (DocumentInfo)node.Tag;

                            if (string.Compare(di.GetFullTaskCode(), a_taskInfo, true) == 0)
                            {
                                return di;
                            }

                            di = FindDocumentInfo(node, a_taskInfo);
                            if (di != null)
                            {
                                return di;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Matches `a_path.Current` against the task codes of `a_node`'s children. On a match it
        /// selects and expands that child; if the path has more elements, it loads the child and
        /// continues from it in the load callback, returning true. For the path [A, B, C]: match A,
        /// move to B, load A, then match B among A's children, and so on. At the end of the path, a
        /// fast-view target is searched for below the match.
        /// </summary>
        protected bool ProcessItemSelection(TreeNode a_node, PSTeamConnector.TaskPath a_path, DocumentInfo a_targetItem)
        {
            if (a_node != null)
            {
                if (a_node.Nodes != null)
                {
                    for (int j = 0; j < a_node.Nodes.Count; j++)
                    {
                        TreeNode node = a_node.Nodes[j];
                        if (node.Tag != null && node.Tag.GetType() == typeof(DocumentInfo))
                        {
                            DocumentInfo di = (DocumentInfo)node.Tag;
                            // ok, is it come?
                            if (a_path.IsValid() &&
                                string.Compare(a_path.Current.ToLower(), di.TaskCode.ToLower()) == 0)
                            {
                                // The first call comes from the generic worker's `DoWork`, so
                                // changes to the selection go through `InvokeAction`.
                                treeView.InvokeAction(
                                    new Action(() =>
                                        {
                                            treeView.SelectedNode = node;
                                            treeView.SelectedNode.Expand();
                                        }));

                                // yes it is. not it's time for remember
                                if (a_path.MoveNext())
                                {
                                    Action callback =
                                        new Action(
                                            () =>
                                            {
                                                ProcessItemSelection(
                                                    node, a_path, a_targetItem);
                                            });
                                    // `LoadNode` runs the callback at once when the child is
                                    // already loaded, and otherwise after the populate worker
                                    // finishes, possibly after other queued loads.
                                    LoadNode(ref node, callback);
                                    // recurse call
                                    return true;
                                }

                                // we came to destination point
                                // is it fast view?
                                if (a_targetItem.IsFastView)
                                {
                                    // this Chernobyl stuff is necessary due to fast view functionality
                                    // and moreover in c# we haven't int& parameters at all
                                    List<TreeNode> nodes = new List<TreeNode>();
                                    // Breadth-first queue seeded with the matched node itself, so
                                    // the fast-view item is found whether it is that node or
                                    // anywhere loaded below it; the first node in level order
                                    // whose full task code matches is selected.
                                    nodes.Add(node);
                                    // Both sides are lowercased, so the comparison ignores case.
                                    string taskCode = a_targetItem.GetFullTaskCode().ToLower();
                                    while (nodes.Count > 0)
                                    {
                                        // Taking from the front and appending children at the back
                                        // keeps the visit in level order.
                                        node = nodes[0];
                                        nodes.RemoveAt(0);
                                        if (node.Tag != null && node.Tag.GetType() == typeof(DocumentInfo)
                                            && string.Compare(((DocumentInfo)node.Tag).GetFullTaskCode().ToLower(), taskCode) == 0)
                                        {
                                            treeView.InvokeAction(
                                                new Action(
                                                    () =>
                                                    {
                                                        treeView.SelectedNode = node;
                                                    }));
                                            break;
                                        }
                                        if (node.Nodes != null)
                                        {
                                            for (int ni = 0; ni < node.Nodes.Count; ni++)
                                            {
                                                nodes.Add(node.Nodes[ni]);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // there are no proper nodes left
            return false;
        }

        /// <summary>
        /// True only for a node whose sole child has exactly the loading label. A node with no
        /// children, or with real children, counts as loaded.
        /// </summary>
        protected bool IsFolderNodeNeedBeLoaded(TreeNode a_node)
        {
            if (a_node != null)
            {
                if (a_node.Nodes != null && a_node.Nodes.Count == 1
                    && a_node.Nodes[0].Text == LOADING_LABEL)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Fills `a_node` (created when null) from `a_di`: children cleared, text, tag, tooltip and
        /// state 0. Folders get a root or folder icon and the context menu, plus either built
        /// children or one placeholder. Documents get an extension icon and a checkout overlay, and
        /// their sub-items are built as children too. The node is returned and is also available
        /// through the ref parameter.
        /// </summary>
        protected TreeNode BuildNode(DocumentInfo a_di, ref TreeNode a_node)
        {
            // A null node means the caller wants a new node. The subitem loops rely on this by
            // resetting `subNode` to null before each call.
            if (a_node == null)
            {
                a_node = new TreeNode();
            }

            if (a_di != null)
            {
                treeView.InvokeAction(
                    new Action<TreeNode>((n) =>
                        {
                            n.Nodes.Clear();
                            n.Text = a_di.DisplayName;
                            n.Tag = a_di;
                            n.ToolTipText = a_di.ToolTip;
                            n.StateImageIndex = 0;
                        }),
                    a_node);

                if (a_di.IsFolder)
                {
                    treeView.InvokeAction(
                        new Action<TreeNode>((n) =>
                            {
                                // Treats `ALL` as a bit mask: only a document type containing
                                // every `ALL` bit gets the root icon; any other folder gets the
                                // folder icon for the current view mode.
                                if ((a_di.DocumentType & DocumentInfo.DocType.ALL) != DocumentInfo.DocType.ALL)
                                {
                                    n.ImageIndex = FolderImageIndex;
                                    n.SelectedImageIndex = FolderImageIndex;
                                }
                                else
                                {
                                    n.ImageIndex = ROOT_IMAGE_INDEX;
                                    n.SelectedImageIndex = ROOT_IMAGE_INDEX;
                                }
                                // Fast-view folders get no context menu, so Refresh and Create
                                // Folder are not offered on them.
                                if (!a_di.IsFastView)
                                {
                                    n.ContextMenuStrip = contextMenuDocView;
                                }
                            }),
                        a_node);

                    if (!a_di.HasEmptySubItems)
                    {
                        // add subitems
                        treeView.InvokeAction(
                            new Action<TreeNode>((n) =>
                                {
                                    // Builds each child recursively inside this invoked action.
                                    // The nested calls invoke on the tree again and attach the
                                    // finished child to `n`.
                                    TreeNode subNode = null;
                                    for (int i = 0; i < a_di.SubItems.Count; i++)
                                    {
                                        BuildNode(a_di.SubItems[i], ref subNode);
                                        if (subNode != null)
                                        {
                                            n.Nodes.Add(subNode);
                                            subNode = null;
                                        }
                                    }
                                }),
                            a_node);
                    }
                    else
                    {
                        treeView.InvokeAction(
                            new Action<TreeNode>((n) =>
                                {
                                    // A single placeholder marks the folder for a lazy load:
                                    // `IsFolderNodeNeedBeLoaded` sees it, and the next expand
                                    // fetches the contents.
                                    n.Nodes.Add(new TreeNode(LOADING_LABEL, ROOT_IMAGE_INDEX, ROOT_IMAGE_INDEX));
                                    n.Collapse();
                                }),
                            a_node);
                    }
                }
                else
                {
                    treeView.InvokeAction(
                        new Action<TreeNode>((n) =>
                            {
                                int fileIconIndex = GetFileIconIndex(a_di.DisplayName);
                                n.ImageIndex = fileIconIndex;
                                n.SelectedImageIndex = fileIconIndex;
                                if (a_di.IsCheckedOut)
                                {
                                    // The owner name is compared without case. Owner equal to the
                                    // current user gives image 1, anyone else gives 2.
                                    n.StateImageIndex =
                                        string.Compare(
                                                a_di.VersionInfo.CheckOutInfo.Whom,
                                                _masterCtrl.User, true) == 0
                                            ? 1 : 2;
                                }
                            }),
                        a_node);

                    if (!a_di.HasEmptySubItems)
                    {
                        // One delegate is created and reused. It reads the captured `subNode` when
                        // it runs, so each invoke must complete before `subNode` is reset to null
                        // below.
                        Action<TreeNode> method = null;
                        TreeNode subNode = null;
                        for (int i = 0; i < a_di.SubItems.Count; i++)
                        {
                            BuildNode(a_di.SubItems[i], ref subNode);
                            if (subNode != null)
                            {
                                treeView.InvokeAction(
                                    (method == null)
                                        ? (method = new Action<TreeNode>((n) => n.Nodes.Add(subNode)))
                                        : method, a_node);
                                
                                subNode = null;
                            }
                        }
                    }
                }
            }

            return a_node;
        }

        /// <summary>
        /// Folder icon for the current mode: the grey folder in My Documents mode, the normal
        /// folder otherwise.
        /// </summary>
        protected int FolderImageIndex
        {
            get
            {
                if (_viewMode == TreeViewMode.MyDocuments)
                {
                    return MY_FOLDER_IMAGE_INDEX;
                }
                return FOLDER_IMAGE_INDEX;
            }
        }

        /// <summary>
        /// Takes the text from the last '.', cuts it at a '[' and trims it. For example, "plan.docx
        /// [2]" gives ".docx [2]", and cutting at index 6 gives ".docx". The lookup tries runtime
        /// icons, then bundled ones, then extracts and caches a new icon. A name with no dot, or an
        /// extension whose icon cannot be extracted, gets `DEFAULT_IMAGE_INDEX`. Failed extractions
        /// are not cached and are tried again on each call.
        /// </summary>
        protected int GetFileIconIndex(string a_fileName)
        {
            // by default -> image for file
            int iIconIndex = DEFAULT_IMAGE_INDEX;
            if (!string.IsNullOrEmpty(a_fileName))
            {
                int i = a_fileName.LastIndexOf(".");
                if (i >= 0)
                {
                    string sExt = a_fileName.Substring(i);
                    i = sExt.LastIndexOf("[");
                    // Position 0 always holds the '.', so any '[' found in the extension triggers
                    // the cut.
                    if (i > 0)
                    {
                        sExt = sExt.Substring(0, i).Trim();
                    }

                    if (!_fileExtMap.TryGetValue(sExt, out iIconIndex) &&
                        !_iconMap.TryGetValue(sExt, out iIconIndex))
                    {
                        IconExtractorEx extractor = new IconExtractorEx(sExt);
                        Icon icon = extractor.GetIcon();
                        if (icon != null)
                        {
                            // The count before the add is the index the new icon will occupy; the
                            // map stores it so the icon is extracted only once per extension.
                            iIconIndex = _iconImages.Images.Count;
                            _iconImages.Images.Add(icon);
                            _fileExtMap.Add(sExt, iIconIndex);
                        }
                        else
                        {
                            iIconIndex = DEFAULT_IMAGE_INDEX;
                        }
                    }
                }
            }
            return iIconIndex;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Shows the context menu's second item (Create Folder, per the designer order) only for
        /// non-root nodes, and only while neither the tree loader nor the generic worker is
        /// running.
        /// </summary>
        private void treeView_BeforeSelect(
            object sender, TreeViewCancelEventArgs e)
        {
            // workaround for making "Create Folder" enabled/disabled
            contextMenuDocView.Items[1].Visible
                = (e.Node.Level > 0 && !populateTreeBackgroundWorker.IsBusy && !genericBackgroundWorker.IsBusy);
        }

        /// <summary>
        /// Repaints first so the expanded placeholder shows, then loads the folder if it still
        /// holds only the placeholder; already loaded folders are left as they are.
        /// </summary>
        private void treeView_AfterExpand(
            object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            treeView.Update();
            LoadNode(ref node, null);
        }

        /// <summary>
        /// Sends a View request for the selected document, then re-evaluates the buttons for the
        /// current selection.
        /// </summary>
        private void toolStripButtonView_Click(object sender, EventArgs e)
        {
            // ask main control for Document Item selected
            DocumentInfo info = SelectedItem;
            if (_masterCtrl != null && info != null)
            {
                _masterCtrl.SendOnProcessDocumentItemSelected(info, Operation.VIEW);
            }

            NodeSelected(null);
        }

        /// <summary>
        /// Sends a Check Out request; with no selection, or no master control, nothing happens.
        /// </summary>
        private void toolStripButtonCheckOut_Click(object sender, EventArgs e)
        {
            // ask main control for Document Item selected
            DocumentInfo info = SelectedItem;
            if (_masterCtrl != null && info != null)
            {
                _masterCtrl.SendOnProcessDocumentItemSelected(info, Operation.CHECKOUT);
            }
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NodeSelected(e.Node);
        }

        /// <summary>
        /// Sets each toolbar and menu item's enabled state for `node`, or for the current selection
        /// when `node` is null. Without a node everything is disabled. For a tagged node it also
        /// copies the reply data to the master control and restarts the history fetch. Folders and
        /// documents with a file version above 0 have separate rules. At the end, Open is enabled
        /// when Check Out or View is.
        /// </summary>
        private void NodeSelected(TreeNode node)
        {
            node = (node == null) ? treeView.SelectedNode : node;
            if (node == null)
            {
                MakeEnabled(toolStripButtonCheckIn, false);
                MakeEnabled(assignToolStripMenuItem, false);
                MakeEnabled(checkInAssignToolStripMenuItem, false);
                MakeEnabled(toolStripButtonCheckOut, false);
                MakeEnabled(toolStripButtonView, false);
                MakeEnabled(toolStripDropDownButtonOpen, false);
                MakeEnabled(createFolderToolStripMenuItem, false);
                return;
            }
            if (node != null)
            {
                if (node.Tag != null && node.Tag.GetType() == typeof(DocumentInfo))
                {
                    DocumentInfo di = node.Tag as DocumentInfo;

                    // The master control receives a clone of the task data, so edits it makes do
                    // not change the data stored on the node.
                    if (_masterCtrl != null)
                    {
                        // to bring on top last reply data and put in masterCtrl args
                        _masterCtrl.ReplyData = (ReplyData)di.TaskData.Clone();
                    }

                    // History is cleared before any new fetch, so the list never mixes two
                    // documents.
                    ClearHistoryView(true);
                    // `CancelAsync` only sets the cancellation request, so the worker may still be
                    // busy below and the new fetch is then skipped; the completion handler
                    // discards that stale result by comparing task codes.
                    if (getHistoryBackgroundWorker.IsBusy)
                    {
                        getHistoryBackgroundWorker.CancelAsync();
                    }

                    // Folders can be created only under non-root folders that are not fast views.
                    MakeEnabled(toolStripCreateFolder,
                                di.IsFolder && !di.IsFastView && node.Level > 0);
                    if (di.IsFolder)
                    {
                        // Check-in is allowed on every folder except one whose type contains all
                        // the `ALL` bits, which is the one shown with the root icon.
                        MakeEnabled(toolStripButtonCheckIn,
                            ((di.DocumentType & DocumentInfo.DocType.ALL) != DocumentInfo.DocType.ALL));
                        // Assign needs level 2 or deeper, which excludes the root and its direct
                        // children.
                        MakeEnabled(assignToolStripMenuItem, node.Level > 1 && !di.IsFastView);
                        MakeEnabled(checkInAssignToolStripMenuItem, !di.IsFastView);

                        MakeEnabled(toolStripButtonCheckOut, false);
                        MakeEnabled(toolStripButtonView, false);
                    }
                    else if (di.VersionInfo.FileVersion > 0)
                    {
                        // Checks the result through `IsEnabled` below, because while a tree load
                        // runs `MakeEnabled` leaves the item disabled and only records the
                        // request.
                        MakeEnabled(toolStripButtonCheckIn, !di.IsFastView);

                        if (IsEnabled(toolStripButtonCheckIn))
                        {
                            // A temporary Loading item with image 0 stays in the list until
                            // `UpdateHistory` rebuilds it from the fetched lines.
                            ListViewGroup infoGroup =
                                new ListViewGroup(Messages.Loading, HorizontalAlignment.Left);
                            infoGroup.Name = "Load";
                            listViewHistory.InvokeAction(
                                new Action<ListViewGroup>(
                                    (ig) =>
                                        {
                                            listViewHistory.Groups.Add(ig);
                                            ListViewItem lvi =
                                                new ListViewItem(Messages.Loading, 0, ig);
                                            listViewHistory.Items.Add(lvi);
                                        }),
                                infoGroup);

                            if (!getHistoryBackgroundWorker.IsBusy)
                            {
                                // Records which document was requested so completion can tell
                                // whether the selection has moved on.
                                _getHistoryItem = di;
                                getHistoryBackgroundWorker.RunWorkerAsync(di);
                            }

                            // Check-in for a document is further limited to documents whose parent
                            // node holds a folder.
                            TreeNode parentNode = node.Parent;
                            if (parentNode != null && parentNode.Tag != null
                                && parentNode.Tag.GetType() == typeof(DocumentInfo))
                            {
                                DocumentInfo parentInfo = parentNode.Tag as DocumentInfo;

                                MakeEnabled(toolStripButtonCheckIn, parentInfo.IsFolder);
                            }
                        }

                        // Check Out follows the Check In state computed above.
                        MakeEnabled(toolStripButtonCheckOut, IsEnabled(toolStripButtonCheckIn));
                        MakeEnabled(toolStripButtonView, true);
                        MakeEnabled(assignToolStripMenuItem, !di.IsFastView);
                        MakeEnabled(checkInAssignToolStripMenuItem, !di.IsFastView);

                        // A document checked out by another user (names compared without case)
                        // cannot be checked out or checked in from here.
                        if (di.IsCheckedOut && _masterCtrl != null
                            && string.Compare(di.VersionInfo.CheckOutInfo.Whom, _masterCtrl.User, true) != 0)
                        {
                            MakeEnabled(toolStripButtonCheckOut, false);
                            MakeEnabled(toolStripButtonCheckIn, false);
                        }
                    }

                    // Open is a drop-down that holds View and Check Out, so it is enabled when
                    // either of them is.
                    MakeEnabled(toolStripDropDownButtonOpen,
                        IsEnabled(toolStripButtonCheckOut) || IsEnabled(toolStripButtonView));
                }
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// When `a_node` still has its placeholder and a `DocumentInfo` tag, the node loads on the
        /// populate worker, or waits in the queue if the worker is busy, and `method` runs after a
        /// successful load. When the node is already loaded, `method` runs now on the caller's
        /// thread. A placeholder node without a `DocumentInfo` tag does nothing, and `method` is
        /// not called.
        /// </summary>
        private void LoadNode(ref TreeNode a_node, Action method)
        {
            if (a_node != null)
            {
                if (IsFolderNodeNeedBeLoaded(a_node))
                {
                    if (a_node.Tag != null && a_node.Tag.GetType() == typeof(DocumentInfo))
                    {
                        DocumentInfo di = (DocumentInfo)a_node.Tag;
                        if (!populateTreeBackgroundWorker.IsBusy)
                        {
                            populateTreeBackgroundWorker.RunWorkerAsync(
                                new object[] { di, a_node, method });
                        }
                        else
                        {
                            lock (_treeNodeLoadRequests)
                            {
                                TreeNode node = a_node;
                                // Only one pending request per node. A second request for the same
                                // node loses its `method`.
                                if (_treeNodeLoadRequests.FindIndex(
                                        (r) => (r.TreeNode == node)) < 0)
                                {
                                    _treeNodeLoadRequests.Add(new TreeNodeLoadRequest(node, method));
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (method != null)
                    {
                        method();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread; a null argument leaves the result null, so completion shows
        /// nothing new.
        /// </summary>
        private void getHistoryBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument != null)
            {
                e.Result = GetItemHistory((DocumentInfo)e.Argument);
            }
        }

        /// <summary>
        /// Turns the outcome into `_historyLines`: an error becomes an "err" line, a cancellation
        /// an "inf" line, and a result is used only if the requested document's task code still
        /// equals the selection's (compared without case). A result for another document becomes a
        /// cancelled notice. `UpdateHistory` then redraws the list.
        /// </summary>
        private void getHistoryBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _historyLines.Clear();
            // The error is tested first because reading `e.Result` throws when the work ended with
            // an exception.
            if (e.Error != null)
            {
                _historyLines.Add(
                    new Dictionary<string, object>
                    {
                        {"err", Utils.GetExceptionMessageBrief(e.Error)}
                    });
            }
            else if (e.Cancelled)
            {
                _historyLines.Add(
                    new Dictionary<string, object>
                    {
                        {"inf", Messages.Operation_Is_Cancelled}
                    });
            }
            else if (e.Result != null)
            {
                if (_getHistoryItem != null && SelectedItem != null &&
                    string.Compare(_getHistoryItem.TaskCode.ToLower(), SelectedItem.TaskCode.ToLower()) == 0)
                {
                    List<Dictionary<string, object>> lines =
                        (List<Dictionary<string, object>>)e.Result;
                    if (lines != null)
                    {
                        // Replaces the list object with the fetched one instead of copying lines
                        // into it.
                        _historyLines = lines;
                    }
                }
                else if (_getHistoryItem != null)
                {
                    _historyLines.Add(
                        new Dictionary<string, object>
                        {
                            {"inf", Messages.Operation_Is_Cancelled}
                        });
                }
            }
            UpdateHistory();
        }

        /// <summary>
        /// Only items whose type includes the `DOCUMENT` bit are looked up on the service; folders
        /// and other types get an empty list. With a null argument, the current selection is used.
        /// </summary>
        private List<Dictionary<string, object>> GetItemHistory(DocumentInfo a_di)
        {
            DocumentInfo di = (a_di != null) ? a_di : SelectedItem;
            if ((di.DocumentType & DocumentInfo.DocType.DOCUMENT)
                == DocumentInfo.DocType.DOCUMENT)
            {
                return _masterCtrl.ServiceConnector.GetItemHistory(di);
            }

            return new List<Dictionary<string, object>>();
        }

        /// <summary>
        /// Clears the visible items and groups; the stored lines are kept when
        /// `a_clearHistoryLines` is false so `UpdateHistory` can redraw from them.
        /// </summary>
        private void ClearHistoryView(bool a_clearHistoryLines)
        {
            if (a_clearHistoryLines)
            {
                _historyLines.Clear();
            }

            listViewHistory.InvokeAction(
                new Action(
                    () =>
                    {
                        listViewHistory.Items.Clear();
                        listViewHistory.Groups.Clear();
                    }));
        }

        /// <summary>
        /// Rebuilds the list from `_historyLines`. "err" and "inf" lines become Error and
        /// Information groups with images 1 and 0. Other records need an author and a created or
        /// updated date; they get a group headed "author date", and their text is added with image
        /// 2. `old_status` carries across records, so a status is shown only when it changes:
        /// statuses 2, 2, 3 show text for the first and third records.
        /// </summary>
        private void UpdateHistory()
        {
            int old_status = -1;
            int new_status = -1;

            // The object is read once, so `Monitor.Exit` below releases the same object that was
            // entered.
            SyncObject updateLock = _isUpdating;
            Monitor.Enter(updateLock);
            try
            {
                // A rebuild already in progress makes this call return without drawing.
                if (!_isUpdating)
                {
                    _isUpdating = true;

                    ClearHistoryView(false);

                    if (_historyLines != null && _historyLines.Count > 0)
                    {
                        try
                        {
                            for (int i = 0; i < _historyLines.Count; i++)
                            {
                                Dictionary<string, object> line = _historyLines[i];
                                object val;

                                if (line.TryGetValue("err", out val))
                                {
                                    listViewHistory.InvokeAction(
                                        new Action(() =>
                                            {
                                                ListViewGroup info =
                                                    new ListViewGroup(Messages.Error_Prefix, HorizontalAlignment.Left);
                                                info.Name = "ErrorGroup";
                                                listViewHistory.Groups.Add(info);
                                                AddHistoryItems(val.ToString(), 1, info);
                                            }));
                                }
                                else if (line.TryGetValue("inf", out val))
                                {
                                    listViewHistory.InvokeAction(
                                        new Action(() =>
                                            {
                                                ListViewGroup info =
                                                    new ListViewGroup(Messages.Information, HorizontalAlignment.Left);
                                                info.Name = "InfoGroup";
                                                listViewHistory.Groups.Add(info);
                                                AddHistoryItems(val.ToString(), 0, info);
                                            }));
                                }
                                else
                                {
                                    if (line.TryGetValue("author", out val))
                                    {
                                        string author = val.ToString();
                                        object createdDate = null;
                                        // Records without "createddate" fall back to
                                        // "updateddate"; records with neither, or with a null
                                        // date, are skipped.
                                        bool success =
                                            line.TryGetValue("createddate", out createdDate);
                                        if (!success)
                                        {
                                            success =
                                                line.TryGetValue("updateddate", out createdDate);
                                        }
                                        if (success && createdDate != null)
                                        {
                                            Action method = null;

                                            // The date must be a boxed `DateTime`; any other type
                                            // throws here, and the catch below shows the error.
                                            DateTime date = (DateTime)createdDate;
                                            // The header shows local time, for example "author 05
                                            // March 2021 14:30:00", and is repeated as the first
                                            // line of the body text.
                                            string header = author + " " +
                                                date.ToLocalTime().ToString("dd MMMM yyyy HH:mm:ss");
                                            ListViewGroup infoGroup =
                                                new ListViewGroup(header, HorizontalAlignment.Left);
                                            // The record index keeps the group names distinct
                                            // between records.
                                            infoGroup.Name = string.Format("Reply{0}", i);
                                            listViewHistory.InvokeAction(
                                                new Action(() => listViewHistory.Groups.Add(infoGroup)));

                                            string addText = header + "\n";
                                            bool hasAsText = false;
                                            // A missing or non-numeric status leaves `old_status`
                                            // as it was, so the next valid status is compared with
                                            // the last valid one.
                                            if (line.TryGetValue("documentstatus", out val) 
                                                && int.TryParse(val.ToString(), out new_status) && new_status != old_status)
                                            {
                                                // Status 0 and values at or beyond the table length
                                                // add no status text, though dates may still be
                                                // added.
                                                if (new_status > 0 && new_status < documentStatusStrings.Length)
                                                {
                                                    addText +=
                                                        string.Format(Messages.Document_Status_Info,
                                                                      documentStatusStrings[new_status]);
                                                    hasAsText = true;
                                                }
                                                object startDate;
                                                object dueDate;
                                                // Start and due dates are shown with a status change
                                                // unless the new status is CHECKED_IN.
                                                if (line.TryGetValue("documentstartdate", out startDate) && 
                                                    line.TryGetValue("documentduedate", out dueDate) 
                                                    && startDate != null && dueDate != null
                                                    && new_status != (int)DocumentInfo.DocumentStatus.CHECKED_IN)
                                                {
                                                    addText +=
                                                        string.Format(Messages.On_Until, ((DateTime) startDate).ToLocalTime().ToString("dd MMMM yyyy"),
                                                                      ((DateTime)dueDate).ToLocalTime().ToString("dd MMMM yyyy"));
                                                    hasAsText = true;
                                                }

                                                // Updated even when no status text was added, so the
                                                // same status is not reported again on later
                                                // records.
                                                old_status = new_status;
                                            }
                                            // Reply text follows the status part on a new line; an
                                            // empty reply adds nothing.
                                            if (line.TryGetValue("replytext", out val) &&
                                                val != null && !string.IsNullOrEmpty(val.ToString()))
                                            {
                                                if (hasAsText)
                                                {
                                                    addText +=
                                                        "\n";
                                                }
                                                addText += val.ToString();
                                                hasAsText = true;
                                            }

                                            // A record with neither a status change nor reply text
                                            // leaves only its empty header group.
                                            if (hasAsText)
                                            {
                                                listViewHistory.InvokeAction(
                                                    (method == null)
                                                        ? (method =
                                                           new Action(() => AddHistoryItems(addText, 2, infoGroup)))
                                                        : method);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception ends the loop. One error item with image 1 is added,
                            // and records already drawn stay in the list.
                            listViewHistory.InvokeAction(
                                new Action(() =>
                                    {
                                        ListViewGroup infoGroup =
                                            new ListViewGroup(Messages.Error_Prefix);
                                        listViewHistory.Groups.Add(infoGroup);
                                        ListViewItem item =
                                            new ListViewItem(Utils.GetExceptionMessageBrief(ex), 1, infoGroup);
                                        listViewHistory.Items.Add(item);
                                    }));
                        }
                    }

                    // Cleared inside the lock so the next call can rebuild again.
                    _isUpdating = false;
                }
            }
            finally
            {
                Monitor.Exit(updateLock);
            }
        }

        /// <summary>
        /// Keeps the single column as wide as the list so each wrapped row can use the full width.
        /// </summary>
        private void listViewHistory_Resize(object sender, EventArgs e)
        {
            listViewHistory.InvokeAction(
                new Action(() =>
                    {
                        if (listViewHistory.Columns != null && listViewHistory.Columns.Count > 0)
                        {
                            listViewHistory.Columns[0].Width = listViewHistory.Width;
                        }
                    }));
        }

        /// <summary>
        /// Draws each history item: background, then its image at the left edge, then the text
        /// shifted right by the image width plus 1 pixel. For 16-pixel images the text starts 17
        /// pixels in. `NoPrefix` prints '&amp;' literally, and the text is kept to one line unless
        /// the list wraps labels.
        /// </summary>
        private void listViewHistory_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            ListView lv = (ListView)sender;
            ImageList il = lv.SmallImageList;
            ListViewItem item = e.Item;

            e.DrawBackground();

            // draw the image
            Point imagePosition = new Point(e.Bounds.X, e.Bounds.Y);
            // The image is drawn only when the item's index lies inside the list; items added
            // without an image index skip it.
            if (item.ImageIndex >= 0 && item.ImageIndex < il.Images.Count && il != null)
            {
                il.Draw(e.Graphics, imagePosition, item.ImageIndex);
            }

            // crop the area for the text to make room for the image
            Rectangle textArea = e.Bounds;
            if (il != null)
            {
                int moveBy = (il.ImageSize.Width + 1);
                textArea.X += moveBy;
            }

            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter;
            if (!lv.LabelWrap)
            {
                flags |= TextFormatFlags.SingleLine;
            }
            TextRenderer.DrawText(
                e.Graphics, item.Text, lv.Font, textArea, lv.ForeColor, lv.BackColor, flags);
        }

        /// <summary>
        /// Word-wraps `a_text` into several list items that fit the client width minus the image
        /// width and 2 pixels. Only the first item of the whole text carries `a_iImage`. Every item
        /// joins `a_lvGroup`, and its tooltip repeats its text. Text is split on '\n' and '\r', and
        /// each piece is filled greedily with words measured by `MeasureString`.
        /// </summary>
        private void AddHistoryItems(string a_text, int a_iImage, ListViewGroup a_lvGroup)
        {
            if (!string.IsNullOrEmpty(a_text))
            {
                try
                {
                    // Create a graphics object which we can use to measure the text.
                    using (Graphics g = listViewHistory.CreateGraphics())
                    {
                        Rectangle rect = listViewHistory.ClientRectangle;
                        int width = rect.Width;
                        // Room for the image column is removed from the width, so continuation
                        // lines, which have no image, line up with the first.
                        if (listViewHistory.SmallImageList != null)
                            width -= listViewHistory.SmallImageList.ImageSize.Width + 2;

                        float maxWidth = width;
                        // Splitting on both characters turns "\r\n" into an empty piece, and empty
                        // pieces are skipped below.
                        string[] lines = a_text.Split('\n', '\r');
                        // Shared across all pieces, so only the very first emitted item gets the
                        // icon.
                        bool firstItem = false;
                        for (int i = 0; i < lines.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(lines[i]))
                            {
                                string[] items = lines[i].Split(' ');
                                string sCurStr = string.Empty;
                                string sPrevStr = string.Empty;
                                for (int j = 0; j < items.Length; /* see below */)
                                {
                                    sPrevStr = sCurStr;
                                    // Every candidate begins with a space, since the first word is
                                    // joined onto an empty string with " ".
                                    sCurStr = sCurStr + " " + items[j++].Trim();
                                    SizeF stringSize = g.MeasureString(sCurStr, listViewHistory.Font);

                                    // Example: words "a b c" where " a b" fits and " a b c" does
                                    // not. The loop continues through " a b", steps back one word,
                                    // emits " a b", and then emits " c" when the words run out.
                                    if (stringSize.Width >= maxWidth)
                                    {
                                        // When a single word alone is too wide, there is no
                                        // previous text, so it is emitted anyway and the loop
                                        // keeps moving instead of stepping back for ever.
                                        if (!string.IsNullOrEmpty(sPrevStr))
                                        {
                                            sCurStr = sPrevStr;
                                            // Stepping back makes the word that overflowed start
                                            // the next item.
                                            j--;
                                        }
                                    }
                                    else if (j < items.Length)
                                    {
                                        // the line still fits, keep adding words
                                        continue;
                                    }

                                    if (!string.IsNullOrEmpty(sCurStr))
                                    {
                                        ListViewItem lvItem;
                                        if (!firstItem)
                                        {
                                            firstItem = true;
                                            lvItem = new ListViewItem(sCurStr, a_iImage);
                                        }
                                        else
                                        {
                                            lvItem = new ListViewItem(sCurStr);
                                        }
                                        lvItem.Group = a_lvGroup;
                                        lvItem.ToolTipText = lvItem.Text;
                                        listViewHistory.Items.Add(lvItem);
                                        sCurStr = string.Empty;
                                    }
                                }
                            }
                        }

                        g.Dispose();
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region toolstrip button methods

        /// <summary>
        /// The selector always shows the chosen mode; the tree is reset only when the mode actually
        /// changes.
        /// </summary>
        private void allDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripDropDownSelector.Text = allDocumentsToolStripMenuItem.Text;
            toolStripDropDownSelector.Image = allDocumentsToolStripMenuItem.Image;

            if (_viewMode != TreeViewMode.AllDocuments)
            {
                _viewMode = TreeViewMode.AllDocuments;
                UpdateTreeByMode();
            }
        }

        /// <summary>
        /// Same as the All Documents handler, for My Documents mode.
        /// </summary>
        private void myDocumentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolStripDropDownSelector.Text = myDocumentsToolStripMenuItem.Text;
            toolStripDropDownSelector.Image = myDocumentsToolStripMenuItem.Image;

            if (_viewMode != TreeViewMode.MyDocuments)
            {
                _viewMode = TreeViewMode.MyDocuments;
                UpdateTreeByMode();
            }
        }

        /// <summary>
        /// Resets each child of the root to a collapsed placeholder with the folder icon for the
        /// new mode, so the next expand reloads it with the new only-mine flag. Deeper levels are
        /// discarded. With an empty tree it only repaints.
        /// </summary>
        private void UpdateTreeByMode()
        {
            // update root only
            // if other root are expanded, they "lose" expand state
            // but we don't care

            treeView.InvokeAction(
                new Action(() =>
                    {
                        if (treeView.Nodes != null && treeView.Nodes.Count > 0)
                        {
                            TreeNode root = treeView.Nodes[0];
                            for (int i = 0; i < root.Nodes.Count; i++)
                            {
                                root.Nodes[i].Nodes.Clear();
                                root.Nodes[i].ImageIndex = FolderImageIndex;
                                root.Nodes[i].SelectedImageIndex = FolderImageIndex;
                                root.Nodes[i].Nodes.Add(new TreeNode(LOADING_LABEL, ROOT_IMAGE_INDEX, ROOT_IMAGE_INDEX));
                                root.Nodes[i].Collapse();
                            }
                        }
                        else
                        {
                            this.Update();
                        }
                    }));
        }

        #endregion

        #region Context menu

        /// <summary>
        /// Dispatches on the item's `Tag` string as set in the designer: "1" refresh, "2" create
        /// folder; tags that do not parse do nothing.
        /// </summary>
        private void contextMenuDocView_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int itemClicked = 0;
            if (int.TryParse(e.ClickedItem.Tag.ToString(), out itemClicked))
            {
                if (itemClicked == 1)
                {
                    RefreshSelectedNode();
                }
                else if (itemClicked == 2)
                {
                    CreateFolder();
                }
            }
        }

        /// <summary>
        /// Climbs from the selection to the nearest folder that is not a fast view, replaces its
        /// children with a placeholder, expands it and reloads it. After the load, the originally
        /// selected item is selected again by its full task code through `DoSelectItem`. The tag is
        /// cast directly, so a tag of another type throws.
        /// </summary>
        private void RefreshSelectedNode()
        {
            if (treeView.SelectedNode != null && treeView.SelectedNode.Tag != null)
            {
                TreeNode node = treeView.SelectedNode;
                DocumentInfo di = (DocumentInfo)node.Tag;
                string taskCode = di.GetFullTaskCode();
                // Documents and fast-view folders are skipped upward. An untagged ancestor leaves
                // `di` unchanged and the climb continues; reaching the top leaves `node` null and
                // nothing is reloaded.
                while (node != null && (di != null && (!di.IsFolder || di.IsFastView)))
                {
                    node = node.Parent;
                    if (node != null && node.Tag != null)
                    {
                        di = (DocumentInfo)node.Tag;
                    }
                }

                if (di.IsFolder && !di.IsFastView && node != null)
                {
                    treeView.InvokeAction(
                        new Action<TreeNode>((n) =>
                        {
                            // The node keeps exactly one placeholder child, so `LoadNode` below
                            // sees a folder that needs loading and starts the fetch.
                            n.Nodes.Clear();
                            treeView.Update();
                            TreeNode loadingNode = new TreeNode(LOADING_LABEL, 0, 0);
                            n.Nodes.Add(loadingNode);
                            n.Expand();
                            treeView.Update();
                        }), node);

                    Action callback = new Action(
                        () =>
                            {
                                DoSelectItem(taskCode);
                            });

                    LoadNode(ref node, callback);
                }
            }
        }

        /// <summary>
        /// A right click selects the node under the pointer first, so the context menu and the
        /// toolbar state apply to that node.
        /// </summary>
        private void treeView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeView tv = (TreeView)sender;

                // Select the node on which the mouse-up was made
                TreeNode node = tv.GetNodeAt(e.X, e.Y);
                if (node != null)
                {
                    tv.SelectedNode = node;
                    tv.Update();
                }
            }
        }

        /// <summary>
        /// Sends a plain Check In for the selected document.
        /// </summary>
        private void checkInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentInfo info = SelectedItem;
            if (_masterCtrl != null && info != null)
            {
                _masterCtrl.SendOnProcessDocumentItemSelected(info, Operation.CHECKIN);
            }
        }

        /// <summary>
        /// Sends Check In and Reply only when `AskComments` returns true.
        /// </summary>
        private void checkInAssignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentInfo info = SelectedItem;

            if (_masterCtrl != null && info != null && _masterCtrl.AskComments())
            {
                _masterCtrl.SendOnProcessDocumentItemSelected(info, Operation.CHECKIN_REPLY);
            }
        }

        /// <summary>
        /// Sends Reply only when `AskComments` returns true.
        /// </summary>
        private void assignToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DocumentInfo info = SelectedItem;

            if (_masterCtrl != null && info != null && _masterCtrl.AskComments())
            {
                _masterCtrl.SendOnProcessDocumentItemSelected(info, Operation.REPLY);
            }
        }

        /// <summary>
        /// Edits start out cancelled; only tagged folders that are neither the root nor a fast view
        /// may be renamed.
        /// </summary>
        private void treeView_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = true;
            if (e.Node != null && e.Node.Tag != null)
            {
                DocumentInfo info = e.Node.Tag as DocumentInfo;
                if (info != null)
                {
                    e.CancelEdit = !info.IsFolder || info.IsRoot || info.IsFastView;
                }
            }
        }

        /// <summary>
        /// The edit stays cancelled, leaving the old text, unless the service accepts the change. A
        /// non-empty label that differs from `Name` (case-sensitive, so changes of case count) is
        /// sent as a title update. A folder not yet saved also sends its type, parent and
        /// checked-in status. On success the node is rebuilt from the updated info. An empty label
        /// on an unsaved folder removes that node instead.
        /// </summary>
        private void treeView_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = true; // always
            if (e.Node != null && e.Node.Tag != null)
            {
                DocumentInfo info = e.Node.Tag as DocumentInfo;
                if (info != null)
                {
                    if (!string.IsNullOrEmpty(e.Label))
                    {
                        bool renameItem = !(string.Compare(e.Label, info.Name, false) == 0);
                        if (renameItem)
                        {
                            string taskID = info.TaskCode;
                            Dictionary<string, object> updData = new Dictionary<string, object>();
                            updData["title"] = e.Label;
                            // The "#-1" suffix is what `CreateFolder` gives a folder that exists
                            // only in the tree so far.
                            if (taskID.EndsWith("#-1"))
                            {
                                updData["documenttype"] = (byte)DocumentInfo.DocType.FOLDER;
                                if (e.Node.Parent != null && e.Node.Parent.Tag != null)
                                {
                                    DocumentInfo parentInfo = e.Node.Parent.Tag as DocumentInfo;
                                    if (parentInfo != null)
                                    {
                                        updData["parentfolder"] = parentInfo.TaskCode;
                                    }
                                    updData["DocumentStatus"] = (byte)DocumentInfo.DocumentStatus.CHECKED_IN;
                                }
                            }
                            
                            // `taskID` is passed by reference, and the value it holds after the
                            // call becomes the node's task code, so a saved folder takes on the
                            // code the service returns.
                            PSTeamConnector.ErrorCode code =
                                _masterCtrl.ServiceConnector.UpdateDocument(ref taskID, updData);
                            if (code == PSTeamConnector.ErrorCode.FAILED_AUTH)
                            {
                                // An authentication failure sends the master control back to logon
                                // mode; the edit stays cancelled.
                                _masterCtrl.InitControlsByMode(Mode.LOGON, true);
                            }
                            else if (code == PSTeamConnector.ErrorCode.FAILED_CALL_METHOD)
                            {
                                _masterCtrl.DisplayError();
                            }
                            else
                            {
                                // if success, apply it (to prevent full refresh of doc view tree)
                                e.CancelEdit = false;
                                // Updates the existing info object in place, so every holder of
                                // that reference sees the new code, type and name.
                                info.TaskCode = taskID;
                                info.DocumentType = DocumentInfo.DocType.FOLDER;
                                info.Name = e.Label;
                                TreeNode node = e.Node;
                                BuildNode(info, ref node);
                            }
                        }
                    }
                    else
                    {
                        // found hidden unsaved a new folder
                        if (info.TaskCode.EndsWith("#-1"))
                        {
                            DocumentInfo parentInfo = null;
                            TreeNode parentNode = e.Node.Parent;
                            if (e.Node.Parent != null && e.Node.Parent.Tag != null)
                            {
                                parentInfo = e.Node.Parent.Tag as DocumentInfo;
                                // The unsaved node is removed only when its parent carries a tag.
                                e.Node.Remove();
                            }

                            // small "hack" for (re)enable ability create folder when subfolders doesn't exist
                            if (parentInfo != null && parentNode != null && parentNode.Nodes.Count == 0)
                            {
                                // A parent left with no children is rebuilt from its info, which
                                // gives it its sub-items or a placeholder again.
                                BuildNode(parentInfo, ref parentNode);
                            }
                        }
                    }
                }
            }
        }

        private void toolStripCreateFolder_Click(object sender, EventArgs e)
        {
            CreateFolder();
        }

        /// <summary>
        /// Adds an unsaved folder at the top of the selected non-root folder and opens its label
        /// for editing; `treeView_AfterLabelEdit` then saves it or removes it. The parent's type
        /// must contain the `FOLDER` bit, and `basePath` comes from `DocumentInfo.GetType` on the
        /// parent's task code.
        /// </summary>
        private void CreateFolder()
        {
            if (treeView.SelectedNode != null && treeView.SelectedNode.Tag != null)
            {
                TreeNode prntNode = treeView.SelectedNode;
                DocumentInfo di = (DocumentInfo)prntNode.Tag;
                if (di != null && di.IsFolder && prntNode.Level > 0)
                {
                    string basePath = string.Empty;
                    DocumentInfo.GetType(di.TaskCode, out basePath);
                    if ((di.DocumentType & DocumentInfo.DocType.FOLDER) == DocumentInfo.DocType.FOLDER)
                    {
                        // expand node (and make all TreeView actions with Control.Invoke)
                        prntNode.Expand();
                        treeView.Update();

                        // If the placeholder is still present, it is removed so the new node
                        // becomes the folder's only child.
                        if (IsFolderNodeNeedBeLoaded(prntNode))
                        {
                            treeView.InvokeAction(
                                new Action<TreeNode>((n) => n.Nodes.Clear()),
                                prntNode);
                        }

                        // We add new node to complete task creation
                        DocumentInfo diNew = new DocumentInfo();
                        // -1 at the end -> newly created folder
                        diNew.TaskCode = basePath + "#-1";
                        diNew.DocumentType = DocumentInfo.DocType.FOLDER;
                        diNew.Name = Messages.New_Folder_Name;
                        TreeNode newNode = null;
                        treeView.InvokeAction(
                            new Action<TreeNode>((n) =>
                                {
                                    // `Insert` returns the new node, and `BuildNode` fills that
                                    // same node through its ref parameter, giving it the new
                                    // folder's tag and icon.
                                    newNode = n.Nodes.Insert(0, Messages.New_Folder_Name);
                                    BuildNode(diNew, ref newNode);
                                }),
                            prntNode);

                        prntNode.Expand();

                        // start edit process, that should complete creation by inserting ADD call to server side service
                        if (newNode != null)
                        {
                            // The edit is allowed because `treeView_BeforeLabelEdit` accepts
                            // non-root folders that are not fast views.
                            newNode.BeginEdit();
                        }
                    }
                }
            }
        }

        #endregion

        #region Work with background workers

        /// <summary>
        /// Runs on the worker thread. Toolbar items that are enabled now are disabled and recorded
        /// so completion can enable them again. `GetDocumentInfo` then fills the document in place,
        /// using the only-mine flag for the current mode, and the result is [document, node, error
        /// code, callback].
        /// </summary>
        private void populateTreeBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // hide all pended buttons
            toolStrip.InvokeAction(
                 new Action(
                     () =>
                     {
                         PendIfEnabled(toolStripDropDownButtonOpen);
                         PendIfEnabled(toolStripButtonCheckIn);
                         PendIfEnabled(toolStripDropDownSelector);
                         PendIfEnabled(toolStripCreateFolder);
                     }));

            // load node subitems
            if (e.Argument != null)
            {
                object[] args = e.Argument as object[];

                if (args != null)
                {
                    DocumentInfo di = args[0] as DocumentInfo;
                    PSTeamConnector.ErrorCode code =
                        _masterCtrl.ServiceConnector.GetDocumentInfo(ref di,
                            _viewMode == TreeViewMode.MyDocuments);

                    e.Result = new object[] { di, args[1], code, (args.Length > 2) ? args[2] : null };
                }
                else
                {
                    e.Result = new object[] { null, null, null, (args.Length > 2) ? args[2] : null };
                }
            }
        }

        /// <summary>
        /// Enables the deferred toolbar items first. On success it removes the placeholder and
        /// rebuilds the node; an auth failure leads to logon, and a call failure shows the error.
        /// It then takes the next queued request: a node is loaded, and a request without a node
        /// runs its method, which starts the generic worker. The current load's callback runs last,
        /// and only on success.
        /// </summary>
        private void populateTreeBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProcessPendingEnabled();

            if (e.Result != null)
            {
                object[] args = e.Result as object[];
                if (args != null && args.Length >= 3)
                {
                    DocumentInfo di = args[0] as DocumentInfo;
                    TreeNode node = args[1] as TreeNode;
                    // A missing code is treated as 0 and so takes the success path.
                    PSTeamConnector.ErrorCode code = (args[2] != null) ? (PSTeamConnector.ErrorCode)args[2] : 0;

                    bool success = false;

                    if (di != null && node != null)
                    {
                        if (code == PSTeamConnector.ErrorCode.FAILED_AUTH)
                        {
                            // wrong username or password
                            _masterCtrl.InitControlsByMode(Mode.LOGON, true);
                        }
                        else if (code == PSTeamConnector.ErrorCode.FAILED_CALL_METHOD)
                        {
                            // other exceptions
                            _masterCtrl.DisplayError();
                        }
                        else
                        {
                            // SUCCESS
                            success = true;

                            // remove stub node
                            if (IsFolderNodeNeedBeLoaded(node))
                            {
                                // The placeholder is removed before `BuildNode` fills in the
                                // loaded children.
                                treeView.InvokeAction(
                                    new Action<TreeNode>((n) => n.Nodes.RemoveAt(0)),
                                    node);
                            }

                            // rebuild node in treeview
                            BuildNode(di, ref node);
                        }
                    }

                    TreeNode nextNode = null;
                    Action nextCallback = null;
                    bool nextLoadRequired = false;
                    // One request is taken under the lock; the rest wait for later completions.
                    lock (_treeNodeLoadRequests)
                    {
                        if (_treeNodeLoadRequests.Count > 0)
                        {
                            nextNode = _treeNodeLoadRequests[0].TreeNode;
                            nextCallback = _treeNodeLoadRequests[0].Method;
                            nextLoadRequired = (nextNode != null);
                            _treeNodeLoadRequests.RemoveAt(0);
                        }
                    }
                    if (nextLoadRequired)
                    {
                        // recurse call
                        LoadNode(ref nextNode, nextCallback);
                    }
                    else if (nextCallback != null)
                    {
                        // a request without a node starts the generic worker
                        nextCallback();
                    }

                    // The callback is the fourth result element; on an auth or call failure it is
                    // dropped, along with any work chained to it.
                    if (args.Length > 3)
                    {
                        if (success)
                        {
                            Action callback = args[3] as Action;
                            if (callback != null)
                            {
                                callback();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Acts only while a tree load runs: an enabled item is disabled and recorded once, so
        /// completion enables it again.
        /// </summary>
        private void PendIfEnabled(ToolStripItem button)
        {
            if (populateTreeBackgroundWorker.IsBusy && button.Enabled)
            {
                lock (_toolStripItemsToEnable)
                {
                    button.Enabled = false;
                    if (_toolStripItemsToEnable.FindIndex(
                            (i) => (i == button)) < 0)
                    {
                        _toolStripItemsToEnable.Add(button);
                    }
                }
            }
        }

        /// <summary>
        /// A recorded item counts as enabled, so decisions taken during a tree load use the state
        /// the item will have afterwards.
        /// </summary>
        private bool IsEnabled(ToolStripItem button)
        {
            int index = -1;
            lock (_toolStripItemsToEnable)
            {
                index = _toolStripItemsToEnable.FindIndex(
                    (i) => (i == button));
            }
            return (index >= 0 || button.Enabled);
        }

        /// <summary>
        /// While a tree load runs, the item stays disabled and the request is only recorded:
        /// enabling adds it to the pending list and disabling removes it, so `MakeEnabled(x, true)`
        /// during a load enables `x` when the load completes. Otherwise the state is applied
        /// directly.
        /// </summary>
        private void MakeEnabled(ToolStripItem button, bool enabled)
        {
            if (populateTreeBackgroundWorker.IsBusy)
            {
                lock (_toolStripItemsToEnable)
                {
                    int index = _toolStripItemsToEnable.FindIndex(
                        (i) => (i == button));
                    button.Enabled = false;
                    if (enabled)
                    {
                        if (index < 0)
                        {
                            _toolStripItemsToEnable.Add(button);
                        }
                    }
                    else
                    {
                        if (index >= 0)
                        {
                            _toolStripItemsToEnable.RemoveAt(index);
                        }
                    }
                }
            }
            else
            {
                button.Enabled = enabled;
            }
        }

        /// <summary>
        /// Called at the start of the tree loader's completion; enables every recorded item and
        /// empties the list.
        /// </summary>
        private void ProcessPendingEnabled()
        {
            lock (_toolStripItemsToEnable)
            {
                foreach (ToolStripItem item in _toolStripItemsToEnable)
                {
                    item.Enabled = true;
                }
                _toolStripItemsToEnable.Clear();
            }
        }

        /// <summary>
        /// Runs the first action on the worker thread and passes the second back as the result, so
        /// it runs later in `RunWorkerCompleted`.
        /// </summary>
        private void genericBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (e.Argument != null)
            {
                Action[] args = e.Argument as Action[];
                if (args != null && args.Length > 0)
                {
                    args[0]();
                    e.Result = (args.Length > 1) ? (object)args[1] : null;
                }
            }
        }

        /// <summary>
        /// Runs the finished task's callback, then starts the oldest queued task, if any.
        /// </summary>
        private void genericBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Result != null)
            {
                Action callback = e.Result as Action;
                if (callback != null)
                {
                    callback();
                }
            }

            // The queue goes on after tasks without a callback too.
            BackgroundTask newTask = null;
            lock (_backgroundTasks)
            {
                if (_backgroundTasks.Count > 0)
                {
                    newTask = _backgroundTasks[0];
                    _backgroundTasks.RemoveAt(0);
                }
            }

            if (newTask != null)
            {
                genericBackgroundWorker.RunWorkerAsync(
                    new Action[] { newTask.Method, newTask.Callback });
            }
        }

        /// <summary>
        /// A new task waits in `_backgroundTasks` when the generic worker is busy. When a tree load
        /// is running, it waits instead in the tree queue as a request without a node, whose method
        /// starts the generic worker once that load completes. Otherwise it starts at once.
        /// </summary>
        private void ScheduleBackgroundTask(Action method, Action callback)
        {
            if (genericBackgroundWorker.IsBusy)
            {
                lock (_backgroundTasks)
                {
                    _backgroundTasks.Add(new BackgroundTask(method, callback));
                }
            }
            else if (populateTreeBackgroundWorker.IsBusy)
            {
                lock (_treeNodeLoadRequests)
                {
                    Action nextMethod =
                        new Action(() =>
                            {
                                genericBackgroundWorker.RunWorkerAsync(
                                    new Action[] { method, callback });
                            });
                    _treeNodeLoadRequests.Add(new TreeNodeLoadRequest(null, nextMethod));
                }
            }
            else
            {
                genericBackgroundWorker.RunWorkerAsync(
                    new Action[] { method, callback });
            }
        }

        #endregion
    }
}
