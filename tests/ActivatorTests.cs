/*
 * Drives the panel the way a host would: Show opens a host form, points the Activator at the local
 * endpoint with messages off, shows it over the host's handle and hands back the MasterCtrl of the
 * newest MainView. Every test body runs through UiThread.Run, waits on background work with
 * PumpUntil, and reads results from the one visible child view and from named controls inside it.
 * No server answers the endpoint, so each path that connects ends in a failed authentication, and
 * the tests check where that leaves the panel.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace beldeVan.Tests
{
    /// <summary>
    /// The panel as a host runs it: an Activator shown over a host window, with DisplayMessages off
    /// and an endpoint on this machine where no document server answers.
    /// </summary>
    public class ActivatorTests
    {
        const string ENDPOINT = "http://localhost/psteam";

        /// <summary>
        /// Endpoint and DisplayMessages are set before Show, so they are in place when the panel
        /// appears; Last() then takes the most recently opened MainView in OpenForms.
        /// </summary>
        static MasterCtrl Show(Activator a_activator, Form a_hostWindow)
        {
            a_hostWindow.Show();
            a_activator.Endpoint = ENDPOINT;
            a_activator.DisplayMessages = false;
            a_activator.Show(a_hostWindow.Handle, true);
            return Application.OpenForms.OfType<MainView>().Last().MasterCtrl;
        }

        /// <summary>
        /// Single throws unless exactly one child is visible, so each lookup also checks that the
        /// MasterCtrl shows one view at a time.
        /// </summary>
        static Control ShownView(MasterCtrl a_master)
        {
            return a_master.Controls.Cast<Control>().Single(c => c.Visible);
        }

        /// <summary>
        /// Find searches nested containers, and Single fails on a missing or repeated name. A
        /// ListView's own Text carries none of its rows, so its item texts are joined with spaces,
        /// which lets Contains match any row.
        /// </summary>
        static string Text(Control a_view, string a_name)
        {
            Control control = a_view.Controls.Find(a_name, true).Single();
            ListView list = control as ListView;
            if (list != null)
            {
                return string.Join(" ", list.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
            return control.Text;
        }

        [Fact]
        public void Connect_WithNoServer_StaysOnLogonViewWithAuthenticationError()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    Activator activator = new Activator();
                    MasterCtrl master = Show(activator, host);

                    // Connect returns false, yet the panel keeps the logon view with the error and
                    // the typed user name, and IsAuthenticated stays false.
                    Assert.False(activator.Connect(ENDPOINT, "jdoe", "secret"));

                    Control view = ShownView(master);
                    Assert.IsType<LogonCtrl>(view);
                    Assert.StartsWith("Failed Authentication for user jdoe at http://localhost/psteam.", Text(view, "labelError"));
                    Assert.Equal("jdoe", Text(view, "textBoxUser"));
                    Assert.False(activator.IsAuthenticated);
                }
            });
        }

        /// <summary>
        /// Both spellings take the same path, so the operation is matched without regard to case
        /// and the reply form counts as a check-in. The host's upload callback supplies the file,
        /// and the upload then fails authentication and reports it in the info list.
        /// </summary>
        [Theory]
        [InlineData("CHECKIN")]
        [InlineData("checkin_reply")]
        public void CheckIn_AsksHostForFile_ShowsUploadView_CloseGoesBackAndCancels(string a_operation)
        {
            // GetTempFileName creates an empty file, so the path handed to the panel exists; it is
            // deleted once Run has returned.
            string file = Path.GetTempFileName();
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    Activator activator = new Activator();
                    MasterCtrl master = Show(activator, host);
                    int asked = 0, cancelled = 0;
                    activator.OperationEvents.OnPrepareFileUpload += () => { asked++; return file; };
                    activator.OperationEvents.OnCancel += () => cancelled++;

                    activator.ProcessOperation("Shoes#12", a_operation);

                    Control view = ShownView(master);
                    Assert.IsType<DocExchangeCtrl>(view);
                    Button close = (Button)view.Controls.Find("btnBack", true).Single();
                    // The upload runs in the background; waiting for both the failure text and an
                    // enabled Back button means the attempt has finished before anything is
                    // counted.
                    Assert.True(UiThread.PumpUntil(() => Text(view, "listViewInfo").Contains("Failed Authentication") && close.Enabled));
                    Assert.Equal(1, asked);
                    Assert.Contains(Path.GetFileName(file), Text(view, "listViewInfo"));

                    close.PerformClick();

                    // The refused logon sent the panel back to the logon view.
                    Assert.IsType<LogonCtrl>(ShownView(master));
                    // Leaving the exchange view tells the host once that the operation was
                    // cancelled.
                    Assert.Equal(1, cancelled);
                }
            });
            File.Delete(file);
        }

        [Fact]
        public void View_IsRefusedForUnsupportedFileType_AndDownloadsSupportedOne()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    Activator activator = new Activator();
                    MasterCtrl master = Show(activator, host);
                    // The list has spaces and mixed case, yet part.stl is accepted below, so
                    // entries are trimmed and compared without regard to case.
                    activator.SupportedViewOperationFileExtensions = ".STL ; .iges";

                    // The code names topic, task, version and file; an extension outside the list
                    // sends the panel to the error view, which names the file and reports the
                    // cancellation.
                    activator.ProcessOperation("Shoes#12#3#model.xyz", "view");

                    // The views stand in the order logon, tree, download, upload, error.
                    Control view = ShownView(master);
                    Assert.Same(master.Controls[4], view);
                    Assert.True(UiThread.PumpUntil(() => Text(view, "listViewInfo").Contains("model.xyz")));
                    Assert.Contains("Operation is cancelled.", Text(view, "listViewInfo"));

                    activator.ProcessOperation("Shoes#12#3#part.stl", "VIEW");

                    view = ShownView(master);
                    // A supported extension opens the download view, whose transfer then fails
                    // authentication.
                    Assert.Same(master.Controls[2], view);
                    Assert.True(UiThread.PumpUntil(() => Text(view, "listViewInfo").Contains("Failed Authentication")));
                }
            });
        }

        [Fact]
        public void DocumentView_WhoseTreeLoadIsRefused_SendsTheUserToLogon()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    MasterCtrl master = Show(new Activator(), host);

                    // The document view comes up at once; its tree load finishes later, and the
                    // refusal switches the panel to logon with the error shown.
                    master.InitControlsByMode(Mode.DOCUMENT_VIEW, true);

                    Assert.IsType<DocViewCtrl>(ShownView(master));
                    Assert.True(UiThread.PumpUntil(() => ShownView(master) is LogonCtrl));
                    Assert.StartsWith("Failed Authentication", Text(ShownView(master), "labelError"));
                }
            });
        }

        [Fact]
        public void SelectingADocument_WithNoServer_ShowsTheHistoryError()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    MasterCtrl master = Show(new Activator(), host);
                    Control docView = master.Controls[1];
                    TreeView tree = (TreeView)docView.Controls.Find("treeView", true).Single();
                    ListView history = (ListView)docView.Controls.Find("listViewHistory", true).Single();

                    // The tree is shown once, so that its window exists; its load is refused.
                    master.InitControlsByMode(Mode.DOCUMENT_VIEW, true);
                    Assert.True(UiThread.PumpUntil(() => ShownView(master) is LogonCtrl));

                    // Selecting a node tagged with a DocumentInfo starts a history load; with no
                    // server it fills the history list with items in the ErrorGroup group.
                    TreeNode node = tree.Nodes.Add("Shoes");
                    node.Tag = new DocumentInfo("Shoes#12#3");
                    tree.SelectedNode = node;

                    Assert.True(UiThread.PumpUntil(() => history.Groups["ErrorGroup"] != null));
                    Assert.NotEmpty(history.Items);
                    Assert.All(history.Items.Cast<ListViewItem>(), i => Assert.Same(history.Groups["ErrorGroup"], i.Group));
                }
            });
        }

        [Fact]
        public void ClosingThePanel_RaisesOnClosed()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    Activator activator = new Activator();
                    MasterCtrl master = Show(activator, host);
                    int closed = 0;
                    activator.OperationEvents.OnClosed += () => closed++;

                    // FindForm returns the MainView that holds the MasterCtrl; closing it raises
                    // OnClosed once.
                    master.FindForm().Close();

                    Assert.Equal(1, closed);
                }
            });
        }

        [Fact]
        public void AskComments_OkStoresTheReply_CancelKeepsIt()
        {
            UiThread.Run(() =>
            {
                using (Form host = new Form())
                {
                    MasterCtrl master = Show(new Activator(), host);
                    master.ReplyText = "old";
                    master.ReplyAssigneeList = "ann";

                    // Cancel returns false and leaves the stored reply text and assignees as they
                    // were.
                    Assert.False(Answer(master, "ignored", DialogResult.Cancel));
                    Assert.Equal("old", master.ReplyData.ReplyText);
                    Assert.Equal("ann", master.ReplyData.Assignees);

                    // No server lists the topic's users here, so nobody stays ticked.
                    Assert.True(Answer(master, "please check the sole", DialogResult.OK));
                    Assert.Equal("please check the sole", master.ReplyText);
                    Assert.Equal(string.Empty, master.ReplyAssigneeList);
                }
            });
        }

        /// <summary>
        /// Runs AskComments, and once its dialog is up types the reply and presses a button.
        /// </summary>
        static bool Answer(MasterCtrl a_master, string a_reply, DialogResult a_button)
        {
            // AskComments shows a modal dialog and blocks until it closes, so the reply is typed
            // from a WinForms timer whose ticks run inside that dialog's message loop on the same
            // thread. expected holds the reply text from before the call, which the dialog should
            // show prefilled.
            string prefilled = null, expected = a_master.ReplyText;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    timer.Stop();
                    TextBox reply = dialog.Controls.OfType<TextBox>().Single();
                    prefilled = reply.Text;
                    reply.Text = a_reply;
                    // The buttons sit in the dialog's single FlowLayoutPanel; the one whose
                    // DialogResult matches is clicked, which closes the dialog with that result.
                    dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.Cast<Button>()
                        .Single(b => b.DialogResult == a_button).PerformClick();
                }
            };
            timer.Start();
            bool answer = a_master.AskComments();
            Assert.Equal(expected, prefilled);
            return answer;
        }
    }
}
