/*
 * Defines how the control's notifications reach a host. The five delegates give the callback
 * signatures, and IOperationEvents exposes them as events. IOperationEventsNotify lists the
 * matching methods that Activator hands to MasterCtrl as handlers. IOperationEventsSink repeats
 * the callbacks as an IDispatch interface for late-bound COM clients. OnPrepareFileUpload returns
 * a string and OnProcessDocumentItemSelected returns a bool, so those two expect an answer back
 * from whoever handles them.
 */
using System;
using System.Runtime.InteropServices;

namespace beldeVan
{
    #region Delegates

    public delegate void OnFileDownloadedHandler(String path, bool readOnly);

    public delegate String OnPrepareFileUploadHandler();

    public delegate void OnCancelHandler();
    public delegate void OnClosedHandler();

    public delegate bool OnProcessDocumentItemSelectedHandler(String taskId, String operation);

    #endregion

    #region interface

    [Guid("5CFA1A08-95B5-42b8-815C-968911C4D1D4")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOperationEvents
    {
        event OnFileDownloadedHandler OnFileDownloaded;
        event OnPrepareFileUploadHandler OnPrepareFileUpload;

        event OnProcessDocumentItemSelectedHandler OnProcessDocumentItemSelected;

        event OnCancelHandler OnCancel;
        event OnClosedHandler OnClosed;
    }

    public interface IOperationEventsNotify
    {
        void OnFileDownloadedNotify(String path, bool readOnly);
        String OnPrepareFileUploadNotify();

        void OnCancelNotify();
        void OnClosedNotify();

        bool OnProcessDocumentItemSelectedNotify(String taskId, String operation);
    }
    #endregion

    #region sink
    /// <summary>
    /// A late-bound sink is called by these DispIds 1 to 5, so they must stay matched to the
    /// methods they sit on.
    /// </summary>
    [Guid("2298BC9D-7513-42e9-8C34-5EFFFD880D65")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IOperationEventsSink
    {
        [DispId(1)]
        void OnFileDownloaded(String path, bool readOnly);
        
        [DispId(2)]
        String OnPrepareFileUpload();
       
        [DispId(3)]
        bool OnProcessDocumentItemSelected(String taskId, String operation);

        [DispId(4)]
        void OnCancel();
        
        [DispId(5)]
        void OnClosed();

    }
    #endregion
}
