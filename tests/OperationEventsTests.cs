/*
 * Checks that each Notify method raises its matching event and passes back what the subscriber
 * returns, and what the Notify methods give when no handler is attached.
 */
using Xunit;

namespace beldeVan.Tests
{
    public class OperationEventsTests
    {
        [Fact]
        public void EachNotify_RaisesItsEvent_AndReturnsTheSubscribersAnswer()
        {
            OperationEvents events = new OperationEvents();
            string log = string.Empty;
            events.OnFileDownloaded += (path, readOnly) => log += "downloaded " + path + " " + readOnly + ";";
            events.OnPrepareFileUpload += () => "c:\\model.stl";
            events.OnProcessDocumentItemSelected += (taskId, operation) =>
            {
                log += "selected " + taskId + " " + operation + ";";
                return false;
            };
            events.OnCancel += () => log += "cancel;";
            events.OnClosed += () => log += "closed;";

            events.OnFileDownloadedNotify("c:\\a.stl", true);
            Assert.Equal("c:\\model.stl", events.OnPrepareFileUploadNotify());
            Assert.False(events.OnProcessDocumentItemSelectedNotify("Shoes#12", "VIEW"));
            events.OnCancelNotify();
            events.OnClosedNotify();

            // The log follows the call order, so each Notify raised only its own event.
            Assert.Equal("downloaded c:\\a.stl True;selected Shoes#12 VIEW;cancel;closed;", log);
        }

        [Fact]
        public void Notify_WithNobodyListening_GivesNoFileAndLetsTheControlProceed()
        {
            OperationEvents events = new OperationEvents();

            events.OnFileDownloadedNotify("c:\\a.stl", false);
            events.OnCancelNotify();
            events.OnClosedNotify();

            // Without a handler an upload gets an empty path and a selected item returns true, so
            // the panel carries on; the other calls do nothing.
            Assert.Equal(string.Empty, events.OnPrepareFileUploadNotify());
            Assert.True(events.OnProcessDocumentItemSelectedNotify("Shoes#12", "CHECKOUT"));
        }
    }
}
