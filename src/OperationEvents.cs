using System;
using System.Runtime.InteropServices;

namespace beldeVan
{
    /// <summary>
    /// The events object that Activator hands to the host. The controller raises each event through
    /// its Notify method; COM hosts sink the events through IOperationEventsSink.
    /// </summary>
    [Guid("C21DA57B-8F20-436F-BFE1-32CDFBE4C4E6")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IOperationEventsSink))]
    [ComVisible(true)]
    public class OperationEvents : IOperationEvents, IOperationEventsNotify
    {
        #region IOperationEvents
        public event OnFileDownloadedHandler OnFileDownloaded;
        public event OnPrepareFileUploadHandler OnPrepareFileUpload;
        public event OnProcessDocumentItemSelectedHandler OnProcessDocumentItemSelected;
        public event OnCancelHandler OnCancel;
        public event OnClosedHandler OnClosed;
        #endregion

        #region IOperationEventsNotify
        public void OnFileDownloadedNotify(String path, bool readOnly)
        {
            OnFileDownloadedHandler handler = OnFileDownloaded;
            if (handler != null)
            {
                handler(path, readOnly);
            }
        }

        /// <summary>
        /// The subscriber's path of the file to upload; empty when nobody listens.
        /// </summary>
        public String OnPrepareFileUploadNotify()
        {
            OnPrepareFileUploadHandler handler = OnPrepareFileUpload;
            if (handler != null)
            {
                return handler();
            }
            return String.Empty;
        }

        public void OnCancelNotify()
        {
            OnCancelHandler handler = OnCancel;
            if (handler != null)
            {
                handler();
            }
        }

        public void OnClosedNotify()
        {
            OnClosedHandler handler = OnClosed;
            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// The subscriber's answer; true when nobody listens, so the control carries the operation
        /// out itself.
        /// </summary>
        public bool OnProcessDocumentItemSelectedNotify(String taskId, String operation)
        {
            OnProcessDocumentItemSelectedHandler handler = OnProcessDocumentItemSelected;
            if (handler != null)
            {
                return handler(taskId, operation);
            }
            return true;
        }
        #endregion
    }
}
