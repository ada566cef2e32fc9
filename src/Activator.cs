/*
 * Exposes a COM object, registered under the ProgId beldeVan.Activator, that lets a COM host drive
 * a MainView window and its MasterCtrl. Every property and method of IActivator forwards to
 * MasterCtrl or to the view, and the activator keeps no state of its own beyond those two objects.
 * The constructor connects five MasterCtrl callback slots to an OperationEvents object. The host
 * reads that object through the OperationEvents property and receives the control's notifications
 * from it.
 */
using System;
using System.ServiceModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using beldeVan.PSTeamSecureService;

namespace beldeVan
{
    /// The IActivator interface defines the list of methods and properties implemented by the object.
    [Guid("E70F8620-9C82-4b8a-84D5-0B44D0141193")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IActivator
    {
        /// <summary>
        /// DispId values are the numbers late-bound COM callers use to reach each member:
        /// properties sit in the 100 range and methods in the 200 range. A caller that stored an
        /// old number would reach a different member, or none, if these change.
        /// </summary>
        [DispId(1)]
        IOperationEvents OperationEvents { get; }

        [DispId(101)]
        String Endpoint { get; set; }

        [DispId(102)]
        String User { get; set; }

        [DispId(103)]
        String Password { get; set; }
        
        [DispId(104)]
        String PathToSave { get; set; }

        [DispId(105)]
        bool DisplayMessages { get; set; }

        [DispId(106)]
        bool IsAuthenticated { get; }

        [DispId(107)]
        String SupportedViewOperationFileExtensions { get; set; }

        [DispId(108)]
        bool ShowLogo { get; set; }
        
        [DispId(109)]
        String LogoFile { get; set; }
       
        [DispId(201)]
        bool Connect(String endPoint, String user, String password);

        [DispId(202)]
        void DoSelect(String taskCode);

        [DispId(203)]
        void Show(IntPtr handle, bool bYes);

        // BeldeVan 5.7.x API
        [DispId(204)]
        void ProcessOperation(String taskCode, String operation);
    }

    /// <summary>
    /// ClassInterfaceType.None with ComDefaultInterface means COM clients see only IActivator and
    /// not an automatically generated class interface.
    /// </summary>
    [ProgId("beldeVan.Activator")]
    [Guid("CAA19B70-7079-4a98-B09C-74FF53E8F558")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ComDefaultInterface(typeof(IActivator))]
    public class Activator : IActivator
    {
        #region IActivator
        /// <summary>
        /// The view is created first and the events object second, because the five MasterCtrl
        /// handler slots are then pointed at the notify methods of _events. Callbacks raised by the
        /// control therefore land in the same OperationEvents instance that the OperationEvents
        /// property hands to the host.
        /// </summary>
        public Activator()
        {
            _view = new MainView();
            _events = new OperationEvents();
            _view.MasterCtrl.OnFileDownloadedHandler = new OnFileDownloadedHandler(_events.OnFileDownloadedNotify);
            _view.MasterCtrl.OnPrepareFileUploadHandler = new OnPrepareFileUploadHandler(_events.OnPrepareFileUploadNotify);
            _view.MasterCtrl.OnProcessDocumentItemSelectedHandler = new OnProcessDocumentItemSelectedHandler(_events.OnProcessDocumentItemSelectedNotify);
            _view.MasterCtrl.OnCancelHandler = new OnCancelHandler(_events.OnCancelNotify);
            _view.MasterCtrl.OnClosedHandler = new OnClosedHandler(_events.OnClosedNotify);
        }

        public IOperationEvents OperationEvents
        {
            get
            {
                return _events;
            }
        }
        
        /// <summary>
        /// This property and the ones after it read and write MasterCtrl directly, so a value set
        /// here is visible at once through MasterCtrl and needs no separate apply step.
        /// </summary>
        public String Endpoint
        {
            get
            {
                return _view.MasterCtrl.Endpoint;
            }
            set
            {
                _view.MasterCtrl.Endpoint = value;
            }
        }

        public String User
        {
            get
            {
                return _view.MasterCtrl.User;
            }
            set
            {
                _view.MasterCtrl.User = value; 
            }
        }

        public String Password
        {
            get
            {
                return _view.MasterCtrl.Password; 
            }
            set
            {
                _view.MasterCtrl.Password = value; 
            }
        }

        public String PathToSave
        {
            get
            {
                return _view.MasterCtrl.PathToSave;
            }
            set
            {
                _view.MasterCtrl.PathToSave = value;
            }
        }
        public bool DisplayMessages
        {
            get
            {
                return _view.MasterCtrl.DisplayMessages;
            }
            set
            {
                _view.MasterCtrl.DisplayMessages = value;
            }
        }

        /// <summary>
        /// Read-only, because the authenticated state comes from MasterCtrl and can only change
        /// there.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                return _view.MasterCtrl.IsAuthenticated;
            }
        }
        

        public String SupportedViewOperationFileExtensions
        {
            get
            {
                return _view.MasterCtrl.SupportedViewOperationFileExtensions;
            }
            set
            {
                _view.MasterCtrl.SupportedViewOperationFileExtensions = value;
            }
        }

        public bool ShowLogo
        {
            get
            {
                return _view.MasterCtrl.ShowLogo;
            }
            set
            {
                _view.MasterCtrl.ShowLogo = value;
            }
        }

        public String LogoFile
        {
            get
            {
                return _view.MasterCtrl.LogoFile;
            }
            set
            {
                _view.MasterCtrl.LogoFile = value;
            }
        }

        /// <summary>
        /// The result of MasterCtrl.Connect is returned unchanged.
        /// </summary>
        public bool Connect(String a_endPoint, String a_user, String a_password)
        {
            return _view.MasterCtrl.Connect(a_endPoint, a_user, a_password);
        }

        public void DoSelect(String a_taskCode)
        {
            _view.MasterCtrl.DoSelect(a_taskCode);
        }

        /// <summary>
        /// With bYes true, the host's native window handle is wrapped in a ParentWindow so the view
        /// is shown owned by that window. With false, the view is only hidden, not disposed, so a
        /// later Show reuses the same view and its MasterCtrl state.
        /// </summary>
        public void Show(IntPtr handle, bool bYes)
        {
            if (bYes)
            {
                _view.Show(new ParentWindow(handle));
                return;
            }
            _view.Hide();
        }

        /// <summary>
        /// The task code and operation name are passed to MasterCtrl as given, with no checking
        /// here.
        /// </summary>
        public void ProcessOperation(string taskCode, string operation)
        {
            _view.MasterCtrl.ProcessOperation(taskCode, operation);
        }
        #endregion

        #region Privates
        /// <summary>
        /// Both objects are created once in the constructor and live as long as the activator;
        /// every member above depends on them being non-null.
        /// </summary>
        MainView _view;
        OperationEvents _events;
        #endregion
    }
}
