/*
 * Connects an application to a document service through two WCF clients: a streamed MTOM client
 * that only moves file content, and a message-secured client for tokens, task fields, histories,
 * topics and users. Setting EndPoint turns one base address into both service addresses and builds
 * the clients. Most public operations then call Authenticate, which fetches a fresh token that the
 * content calls pass along. Downloads and uploads run resumable retry loops, rebuilding the
 * content client through RenewService before the transfer and closing it through CloseService
 * after. Failures are mostly reported as an ErrorCode with text in LastError, which ResetError
 * clears when an operation starts.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;
using System.IdentityModel.Policy;
using System.IdentityModel.Claims;
using System.IdentityModel.Selectors;
using System.IdentityModel.Tokens;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Security.Permissions;

using beldeVan.PSTeamService;


namespace beldeVan
{
    /// <summary>
    /// One instance holds one login, one token and one pair of clients, so every operation on it
    /// shares and may replace that state.
    /// </summary>
    public class PSTeamConnector
    {
        /// <summary>
        /// Ordered list of task codes with a cursor. GetItemParents builds each one from the item
        /// upward and then reverses it, so a finished path runs from the topmost ancestor down to
        /// the item.
        /// </summary>
        public class TaskPath
        {
            /// <summary>
            /// The setter is protected, so outside code can change the contents through Add or the
            /// list itself but cannot swap the list.
            /// </summary>
            public List<String> Path { get; protected set; }
            /// <summary>
            /// The cursor starts at -1, before the first element, so Current is empty until
            /// MoveNext has been called.
            /// </summary>
            int _index = -1;

            public TaskPath()
            {
                Path = new List<String>();
            }

            /// <summary>
            /// The given list is kept by reference, not copied, so changes made through the
            /// caller's list show in this path. A null list becomes an empty one, so the other
            /// members never meet null.
            /// </summary>
            public TaskPath(List<String> path)
            {
                Path = path;
                if (Path == null)
                    Path = new List<String>();
            }

            /// <summary>
            /// Returns the element under the cursor, or an empty string before the first MoveNext
            /// or after the end.
            /// </summary>
            public String Current
            {
                get
                {
                    if (IsValid())
                        return Path[_index];
                    return String.Empty;
                }
            }

            public Boolean IsValid()
            {
                if (_index < Path.Count && _index >= 0)
                    return true;
                return false;
            }

            /// <summary>
            /// Advances the cursor and returns true while it lands on an element. Past the end the
            /// cursor stops at Count. With two elements, successive calls give true at index 0,
            /// true at 1 and false at 2. A further call moves the index to 3, which is pulled back
            /// to 2, and returns false again, so repeated calls never run the cursor further.
            /// </summary>
            public Boolean MoveNext()
            {
                _index++;

                if (_index < Path.Count)
                    return true;
                else if (_index > Path.Count)
                    _index--;

                return false;
            }

            /// <summary>
            /// Puts the cursor before the first element and reports whether there is anything to
            /// walk.
            /// </summary>
            public Boolean Reset()
            {
                _index = -1;
                return (Path.Count > 0);
            }

            /// <summary>
            /// Compares the last element with the given one case-insensitively by lowering both; an
            /// empty path returns false.
            /// </summary>
            public Boolean EndsWith(String element)
            {
                return Path.Count > 0 && String.Compare(Path[Path.Count - 1].ToLower(), element.ToLower()) == 0;
            }
            public void Add(String element)
            {
                Path.Add(element);
            }

            /// <summary>
            /// Copies the element references into a fresh list. The cursor is not carried over, so
            /// the clone starts at -1.
            /// </summary>
            public TaskPath Clone()
            {
                TaskPath cln = new TaskPath();

                foreach (String item in Path)
                    cln.Add(item);

                return cln;
            }

            /// <summary>
            /// Reverses the list in place; the cursor index is left as it was.
            /// </summary>
            public void Reverse()
            {
                Path.Reverse();
            }
        }

        /// <summary>
        /// Result of the public operations; the text describing a failure is kept in LastError.
        /// </summary>
        public enum ErrorCode
        {
            OK,
            FAILED_AUTH,
            FAILED_CALL_METHOD,
        };

        /// <summary>
        /// Selects the credential style of the secured client: a user name and password carried in
        /// the message, or Windows credentials, which also use a separate address ending in /win.
        /// </summary>
        public enum SecureServiceType
        {
            UserName,
            Windows
        };

        /// <summary>
        /// Client for file content only. It is closed after each transfer and rebuilt by
        /// RenewService before the next one.
        /// </summary>
        PSTeamService.PSTeamServiceClient _service;
        /// <summary>
        /// Client for tokens and for every field, history, topic and user call. Renew replaces it
        /// when it has faulted or when the credentials change.
        /// </summary>
        PSTeamSecureService.PSTeamSecureServiceClient _serviceSecured;
        SecureServiceType _secureServiceType = SecureServiceType.UserName;

        /// <summary>
        /// Builds the content client on a BasicHttpBinding with streamed transfer and MTOM
        /// encoding, so large files pass as a stream rather than as a buffered message, with no
        /// security on the binding itself. The address comes from _epService, so
        /// InitEndpointAddresses must have run first.
        /// </summary>
        protected internal PSTeamService.PSTeamServiceClient CreatePSTeamServiceClient()
        {
            BasicHttpBinding basicHttp = new BasicHttpBinding();

            basicHttp.Name = "StreamedEndpoint";
            basicHttp.CloseTimeout = TimeSpan.FromMinutes(1);
            basicHttp.OpenTimeout = TimeSpan.FromMinutes(1);
            // Receive waits 10 minutes and send waits 20, far longer than the 1-minute open and
            // close, since a single call may move a whole file.
            basicHttp.ReceiveTimeout = TimeSpan.FromMinutes(10);
            basicHttp.SendTimeout = TimeSpan.FromMinutes(20);
            basicHttp.AllowCookies = false;
            basicHttp.BypassProxyOnLocal = false;
            basicHttp.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            // With streamed transfer MaxBufferSize bounds only the buffered headers, here 64 KB.
            // MaxReceivedMessageSize allows about 2 GB of streamed body.
            basicHttp.MaxBufferSize = MAX_BUFFER_SIZE;
            basicHttp.MaxBufferPoolSize = 524288;
            basicHttp.MaxReceivedMessageSize = MAX_RECEIVED_MESSAGE_SIZE;
            basicHttp.MessageEncoding = WSMessageEncoding.Mtom;
            basicHttp.TextEncoding = System.Text.Encoding.UTF8;
            basicHttp.TransferMode = TransferMode.Streamed;
            basicHttp.UseDefaultWebProxy = true;
            basicHttp.AllowCookies = false;

            basicHttp.ReaderQuotas = new XmlDictionaryReaderQuotas();
            basicHttp.ReaderQuotas.MaxDepth = 32;
            basicHttp.ReaderQuotas.MaxStringContentLength = 8192;
            basicHttp.ReaderQuotas.MaxArrayLength = 16384;
            basicHttp.ReaderQuotas.MaxBytesPerRead = MAX_BYTES_PER_READ;
            basicHttp.ReaderQuotas.MaxNameTableCharCount = 16384;

            // Security mode None means the message credential settings below do not take effect on
            // this binding. Authorization travels as the token argument of DownloadFile,
            // UploadFile and GetUploadProgress.
            basicHttp.Security.Mode = BasicHttpSecurityMode.None;
            basicHttp.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            basicHttp.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;
            basicHttp.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;
            basicHttp.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;

            // The endpoint identity is a DNS claim for localhost, whatever host the address names.
            Claim dnsClaim = Claim.CreateDnsClaim("localhost");

            PSTeamService.PSTeamServiceClient client = new PSTeamService.PSTeamServiceClient(basicHttp,
                                                        new EndpointAddress(new Uri(_epService), EndpointIdentity.CreateIdentity(dnsClaim)));

            return client;
        }

        /// <summary>
        /// Builds the secured client on a WSHttpBinding with message security. The type picks the
        /// binding name, the message credential type, the algorithm suite and the address. UserName
        /// uses _epServiceSecured as it stands, and Windows appends "/win" to it.
        /// </summary>
        protected internal PSTeamSecureService.PSTeamSecureServiceClient CreatePSTeamSecureServiceClient(SecureServiceType a_type)
        {
            WSHttpBinding wsHttp = new WSHttpBinding();
            if (a_type == SecureServiceType.UserName)
                wsHttp.Name = "DefaultEndPoint";
            else if (a_type == SecureServiceType.Windows)
                wsHttp.Name = "DefaultEndpointWindows";

            wsHttp.CloseTimeout = TimeSpan.FromMinutes(1);
            wsHttp.OpenTimeout = TimeSpan.FromMinutes(1);
            wsHttp.ReceiveTimeout = TimeSpan.FromMinutes(10);
            wsHttp.AllowCookies = false;
            wsHttp.BypassProxyOnLocal = false;
            wsHttp.TransactionFlow = false;
            wsHttp.HostNameComparisonMode = HostNameComparisonMode.StrongWildcard;
            wsHttp.MaxBufferPoolSize = 524288;
            wsHttp.MaxReceivedMessageSize = MAX_RECEIVED_MESSAGE_SIZE;
            wsHttp.MessageEncoding = WSMessageEncoding.Text;
            wsHttp.TextEncoding = System.Text.Encoding.UTF8;
            wsHttp.UseDefaultWebProxy = true;
            wsHttp.AllowCookies = false;

            wsHttp.ReaderQuotas = new XmlDictionaryReaderQuotas();
            wsHttp.ReaderQuotas.MaxDepth = 32;
            wsHttp.ReaderQuotas.MaxStringContentLength = 8192;
            wsHttp.ReaderQuotas.MaxArrayLength = 16384;
            wsHttp.ReaderQuotas.MaxBytesPerRead = MAX_BYTES_PER_READ;
            wsHttp.ReaderQuotas.MaxNameTableCharCount = 16384;

            // Reliable session values are filled in, but the session is disabled, so Ordered and
            // InactivityTimeout have no effect.
            wsHttp.ReliableSession.Ordered = true;
            wsHttp.ReliableSession.InactivityTimeout = TimeSpan.FromMinutes(10);
            wsHttp.ReliableSession.Enabled = false;

            // Message mode secures each SOAP message, so the Transport credential settings that
            // follow are not used.
            wsHttp.Security.Mode = SecurityMode.Message;
            wsHttp.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
            wsHttp.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.None;

            // UserName credentials use the TripleDesSha256Rsa15 suite and Windows credentials the
            // default suite. The two sides must agree on the suite for the exchange to succeed.
            if (a_type == SecureServiceType.UserName)
            {
                wsHttp.Security.Message.ClientCredentialType = MessageCredentialType.UserName;
                wsHttp.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.TripleDesSha256Rsa15;
            }
            else if (a_type == SecureServiceType.Windows)
            {
                wsHttp.Security.Message.ClientCredentialType = MessageCredentialType.Windows;
                wsHttp.Security.Message.AlgorithmSuite = System.ServiceModel.Security.SecurityAlgorithmSuite.Default;
            }

            // NegotiateServiceCredential lets the client obtain the service credential through an
            // exchange rather than from configuration. With EstablishSecurityContext off, each
            // call is secured on its own, without a security context session.
            wsHttp.Security.Message.NegotiateServiceCredential = true;

            wsHttp.Security.Message.EstablishSecurityContext = false;

            Claim dnsClaim = Claim.CreateDnsClaim("localhost");

            string ep = _epServiceSecured;
            if (a_type == SecureServiceType.Windows)
                ep += "/win";

            PSTeamSecureService.PSTeamSecureServiceClient client = new PSTeamSecureService.PSTeamSecureServiceClient(
                wsHttp, new EndpointAddress(new Uri(ep), EndpointIdentity.CreateIdentity(dnsClaim)));

            // Set certificate validation
            Type t = typeof(ClientCredentials);
            ClientCredentials clientCredentials;
            foreach (IEndpointBehavior b in client.Endpoint.Behaviors)
            {
                if (b.GetType() == t)
                {
                    clientCredentials = (ClientCredentials)b;

                    clientCredentials.ServiceCertificate.Authentication.CertificateValidationMode =
                        System.ServiceModel.Security.X509CertificateValidationMode.None;

                    break;
                }
            }

            return client;

        }

        /// <summary>
        /// Default base address. The EndPoint setter adds the service paths to it.
        /// </summary>
        public PSTeamConnector() : this("http://localhost/psteam")
        {
        }

        /// <summary>
        /// Login and password reach the secured client only when Renew copies them into its
        /// credentials. Changing these fields alone does not affect a client that already exists.
        /// </summary>
        String _userLogin = String.Empty;
        String _userPassword = String.Empty;
        /// <summary>
        /// Token from RequestAuthenticationToken. It is passed with every content call and replaced
        /// by each Authenticate(true).
        /// </summary>
        String _token = String.Empty;
        /// <summary>
        /// Text of the last failure. ResetError clears it at the start of most public operations,
        /// and failure paths prepend a header to it or wrap it in a formatted message.
        /// </summary>
        String _lastError = String.Empty;
        /// <summary>
        /// _ep is the base address, with the service path and trailing slashes cut off by
        /// InitEndpointAddresses. The two fields below hold that base followed by each service
        /// path.
        /// </summary>
        String _ep = String.Empty;
        String _epService = String.Empty;
        String _epServiceSecured = String.Empty;

        /// <summary>
        /// When true, GetDocument asks through a message box before overwriting an existing file.
        /// When false, it overwrites without asking.
        /// </summary>
        bool _displayMessages = true;

        /// <summary>
        /// Number of attempts allowed in the download and upload retry loops; the two loops count
        /// these attempts differently.
        /// </summary>
        protected int _numDownloadTries = 5;

        static String ENDPOINT_FOOTER_SERVICE = "/webservices/psteamservice.svc";
        static String ENDPOINT_FOOTER_SERVICE_SECURED = "/webservices/psteamsecureservice.svc";

        /// <summary>
        /// 64 KB serves both as the content binding's buffer size and as the read window of the
        /// download loop.
        /// </summary>
        static int MAX_BUFFER_SIZE = 64 * 1024;
        static int MAX_BYTES_PER_READ = 1024 * 4;
        /// <summary>
        /// About 2 GB, just under Int32.MaxValue, the largest value these int properties can hold.
        /// </summary>
        static int MAX_RECEIVED_MESSAGE_SIZE = 2000000000;

        /// <summary>
        /// Sets the address through EndPoint, which builds both clients; an empty address leaves
        /// both clients null. The ServicePointManager values apply process-wide to every HTTP
        /// connection in the application, not only to this connector. They allow at most 10
        /// connections per host and 4 service points, and drop service points left idle for 20000
        /// ms, that is 20 s.
        /// </summary>
        public PSTeamConnector(String a_ep)
        {

            EndPoint = a_ep;
            System.Net.ServicePointManager.DefaultConnectionLimit = 10;
            System.Net.ServicePointManager.MaxServicePoints = 4;
            System.Net.ServicePointManager.MaxServicePointIdleTime = 20000;
        }

        /// <summary>
        /// Requests a token from the secured client when none is held or when bRenew is set. Every
        /// caller here passes true, so each operation starts with a fresh token. The result is true
        /// only when a login is set: with an empty login it is false even if the token call
        /// succeeded. When the client has faulted, Renew rebuilds it and one more token request is
        /// tried quietly, yet this call still returns false. Any other failure records its brief
        /// message in _lastError.
        /// </summary>
        Boolean Authenticate(Boolean bRenew)
        {
            try
            {


                if (String.IsNullOrEmpty(_token) || bRenew)
                {
                    _token = _serviceSecured.RequestAuthenticationToken();
                }

                return (!String.IsNullOrEmpty(_userLogin));
            }
            catch (System.ServiceModel.Security.MessageSecurityException msExc_)
            {
                _lastError = Utils.GetExceptionMessageBrief(msExc_);
            }
            catch (Exception e)
            {
                if (_serviceSecured.State == CommunicationState.Faulted)
                {
                    if (Renew())
                        try
                        {
                            _token = _serviceSecured.RequestAuthenticationToken();
                        }
                        catch (Exception) {}
                }
                else
                    _lastError = Utils.GetExceptionMessageBrief(e);
            }

            return false;
        }

        /// <summary>
        /// Clears the previous error and yields OK, so callers get a clean error and a default
        /// result in one step.
        /// </summary>
        ErrorCode ResetError()
        {
            _lastError = String.Empty;

            return ErrorCode.OK;
        }
        /// <summary>
        /// Turns a user-entered address into the base _ep and the two service addresses. A missing
        /// scheme is added, trailing slashes are cut, and a full service address is cut back to its
        /// base. Returns false only for a null or empty input, and in that case nothing is changed.
        /// </summary>
        Boolean InitEndpointAddresses(String a_ep)
        {
            if (!String.IsNullOrEmpty(a_ep))
            {
                if (!a_ep.StartsWith("http:/", System.StringComparison.OrdinalIgnoreCase) &&
                    !a_ep.StartsWith("https:/", System.StringComparison.OrdinalIgnoreCase))
                {
                    int cntSlash = 0;

                    // The loop body is empty. The condition advances the enumerator and stops at
                    // the first character that is not a slash, and the increment counts each slash
                    // passed.
                    for (System.CharEnumerator enumerator = a_ep.GetEnumerator();
                        enumerator.MoveNext() &&
                            (enumerator.Current == '/' || enumerator.Current == '\\');
                        cntSlash++) ;

                    if (cntSlash > 2)
                        cntSlash = 2;
                    

                    a_ep = "http://".Substring(0, "http://".Length - cntSlash) + a_ep;
                }

                bool isSlashEnd = a_ep.EndsWith("/");
                int cnt = a_ep.Length;

                if (isSlashEnd)
                {
                    _ep = a_ep;
                    while (cnt > 0 && isSlashEnd != false)
                    {
                        _ep= a_ep.Substring(0, --cnt);
                        isSlashEnd = _ep.EndsWith("/");
                    }

                    if (cnt > 0)
                    {
                        _epService = _ep + ENDPOINT_FOOTER_SERVICE;
                        _epServiceSecured = _ep + ENDPOINT_FOOTER_SERVICE_SECURED;

                        return true;
                    }
                }
                else
                {
                    String[] footers = { ENDPOINT_FOOTER_SERVICE, ENDPOINT_FOOTER_SERVICE_SECURED };
                    int foot = -1;
                    int num = 0;
                    while (foot < 0 && num < footers.Length)
                    {
                        foot = a_ep.ToLower().IndexOf(footers[num++]);
                        if (foot > -1)
                            break;
                    }

                    if (foot > -1)
                    {
                        _ep = a_ep.Substring(0, foot);

                        _epService = _ep + ENDPOINT_FOOTER_SERVICE;
                        _epServiceSecured = _ep + ENDPOINT_FOOTER_SERVICE_SECURED;

                        return true;
                    }
                    else
                    {
                        _ep = a_ep;

                        _epService = a_ep + ENDPOINT_FOOTER_SERVICE;
                        _epServiceSecured = a_ep + ENDPOINT_FOOTER_SERVICE_SECURED;

                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Brings the secured client in line with _userLogin and _userPassword. A client still in
        /// Created state has not been opened, so its credentials are simply written. Otherwise the
        /// client is replaced if it has faulted, or if the stored login (compared
        /// case-insensitively) or password (compared case-sensitively) differs from what the client
        /// holds, because an opened client's credentials can no longer be changed. A replacement
        /// also rebuilds the content client through RenewService. Returns true in every case.
        /// </summary>
        Boolean Renew()
        {
            bool isRenewed = false;

            if (_serviceSecured.State == CommunicationState.Created)
            {
                if (_secureServiceType == SecureServiceType.UserName)
                {
                    _serviceSecured.ClientCredentials.UserName.UserName = _userLogin;
                    _serviceSecured.ClientCredentials.UserName.Password = _userPassword;
                }
                else if (_secureServiceType == SecureServiceType.Windows)
                {
                    _serviceSecured.ClientCredentials.Windows.ClientCredential.UserName = _userLogin;
                    _serviceSecured.ClientCredentials.Windows.ClientCredential.Password = _userPassword;
                }
            }
            else
            {
                isRenewed = (_serviceSecured.State == CommunicationState.Faulted);
                if (!isRenewed)
                {
                    // An empty login or password is never compared, so clearing one of them alone
                    // does not force a new client.
                    if (!String.IsNullOrEmpty(_userLogin))
                    {
                        if (_secureServiceType == SecureServiceType.UserName)
                        {
                            if (String.Compare(_serviceSecured.ClientCredentials.UserName.UserName, _userLogin, true) != 0)
                                isRenewed = true;
                        }
                        else if (_secureServiceType == SecureServiceType.Windows)
                            if (String.Compare(_serviceSecured.ClientCredentials.Windows.ClientCredential.UserName, _userLogin, true) != 0)
                                isRenewed = true;

                    }
                    if (!isRenewed && !String.IsNullOrEmpty(_userPassword))
                    {
                        if (_secureServiceType == SecureServiceType.UserName)
                        {
                            if (String.Compare(_serviceSecured.ClientCredentials.UserName.Password, _userPassword, false) != 0)
                                isRenewed = true;
                        }
                        else if (_secureServiceType == SecureServiceType.Windows)
                            if (String.Compare(_serviceSecured.ClientCredentials.Windows.ClientCredential.Password, _userPassword, false) != 0)
                                isRenewed = true;
                    }
                }

                if (isRenewed)
                {
                    // The old client is closed if it is open or aborted if it has faulted. In any
                    // other state it is dropped as it is.
                    if (_serviceSecured.State == CommunicationState.Opened)
                        _serviceSecured.Close();
                    else if (_serviceSecured.State == CommunicationState.Faulted)
                        _serviceSecured.Abort();

                    _serviceSecured = CreatePSTeamSecureServiceClient(_secureServiceType);

                    try
                    {
                        if (_secureServiceType == SecureServiceType.UserName)
                        {
                            _serviceSecured.ClientCredentials.UserName.UserName = _userLogin;
                            _serviceSecured.ClientCredentials.UserName.Password = _userPassword;
                        }
                        else if (_secureServiceType == SecureServiceType.Windows)
                        {
                            _serviceSecured.ClientCredentials.Windows.ClientCredential.UserName = _userLogin;
                            _serviceSecured.ClientCredentials.Windows.ClientCredential.Password = _userPassword;
                        }
                    }
                    catch (Exception)
                    {
                        if (_serviceSecured.State == CommunicationState.Opened)
                            _serviceSecured.Close();
                        else if (_serviceSecured.State == CommunicationState.Faulted)
                            _serviceSecured.Abort();
                    }
                }

            }

            if (isRenewed)
            {
                RenewService();
            }

            return true;
        }

        /// <summary>
        /// Replaces the content client unless it is still in Created state, because a WCF client
        /// cannot be opened again once it has been closed. GetDocument and SaveDocument close the
        /// client after each transfer and call this method before the next one. If closing or
        /// creating throws, CloseService is tried on whichever client is then held.
        /// </summary>
        void RenewService()
        {
            try
            {
                if (_service.State != CommunicationState.Created)
                {
                    if (_service.State == CommunicationState.Faulted)
                        _service.Abort();
                    else if (_service.State == CommunicationState.Opened)
                    {
                        _service.Close();
                    }
                    
                    _service = CreatePSTeamServiceClient();
                }
            }
            catch (Exception)
            {
                CloseService();
            }
        }

        /// <summary>
        /// Aborts a faulted content client and closes any other; a faulted channel cannot be closed
        /// gracefully, hence Abort. Exceptions are swallowed, so a failing close does not replace
        /// the transfer's own result.
        /// </summary>
        void CloseService()
        {
            try
            {
                if (_service != null)
                {
                    if (_service.State == CommunicationState.Faulted)
                        _service.Abort();
                    else
                        _service.Close();
                }
            }
            catch (Exception) { }
        }


        /// <summary>
        /// Loads the parts of a DocumentInfo that GetDocumentInfo leaves out. It is handed to
        /// DocumentInfo objects as a DocumentInfoDelegate together with this connector, which
        /// arrives here as a_connector. Documents get their attached-file lists and, when checked
        /// out, the name of the holder. Folders get their child documents and shares as sub-items.
        /// Results go into a_info and failures into the connector's _lastError; the returned value
        /// is false on every path.
        /// </summary>
        static bool GetDocumentInfoDetailed(object a_connector, DocumentInfo a_info)
        {
            if (a_connector != null && a_info != null && !String.IsNullOrEmpty(a_info.TaskCode))
            {
                PSTeamConnector psc = (PSTeamConnector)a_connector;

                try
                {
                    // A type that carries both flags is treated as a document; the folder branch
                    // runs only when the DOCUMENT flag is absent.
                    if ((a_info.DocumentType & DocumentInfo.DocType.DOCUMENT) == DocumentInfo.DocType.DOCUMENT)
                    {
                        Boolean isAttachedFilesInfoRetrieved = false;
                        if (psc.Authenticate(true))
                        {
                            PSTeamSecureService.Field[][] strFields = psc._serviceSecured.GetTasks(
                                new string[] { a_info.TaskCode.ToLower() },
                                new String[] { "AttachedFiles", "AttachedFastViewFiles" }); 

                            if (strFields != null && strFields.Length > 0)
                            {
                                Object oAttachedFiles = strFields[0].GetFieldValue("AttachedFiles");
                                Object oAttachedFastViewFiles = strFields[0].GetFieldValue("AttachedFastViewFiles");

                                // The checkout holder is looked up below only when this update
                                // reports success.
                                isAttachedFilesInfoRetrieved = a_info.UpdateItemAndFastViewInfo(oAttachedFiles, oAttachedFastViewFiles);                               
                            }
                        }

                        // Cleared first, so no stale holder remains when the lookup below is
                        // skipped or finds nothing.
                        a_info.VersionInfo.CheckOutInfo.Whom = String.Empty;

                        if (a_info.IsCheckedOut)
                        {
                            if (isAttachedFilesInfoRetrieved && psc.Authenticate(true))
                            {
                                PSTeamSecureService.Field[][] strFields = psc._serviceSecured.GetTaskHistories(
                                    a_info.TaskCode.ToLower(),
                                    new String[] { "Author", "Originator", "DocumentStatus" });

                                if (strFields != null)
                                {
                                    // Walks the histories from the last entry backward and stops
                                    // at the first entry whose status is not CHECKED_OUT. The
                                    // holder is therefore taken from the earliest entry of the
                                    // final run of CHECKED_OUT entries. Example: statuses
                                    // CHECKED_IN, then CHECKED_OUT by A, then CHECKED_OUT by B
                                    // give A. Entries whose status is missing or is not a byte are
                                    // passed over without ending the walk.
                                    for (int i = strFields.Length; i-- > 0; )
                                    {
                                        Object oDocumentStatus = strFields[i].GetFieldValue("DocumentStatus");
                                        if (oDocumentStatus != null && oDocumentStatus.GetType() == typeof(byte))
                                        {
                                            // The byte is written out as decimal text and parsed
                                            // back as an enum value, since Enum.Parse accepts
                                            // numeric strings.
                                            DocumentInfo.DocumentStatus curStatus = 
                                                (DocumentInfo.DocumentStatus)Enum.Parse(typeof(DocumentInfo.DocumentStatus),
                                                    oDocumentStatus.ToString());

                                            if (curStatus != DocumentInfo.DocumentStatus.CHECKED_OUT)
                                                break;
                                            
                                            Object author = strFields[i].GetFieldValue("Author");
                                            Object originator = strFields[i].GetFieldValue("Originator");

                                            // Originator takes precedence over Author; an entry
                                            // with neither leaves the value set by a later entry.
                                            if(originator != null)
                                                a_info.VersionInfo.CheckOutInfo.Whom = originator.ToString();
                                            else if(author != null)
                                                a_info.VersionInfo.CheckOutInfo.Whom = author.ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if ((a_info.DocumentType & DocumentInfo.DocType.FOLDER) == DocumentInfo.DocType.FOLDER)
                    {
                        // Sub-items are cleared before any call, so a failed lookup leaves the
                        // folder empty rather than showing old children.
                        a_info.ClearSubItems();
                        if (psc.Authenticate(true))
                        {
                            PSTeamSecureService.Field[][] strFields = psc._serviceSecured.GetTasks(
                                new string[] { a_info.TaskCode.ToLower() },
                                new String[] { "childDocuments", "childShares" });

                            if (strFields != null && strFields.Length > 0)
                            {
                                Object oTmp = strFields[0].GetFieldValue("childDocuments");
                                DocumentInfo diChild = null;
                                if (oTmp != null && oTmp.GetType() == typeof(String[]))
                                {
                                    String[] docs = (String[])oTmp;

                                    if (docs.Length > 0)
                                    {
                                        // Codes are lowered in place, matching the lowercase codes
                                        // that every GetTasks call here sends.
                                        for (int i = docs.Length; i-- > 0; )
                                            docs[i] = docs[i].ToLower();

                                        var fields = psc._serviceSecured.GetTasks(
                                            docs,
                                            new String[] { "title", "documentType", "DocumentStatus", "assignees" });

                                        if (fields != null)
                                        {
                                            for (int i = 0; i < fields.Length; i++)
                                            {
                                                // FindLast picks the last field named
                                                // documentstatus, in any case. Its value is unboxed
                                                // as Byte, so a value of another type throws, and
                                                // the outer catch then ends the whole listing with
                                                // the message in _lastError. Only statuses below
                                                // TEMPLATE are listed, which leaves out templates
                                                // and any status numbered after them.
                                                var statusField = Array.FindLast(fields[i],
                                                    delegate(PSTeamSecureService.Field f)
                                                    {
                                                        return String.Compare(f.Name.ToLower(), "documentstatus") == 0;
                                                    });

                                                if (statusField != null && ((Byte)statusField.Val) < (Byte)(DocumentInfo.DocumentStatus.TEMPLATE))
                                                {
                                                    diChild = new DocumentInfo(fields[i], null, psc);

                                                    // Child documents are filled in through
                                                    // GetDocumentInfo without user filtering. Each such
                                                    // call resets the connector's _lastError and
                                                    // requests a new token.
                                                    if ((diChild.DocumentType & DocumentInfo.DocType.DOCUMENT) == DocumentInfo.DocType.DOCUMENT)
                                                        psc.GetDocumentInfo(ref diChild, false);

                                                    a_info.AddSubItem(diChild);
                                                }
                                            }
                                        }
                                    }
                                }

                                oTmp = strFields[0].GetFieldValue("childShares");
                                if (oTmp != null && oTmp.GetType() == typeof(String[]))
                                {
                                    String[] shares = (String[])oTmp;

                                    if (shares.Length > 0)
                                    {
                                        for (int i = shares.Length; i-- > 0; )
                                            shares[i] = shares[i].ToLower();

                                        var fields = psc._serviceSecured.GetTasks(
                                            shares,
                                            new String[] { "title", "documentType", "DocumentStatus", "assignees" });

                                        if (fields != null)
                                        {
                                            for (int i = 0; i < fields.Length; i++)
                                            {
                                                var statusField = Array.FindLast(fields[i],
                                                    delegate(PSTeamSecureService.Field f)
                                                    {
                                                        return String.Compare(f.Name.ToLower(), "documentstatus") == 0;
                                                    });

                                                if (statusField != null && ((Byte)statusField.Val) < (Byte)(DocumentInfo.DocumentStatus.TEMPLATE))
                                                {
                                                    diChild = new DocumentInfo(fields[i], null, psc);

                                                    if ((diChild.DocumentType & DocumentInfo.DocType.DOCUMENT) == DocumentInfo.DocType.DOCUMENT)
                                                        psc.GetDocumentInfo(ref diChild, false);

                                                    // Shares are built like child documents, but the
                                                    // SHORTCUT flag is added after their info is loaded.
                                                    diChild.DocumentType |= DocumentInfo.DocType.SHORTCUT;
                                                    a_info.AddSubItem(diChild);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception expt)
                {
                    String msg = Utils.GetExceptionMessageBrief(expt);
                    psc._lastError = msg;
                }
            }
            return false;
        }

        /// <summary>
        /// Stores the new credentials and applies them to the secured client through Renew. Always
        /// returns true, because Renew does.
        /// </summary>
        public Boolean Renew(String a_userName, String a_userPassword)
        {
            UserLogin = a_userName;
            UserPassword = a_userPassword;
            return Renew();
        }

        public String EndPoint
        {
            get
            {
                // When no base is stored, the getter falls back to the content client's address.
                // AbsolutePath carries no scheme or host, so this fallback yields a path such as
                // "/psteam" rather than a full address.
                if (String.IsNullOrEmpty(_ep) && _service != null)
                {
                    _ep = _service.Endpoint.Address.Uri.AbsolutePath;
                    int foot = _ep.ToLower().IndexOf(ENDPOINT_FOOTER_SERVICE);
                    if (foot > -1)
                        _ep = _ep.Substring(0, foot);
                }

                return _ep;
            }
            // A value rejected by InitEndpointAddresses changes nothing. Otherwise a missing
            // client is created, and an existing client is pointed at the new address in place.
            set
            {
                if (InitEndpointAddresses(value))
                {

                    if (_service == null)
                        _service = CreatePSTeamServiceClient();
                    else
                    {
                        Claim dnsClaim = Claim.CreateDnsClaim("localhost");
                        _service.Endpoint.Address = new EndpointAddress(new Uri(_epService), EndpointIdentity.CreateIdentity(dnsClaim));
                    }

                    if (_serviceSecured == null)
                        _serviceSecured = CreatePSTeamSecureServiceClient(_secureServiceType);
                    else
                    {
                        Claim dnsClaim = Claim.CreateDnsClaim("localhost");
                        _serviceSecured.Endpoint.Address = new EndpointAddress(new Uri(_epServiceSecured), EndpointIdentity.CreateIdentity(dnsClaim));
                    }
                }
            }
        }

        public String UserLogin
        {
            get { return _userLogin; }
            set { _userLogin = value; }
        }

        public String UserPassword
        {
            get { return _userPassword; }
            set { _userPassword = value; }
        }

        public String LastError
        {
            get { return _lastError; }
            set { _lastError = value; }
        }

        /// <summary>
        /// Values of zero or less are ignored, so the retry loops always get at least one attempt.
        /// </summary>
        public int NumDownloadTries
        {
            get { return _numDownloadTries; }
            set { if (value > 0) _numDownloadTries = value; }
        }

        public bool DisplayMessages
        {
            get { return _displayMessages; }
            set { _displayMessages = value; }
        }

        /// <summary>
        /// True once any token has been obtained. It stays true after a later authentication fails,
        /// since the token is never cleared.
        /// </summary>
        public Boolean WasAuthenticated
        {
            get { return !String.IsNullOrEmpty(_token); }
        }

        /// <summary>
        /// Reads as the enum name, "UserName" or "Windows". A value that Enum.IsDefined does not
        /// match exactly, including one in a different case, is ignored. A real change rebuilds the
        /// secured client with the new binding and address, then calls Renew, which writes the
        /// stored credentials into the fresh client.
        /// </summary>
        public String ServiceType
        {
            get { return _secureServiceType.ToString(); }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    if (Enum.IsDefined(typeof(PSTeamConnector.SecureServiceType), value))
                    {
                        SecureServiceType curType;
                        curType = (SecureServiceType)Enum.Parse(typeof(PSTeamConnector.SecureServiceType), value);

                        if (_secureServiceType != curType)
                        {
                            _secureServiceType = curType;
                            // the binding and endpoint follow the type, so the client is built anew
                            if (_serviceSecured.State == CommunicationState.Opened)
                                _serviceSecured.Close();
                            else if (_serviceSecured.State == CommunicationState.Faulted)
                                _serviceSecured.Abort();
                            _serviceSecured = CreatePSTeamSecureServiceClient(curType);
                            Renew();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downloads a document's file. On entry a_pathToStore names a folder; on success it holds
        /// the full path of the written file. Content is streamed into a temporary file with
        /// resumable retries, then copied into place, stamped with a site, id and version property,
        /// and marked read-only or writable as a_readOnly asks. A folder, a null item or an item
        /// without a task code returns OK with nothing done.
        /// </summary>
        public ErrorCode GetDocument(
            DocumentInfo a_di,
            Boolean a_readOnly,
            System.Action<long, long> updateProgress,
            ref String a_pathToStore)
        {
            ErrorCode err = ResetError();

            try
            {
                if (a_di != null && !String.IsNullOrEmpty(a_di.TaskCode) &&
                    !a_di.IsFolder)
                {
                    if (Authenticate(true))
                    {
                        // The name comes from the version info when set, else from the item name.
                        // An empty result keeps the temporary file itself as the download.
                        String UID = a_di.TaskCode;
                        int version = a_di.VersionInfo.FileVersion;
                        bool isFastView = a_di.VersionInfo.IsFastView;

                        String filename = String.IsNullOrEmpty(a_di.VersionInfo.FileName) ? 
                            a_di.Name : a_di.VersionInfo.FileName;

                        PermissionSet fileAccessPermissions = new PermissionSet(PermissionState.Unrestricted);
                        fileAccessPermissions.AddPermission(new FileIOPermission(PermissionState.Unrestricted));
                        fileAccessPermissions.AddPermission(new EnvironmentPermission(PermissionState.Unrestricted));

                        fileAccessPermissions.Assert();

                        // Path.GetTempFileName creates an empty file, so appending to it starts at
                        // zero bytes, and each retry continues where the last pass ended.
                        String pathToTemp = Path.GetTempFileName();

                        long totalBytesRead = 0;
                        bool isTempFile = true;

                        Exception caughtExpt = null;

                        using (FileStream fsTemp = new FileStream(pathToTemp, FileMode.Append, FileAccess.Write))
                        {
                            Stream sr = null;

                            int numTries = _numDownloadTries;
                            bool isTryAgain = false;

                            long bytesRead = 0;
                            long lastPosition = 0;
                            long totalSize = 0;

                            // The content client may have been closed by an earlier transfer, so
                            // it is rebuilt before the first request.
                            RenewService();

                            do
                            {
                                // Each pass asks the server to start at totalBytesRead, so bytes
                                // already written are not fetched again.
                                lastPosition = totalBytesRead;
                                bytesRead = 0;
                                caughtExpt = null;

                                try
                                {
                                    // The call returns the full size of the file and hands out the
                                    // content as a stream through sr.
                                    totalSize = _service.DownloadFile(isFastView, filename, lastPosition, 
                                        UID, _token, version, out sr);
                                    if (sr != null)
                                    {
                                        int bytesToRead = MAX_BUFFER_SIZE;
                                        Byte[] buffer = new byte[bytesToRead];

                                        int read = 0;

                                        if (updateProgress != null)
                                            updateProgress(totalBytesRead, totalSize);

                                        // bytesToRead is a window that shrinks with each read and
                                        // is reset to 64 KB once used up, provided the stream can
                                        // still be read. Example: reads of 40000 and then 25536
                                        // bytes fill the 65536-byte window, which resets so
                                        // reading goes on. A read of 0 ends the pass.
                                        while ((read = sr.Read(buffer, 0, bytesToRead)) > 0 && bytesToRead > 0)
                                        {
                                            fsTemp.Write(buffer, 0, read);

                                            totalBytesRead += read;

                                            if (updateProgress != null)
                                                updateProgress(totalBytesRead, totalSize);

                                            // bytesRead counts only this pass, which tells the
                                            // retry logic whether the pass made progress.
                                            bytesRead += read;

                                            bytesToRead -= read;

                                            if (sr.CanRead && bytesToRead <= 0)
                                            {
                                                bytesToRead = MAX_BUFFER_SIZE;
                                            }
                                        }
                                    }
                                }
                                catch (SecurityTokenValidationException expt)
                                {
                                    // A token that fails validation is renewed and the pass is
                                    // retried. If renewal fails, the loop ends at once with
                                    // FAILED_CALL_METHOD.
                                    caughtExpt = expt;
                                    if (!Authenticate(true))
                                    {
                                        err = ErrorCode.FAILED_CALL_METHOD;
                                        numTries = 0;
                                        bytesRead = 0;
                                        break;
                                    }
                                }
                                catch (Exception expt)
                                {
                                    caughtExpt = expt;
                                    // Other exceptions whose message contains "security" are
                                    // handled the same way. All remaining exceptions keep their
                                    // message in _lastError, and the loop may try again.
                                    if (expt.Message.ToLower().IndexOf("security") > -1)
                                    {
                                        if (!Authenticate(true))
                                        {
                                            err = ErrorCode.FAILED_CALL_METHOD;
                                            numTries = 0;
                                            bytesRead = 0;
                                            break;
                                        }
                                    }
                                    else
                                        _lastError = Utils.GetExceptionMessageBrief(expt);
                                }
                                finally
                                {
                                    // The response stream is closed after every pass, even a
                                    // failed one, before the next request opens another.
                                    if (sr != null)
                                        sr.Close();
                                }
                                
                                isTryAgain = false;

                                if(caughtExpt != null && updateProgress != null)
                                    updateProgress(totalBytesRead, totalSize);

                                // Retry rules: a pass that received bytes retries without using up
                                // a try, while a pass that received none uses one. With
                                // _numDownloadTries at 5, five passes in a row without progress
                                // end the loop. A request that throws before returning leaves
                                // totalSize at its previous value, which is 0 on the first pass,
                                // so totalBytesRead < totalSize is false and no retry follows.
                                if (totalBytesRead < totalSize)
                                {
                                    if (bytesRead > 0)
                                    {
                                        isTryAgain = true;
                                    }
                                    else if (--numTries > 0)
                                        isTryAgain = true;
                                }
                            }
                            while (isTryAgain);



                            // The content client is closed after the transfer; the next transfer
                            // rebuilds it through RenewService.
                            CloseService();
                            fsTemp.Close();

                            // Success needs every byte and no exception in the last pass. A size
                            // of 0 with 0 bytes read also counts, as long as the last pass did not
                            // throw.
                            if (totalBytesRead == totalSize && caughtExpt == null)
                            {
                                // Trailing slashes are cut, so the existence check and the later
                                // Path.Combine calls see a plain folder name.
                                while (a_pathToStore.EndsWith("\\") || a_pathToStore.EndsWith("/"))
                                {
                                    a_pathToStore = a_pathToStore.Substring(0, a_pathToStore.Length - 1);
                                }

                                if (!Directory.Exists(a_pathToStore))
                                    Directory.CreateDirectory(a_pathToStore);

                                Boolean isOK = true;

                                // With no file name, the temporary file itself becomes the result.
                                // a_pathToStore points at it, it is not deleted, and the overwrite
                                // prompt and the copy are skipped.
                                if (String.IsNullOrEmpty(filename) && System.IO.File.Exists(pathToTemp))
                                {
                                    FileInfo fi = new FileInfo(pathToTemp);
                                    a_pathToStore = fi.FullName;
                                    isTempFile = false;
                                    isOK = false;
                                }
                                else if (a_readOnly)
                                {

                                    // Read-only copies go into a new folder with a random name
                                    // under the target, so several read-only copies of one file
                                    // can sit side by side. If that folder cannot be created, the
                                    // file goes straight into the target folder.
                                    String nameOfRandomFolder = Path.Combine(a_pathToStore, Path.GetRandomFileName());

                                    while (Directory.Exists(pathToTemp))
                                    {
                                        nameOfRandomFolder = Path.Combine(a_pathToStore,
                                            Path.GetRandomFileName());
                                    }
                                    try
                                    {
                                        Directory.CreateDirectory(nameOfRandomFolder);
                                        a_pathToStore = nameOfRandomFolder;
                                    }
                                    catch(Exception){}

                                    a_pathToStore = Path.Combine(a_pathToStore, Path.GetFileName(filename));

                                }
                                else
                                {
                                    // Writable copies have a marker of the form "(n) [m]" or
                                    // "(n)[m]", with digits in both brackets, removed from the
                                    // name. Example: "report(3) [12].docx" becomes "report.docx".
                                    a_pathToStore = Path.Combine(a_pathToStore,
                                        System.Text.RegularExpressions.Regex.Replace(Path.GetFileName(filename), "\\(\\d+\\)[\\s]?\\[\\d+\\]", String.Empty));
                                }

                                

                                // An existing file is overwritten only when the user answers Yes,
                                // or without asking when DisplayMessages is false. Its read-only
                                // flag is cleared first, because File.Copy cannot overwrite a
                                // read-only file.
                                if (isOK && System.IO.File.Exists(a_pathToStore))
                                {
                                    if (_displayMessages)
                                        isOK = (MessageBox.Show(
                                            String.Format(Messages.File_Already_Exists, a_pathToStore),
                                            String.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes);
                                    else
                                        isOK = true;

                                    if (isOK)
                                    {
                                        FileAttributes attrs = File.GetAttributes(a_pathToStore);
                                        System.IO.File.SetAttributes(a_pathToStore, attrs & ~FileAttributes.ReadOnly);
                                    }
                                }

                                if (isOK)
                                {
                                    System.IO.File.Copy(pathToTemp, a_pathToStore, true);
                                }

                                // A file the user chose to keep is not stamped with this version.
                                if (isOK || !isTempFile)
                                {
                                    PropertyAccessor pa = new PropertyAccessor(a_pathToStore);

                                    String psValue = String.Format("site:{0};id:{1};version:{2}",
                                        EndPoint, a_di.TaskCode, a_di.VersionInfo.FileVersion.ToString());

                                    pa.SetProperty(PropertyAccessor.PROPERTY_PSTEAM_ID, psValue);

                                    pa.Dispose();
                                }

                                // Sets or clears the read-only flag as a_readOnly asks. A failure
                                // here turns the result into FAILED_CALL_METHOD even though the
                                // file is already in place.
                                try
                                {
                                    if (a_readOnly)
                                    {
                                        FileAttributes attrs = File.GetAttributes(a_pathToStore);
                                        System.IO.File.SetAttributes(a_pathToStore,
                                            attrs | FileAttributes.ReadOnly);
                                    }
                                    else
                                    {
                                        FileAttributes attrs = File.GetAttributes(a_pathToStore);
                                        System.IO.File.SetAttributes(a_pathToStore,
                                            attrs & ~FileAttributes.ReadOnly);
                                    }
                                }
                                catch (Exception expt)
                                {
                                    err = ErrorCode.FAILED_CALL_METHOD;
                                    _lastError = Utils.GetExceptionMessageBrief(expt);
                                }
                            }
                            else
                            {
                                // The failure message names the task and embeds the last recorded
                                // error, or Unknown_Reason when none was kept.
                                err = ErrorCode.FAILED_CALL_METHOD;
                                _lastError = String.Format(Messages.Cannot_Download_Document, a_di.TaskCode, (String.IsNullOrEmpty(_lastError) ? Messages.Unknown_Reason : _lastError));
                                                    
                            }

                            // The temporary file is removed in every case except when it has
                            // become the result.
                            if (isTempFile)
                                System.IO.File.Delete(pathToTemp);
                        }

                        System.Security.CodeAccessPermission.RevertAssert();
                    }
                    else
                    {
                        // The authentication failure header names the login, or the Unknown text
                        // in angle brackets, and the endpoint; any error text from Authenticate
                        // follows on a new line.
                        err = ErrorCode.FAILED_AUTH;

                        String header = String.Format(Messages.Authentication_Failed_For_User,
                            String.IsNullOrEmpty(_userLogin) ? "<" + Messages.Unknown + ">" : _userLogin, EndPoint);

                        if (!String.IsNullOrEmpty(_lastError))
                            _lastError = header + "\n" + _lastError;
                        else
                            _lastError = header;
                    }
                }
            }
            catch (Exception e)
            {
                _lastError = Utils.GetExceptionMessageBrief(e);
                err = ErrorCode.FAILED_CALL_METHOD;
            }

            return err;
        }

        /// <summary>
        /// Fills a DocumentInfo from the secured service according to its type. The whole site
        /// becomes a list of document topics, a topic root becomes a list of the documents assigned
        /// to the current login, and anything else is read as a single task. Items built here carry
        /// GetDocumentInfoDetailed and this connector, so their attachments, checkout holder or
        /// children can be loaded later. The item is passed by ref but is only changed in place.
        /// </summary>
        public ErrorCode GetDocumentInfo(ref DocumentInfo a_di, Boolean a_filterByUser)
        {
            ErrorCode err = ResetError();

            // An UNKNOWN type is worked out from the task code before branching.
            if (a_di != null && a_di.DocumentType == DocumentInfo.DocType.UNKNOWN && !String.IsNullOrEmpty(a_di.TaskCode))
            {
                a_di.DocumentType = DocumentInfo.GetType(a_di.TaskCode);
            }

            if (a_di != null)
            {
                try
                {
                    if (Authenticate(true))
                    {
                        DocumentInfo.DocType type = a_di.DocumentType;

                        // Fast-view items are returned unchanged with OK.
                        if (type == DocumentInfo.DocType.FAST_VIEW ||
                            type == DocumentInfo.DocType.FAST_VIEW_FOLDER)
                        {
                        }
                        else if (type == DocumentInfo.DocType.ALL)
                        {
                            // The site root lists every topic, and only topics whose topictype (or
                            // type, when topictype is empty) is "document" in any case become
                            // sub-items. The root gets the display name "<base>:[<login>]" and the
                            // task code "#0".
                            PSTeamSecureService.Field[][] strFields = _serviceSecured.GetTopics(
                                null,
                                new String[] { "topicname", "name", "topictype", "type" },
                                null);

                            if (strFields != null)
                            {
                                String topicType;
                                a_di.Name = String.Format("{0}:[{1}]", _ep, _userLogin);
                                a_di.TaskCode = "#0";
                                String strDoc = "document";
                                a_di.ClearSubItems();
                                for (int i = 0; i < strFields.Length; i++)
                                {
                                    topicType = strFields[i].GetFieldValueString("topictype");
                                    if (String.IsNullOrEmpty(topicType))
                                        topicType = strFields[i].GetFieldValueString("type");
                                    if (String.Compare(strDoc, topicType.ToLower()) == 0)
                                    {
                                        a_di.AddSubItem(new DocumentInfo(strFields[i], null, this));
                                    }
                                }
                            }
                        }
                        else
                        {
                            String[] docFields = new String[] { "title", "documentType", "documentStartDate", "documentDueDate",
                            "documentStatus", "assignees", "documentVersionsApproved", "documentVersionsUnApproved"};

                            // With user filtering on a topic root, the topic code is the task code
                            // without its last two characters, the length of "#0", so "abc#0"
                            // gives "abc". The server then returns that topic's tasks assigned to
                            // the lowercased login whose status is not TEMPLATE; Not inverts the
                            // second filter.
                            if (a_filterByUser && a_di.IsRoot)
                            {
                                String topicCode = a_di.TaskCode.Substring(0, 
                                    a_di.TaskCode.Length - "#0".Length);

                                PSTeamSecureService.FilterField filterA = new PSTeamSecureService.FilterField();
                                filterA.Name = "Assignees";
                                filterA.Val = _userLogin.ToLower();

                                PSTeamSecureService.FilterField filterB = new PSTeamSecureService.FilterField();
                                filterB.Name = "documentStatus";
                                filterB.Val = (Byte)(DocumentInfo.DocumentStatus.TEMPLATE);
                                filterB.Not = true;

                                PSTeamSecureService.Field[][] strFields = _serviceSecured.GetTopicTasks(topicCode, docFields,
                                    new PSTeamSecureService.FilterField[]{ filterA, filterB });

                                if (strFields != null)
                                {
                                    a_di.ClearSubItems();

                                    for (int i = 0; i < strFields.Length; i++)
                                    {
                                        // The root itself is skipped if the server returns it
                                        // among its tasks.
                                        if (String.Compare(a_di.TaskCode, strFields[i].GetFieldValueString("taskcode"), true) != 0)
                                        {
                                            DocumentInfo di = new DocumentInfo(strFields[i],
                                                new DocumentInfo.DocumentInfoDelegate(GetDocumentInfoDetailed), this);
                                            a_di.AddSubItem(di);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the one task is fetched with the same fields and
                                // merged into the item by Update.
                                PSTeamSecureService.Field[][] strFields = _serviceSecured.GetTasks(new String[] { a_di.TaskCode.ToLower() }, docFields);

                                if (strFields != null && strFields.Length > 0)
                                {
                                    a_di.Update(strFields[0], 
                                        new DocumentInfo.DocumentInfoDelegate(GetDocumentInfoDetailed), 
                                        this);
                                }
                            }
                        }
                    }
                    else
                    {
                        err = ErrorCode.FAILED_AUTH;

                        String header = String.Format(Messages.Authentication_Failed_For_User,
                            String.IsNullOrEmpty(_userLogin) ? "<" + Messages.Unknown + ">" : _userLogin, EndPoint);

                        if (!String.IsNullOrEmpty(_lastError))
                            _lastError = header + "\n" + _lastError;
                        else
                            _lastError = header;
                    }
                }
                catch (Exception expt)
                {
                    _lastError = Utils.GetExceptionMessageBrief(expt);
                    err = ErrorCode.FAILED_CALL_METHOD;
                }
            }

            return err;
        }

        /// <summary>
        /// Saves field values to one task. The row sent to SaveTasks starts with taskcode and then
        /// holds each dictionary entry as a field, in the dictionary's enumeration order. On
        /// success a_taskCode is replaced by the code the server returns, which is how a new task
        /// created from a "#-1" code gets its real code. An empty code or an empty dictionary
        /// returns OK without any call.
        /// </summary>
        public ErrorCode UpdateDocument(ref String a_taskCode, Dictionary<String, Object> a_updateData)
        {
            ErrorCode err = ResetError();

            try
            {
                if (!String.IsNullOrEmpty(a_taskCode) && a_updateData != null && a_updateData.Count > 0)
                {
                    if (Authenticate(true))
                    {
                        PSTeamSecureService.Field[][] strFields = new PSTeamSecureService.Field[1][];
                        // Sized one above the entry count to make room for the leading taskcode
                        // field.
                        strFields[0] = new PSTeamSecureService.Field[a_updateData.Count + 1];
                        Dictionary<String, Object>.Enumerator kvp = a_updateData.GetEnumerator();
                        int count = 0;
                        PSTeamSecureService.Field field = new PSTeamSecureService.Field();

                        field.Name = "taskcode";
                        field.Val = a_taskCode;
                        strFields[0][count++] = field;
                        while (kvp.MoveNext())
                        {
                            field = new PSTeamSecureService.Field();
                            field.Name = kvp.Current.Key;
                            field.Val =  kvp.Current.Value;
                            
                            strFields[0][count++] = field;
                        }

                        PSTeamSecureService.Field[][] strUpdatedFields = 
                            _serviceSecured.SaveTasks(strFields, String.Empty, String.Empty, true);

                        if (strUpdatedFields != null && strUpdatedFields.Length > 0)
                        {
                            // Non-empty securityViolations text means the save was refused and
                            // becomes the error; the code is then left as it was passed.
                            _lastError = strUpdatedFields[0].GetFieldValueString("securityViolations");
                            if (!String.IsNullOrEmpty(_lastError))
                                err = ErrorCode.FAILED_CALL_METHOD;
                            else
                                a_taskCode = strUpdatedFields[0].GetFieldValueString("taskCode");
                        }
                        else
                        {
                            _lastError = String.Format(Messages.Task_Cannot_Be_Updated, a_taskCode);
                            err = ErrorCode.FAILED_CALL_METHOD;
                        }
                    }
                    else
                    {
                        err = ErrorCode.FAILED_AUTH;

                        String header = String.Format(Messages.Authentication_Failed_For_User,
                            String.IsNullOrEmpty(_userLogin) ? "<" + Messages.Unknown + ">" : _userLogin, EndPoint);

                        if (!String.IsNullOrEmpty(_lastError))
                            _lastError = header + "\n" + _lastError;
                        else
                            _lastError = header;
                    }
                }
            }
            catch (Exception expt)
            {
                _lastError = Utils.GetExceptionMessageBrief(expt);
                err = ErrorCode.FAILED_CALL_METHOD;
            }

            return err;
        }

        /// <summary>
        /// Uploads a file as a new attached version of a document, as a fast-view file of it, or as
        /// a new document inside a folder. The file goes through the content client in a resumable
        /// loop keyed by a new content ID. The task is then updated with the file, status, parent,
        /// title and assignee changes. For uploads other than fast views, the source file is
        /// stamped with the resulting site, id and version. a_newTaskCode receives the code the
        /// task ends with.
        /// </summary>
        public ErrorCode SaveDocument(String a_filePath, DocumentInfo a_di, ReplyData a_reply,
            System.Action<long, long> updateProgress,  out String a_newTaskCode)
        {
            ErrorCode err = ResetError();

            a_newTaskCode = String.Empty;

            try
            {

                if (a_di != null && !String.IsNullOrEmpty(a_filePath))
                {
                    if (System.IO.File.Exists(a_filePath))
                    {
                        if (Authenticate(true))
                        {
                            System.IO.FileInfo fi = new System.IO.FileInfo(a_filePath);

                            // For documents, the info is reloaded first. Saving stops when the
                            // task cannot be read, when it has no code, or when a regular
                            // document's stored file name differs case-insensitively from the file
                            // being saved.
                            if ((a_di.DocumentType & DocumentInfo.DocType.DOCUMENT) == DocumentInfo.DocType.DOCUMENT)
                            {
                                err = GetDocumentInfo(ref a_di, false);

                                if (err != ErrorCode.OK)
                                    return err;
                                else if (String.IsNullOrEmpty(a_di.TaskCode))
                                {
                                    _lastError =
                                    String.Format(Messages.Cannot_Get_Info_About_Document, a_di.TaskCode,
                                        (String.IsNullOrEmpty(_lastError) ? Messages.Unknown_Reason : _lastError));
                                    err = ErrorCode.FAILED_CALL_METHOD;
                                    return err;
                                }
                                else if (!a_di.IsFolder && !a_di.IsFastView &&
                                    String.Compare(a_di.VersionInfo.FileName, fi.Name, true) != 0)
                                {
                                    _lastError =
                                    String.Format(Messages.File_Has_Different_Name_Cannot_Be_Checked_In,
                                        a_filePath, a_di.VersionInfo.FileName, a_di.TaskCode);

                                    err = ErrorCode.FAILED_CALL_METHOD;
                                    return err;
                                }
                            }

                            String uID = String.Empty;
                            String parentOfUID = String.Empty;
                            int revisionOfUID = 0;
                            int sequenceOfUID = 0;
                            String docTypeSufOfUID = String.Empty;
                            String fileName = String.Empty;

                            int docVersion = 0;

                            // Picks the upload target from the parent and revision that
                            // DocumentInfo.Parse yields. A fast view goes to "<parent>#<revision>"
                            // under the file's own name and version. A folder gets "<parent>#-1",
                            // which marks a new document to be created. A regular document goes to
                            // "<parent>#<revision>" under the document name.
                            if (a_di.IsFastView)
                            {
                                DocumentInfo.Parse(a_di.TaskCode, out parentOfUID, out revisionOfUID, out sequenceOfUID, out docTypeSufOfUID);
                                uID = String.Format("{0}#{1}", parentOfUID, revisionOfUID);
                                fileName = fi.Name;

                                docVersion = a_di.VersionInfo.FileVersion;

                                a_newTaskCode = uID;
                            }
                            else if (a_di.IsFolder)
                            {
                                DocumentInfo.Parse(a_di.TaskCode, out parentOfUID, out revisionOfUID, out sequenceOfUID, out docTypeSufOfUID);
                                uID = parentOfUID + "#-1";
                                fileName = fi.Name;
                            }
                            else
                            {
                                DocumentInfo.Parse(a_di.TaskCode, out parentOfUID, out revisionOfUID, out sequenceOfUID, out docTypeSufOfUID);
                                uID = String.Format("{0}#{1}", parentOfUID, revisionOfUID);
                                fileName = a_di.Name;
                                a_newTaskCode = uID;
                            }

                            Int64 fileSize = fi.Length;

                            RenewService();
                            using (FileStream sourceFileStream = new System.IO.FileStream(a_filePath, FileMode.Open, FileAccess.Read))
                            {
                                // A fresh content ID for each call lets the server gather the
                                // bytes of this upload across retries; GetUploadProgress reports
                                // how many bytes it already holds for that ID.
                                Guid contentID = Guid.NewGuid();
                                String strContentID = contentID.ToString();
                                int numTries = _numDownloadTries;
                                bool isTryAgain = false;

                                long bytesRead = 0;
                                // Despite the names, totalBytesRead holds the file size to reach
                                // and totalFileSize the number of bytes the server is known to
                                // hold.
                                long totalBytesRead = fileSize;
                                long totalFileSize = 0;

                                // Progress is reported as confirmed bytes against file size,
                                // starting at zero.
                                if (updateProgress != null)
                                    updateProgress(0, totalBytesRead);

                                do
                                {
                                    try
                                    {
                                        // Before the first pass, and after any short pass, the
                                        // server is asked how far it got and the file stream is
                                        // moved there, so a retry sends only the rest. Example: a
                                        // 1000-byte file with 600 bytes already accepted resumes
                                        // at offset 600 and needs 400 more.
                                        if (bytesRead == 0 || totalFileSize < totalBytesRead)
                                        {
                                            bytesRead =
                                            _service.GetUploadProgress(docVersion, fi.Name, strContentID, uID, _token);

                                            sourceFileStream.Seek(bytesRead,
                                            System.IO.SeekOrigin.Begin);

                                            totalFileSize = bytesRead;
                                        }

                                        // UploadFile reads from the stream at its current
                                        // position; the bytes it reports taking are added to the
                                        // server offset.
                                        bytesRead =
                                            _service.UploadFile(docVersion, fi.Name, strContentID,
                                                fileSize, uID, _token, sourceFileStream);

                                        totalFileSize += bytesRead;

                                        if (updateProgress != null)
                                            updateProgress(totalFileSize, totalBytesRead);
                                    }
                                    catch (SecurityTokenValidationException)
                                    {
                                        if (!Authenticate(true))
                                        {
                                            err = ErrorCode.FAILED_CALL_METHOD;
                                            numTries = 0;
                                            bytesRead = 0;
                                            break;
                                        }
                                    }
                                    catch (Exception expt)
                                    {
                                        if (expt.Message.ToLower().IndexOf("security") > -1)
                                        {
                                            if (!Authenticate(true))
                                            {
                                                err = ErrorCode.FAILED_CALL_METHOD;
                                                numTries = 0;
                                                bytesRead = 0;
                                                break;
                                            }
                                        }
                                        else
                                            _lastError = Utils.GetExceptionMessageBrief(expt);
                                    }

                                    // Unlike the download, every unfinished pass uses up a try
                                    // whether or not it made progress, so at most
                                    // _numDownloadTries passes run. A security failure that
                                    // re-authentication cannot cure ends the loop at once.
                                    if (bytesRead == 0 || totalFileSize < totalBytesRead)
                                        isTryAgain = (--numTries) > 0;
                                    else
                                        isTryAgain = false;
                                }
                                while (
                                    isTryAgain
                                    );

                                CloseService();
                                sourceFileStream.Close();

                                // The task update follows only a complete upload, where confirmed
                                // bytes equal the file size.
                                if (totalFileSize == totalBytesRead)
                                {
                                    Dictionary<String, Object> updateData = new Dictionary<string, object>(2);

                                    // A folder target makes the folder itself the parent; any
                                    // other "#-1" target uses "<parent>#0".
                                    if (a_di.IsFolder && !a_di.IsFastView)
                                    {
                                        updateData["parentfolder"] = a_di.TaskCode;
                                    }
                                    else if (uID.EndsWith("#-1"))
                                    {
                                        updateData["parentfolder"] = parentOfUID + "#0";
                                    }

                                    int ext;

                                    // A new document is titled with the file name up to its last
                                    // dot, unless the dot comes first. Example: "plan.v2.docx"
                                    // gives "plan.v2", while ".profile" stays whole.
                                    if (uID.EndsWith("#-1"))
                                    {
                                        ext = fi.Name.LastIndexOf('.');
                                        if (ext > 0 && ext < fi.Name.Length)
                                            updateData["title"] = fi.Name.Substring(0, ext);
                                        else
                                            updateData["title"] = fi.Name;

                                        updateData["DocumentType"] = DocumentInfo.DocType.DOCUMENT;
                                    }

                                    // Fast views are added as FastViewUploadDocument entries
                                    // carrying name and version. Other uploads add the file name
                                    // as an attachment and set the status to CHECKED_IN.
                                    if (a_di.IsFastView)
                                    {
                                        PSTeamSecureService.FastViewUploadDocument[] addedAttachedFastViewFiles;
                                        PSTeamSecureService.FastViewUploadDocument fvd = new PSTeamSecureService.FastViewUploadDocument();
                                        fvd.FileName = fi.Name;
                                        fvd.DocumentVersion = a_di.VersionInfo.FileVersion;
                                        addedAttachedFastViewFiles = new PSTeamSecureService.FastViewUploadDocument[] { fvd };
                                        updateData["AddedFastViewFiles"] = addedAttachedFastViewFiles;
                                    }
                                    else
                                    {
                                        updateData["AddedAttachedFiles"] = new String[] { fileName };
                                        updateData["DocumentStatus"] = (Byte)DocumentInfo.DocumentStatus.CHECKED_IN; 
                                    }

                                    if (a_reply != null)
                                    {
                                        // A new document takes the reply's assignee list whole. An
                                        // existing one gets only the difference from its current
                                        // assignees, which ComposeLists splits into removed and
                                        // added lists; each is sent only when non-empty.
                                        if (uID.EndsWith("#-1"))
                                        {
                                            updateData["Assignees"] = a_reply.AssigneesList;
                                        }
                                        else
                                        {
                                            String[] deletedAssignees, addedAssignees;
                                            Utils.ComposeLists(a_di.TaskData.AssigneesList, a_reply.AssigneesList,
                                                out deletedAssignees, out addedAssignees);

                                            if (deletedAssignees.Length > 0)
                                                updateData["RemovedAssignees"] = deletedAssignees;

                                            if (addedAssignees.Length > 0)
                                                updateData["AddedAssignees"] = addedAssignees;
                                        }

                                        // Reply text that is empty after trimming is not sent.
                                        if (!String.IsNullOrEmpty(a_reply.ReplyText.Trim()))
                                            updateData["ReplyText"] = a_reply.ReplyText;
                                    }

                                    // uID is passed by ref and comes back as the server's code,
                                    // which for a "#-1" target is the new task's code.
                                    err = UpdateDocument(ref uID, updateData);

                                    if (err == ErrorCode.OK)
                                    {
                                        if (!a_di.IsFastView)
                                        {
                                            // The updated task is read again to learn its file
                                            // version for the property written into the source
                                            // file.
                                            DocumentInfo updatedDI = new DocumentInfo(uID);
                                            a_newTaskCode = uID;
                                            err = GetDocumentInfo(ref updatedDI, false);
                                            if (err == ErrorCode.OK)
                                            {
                                                PropertyAccessor pa = new PropertyAccessor(a_filePath);

                                                String psValue = String.Format("site:{0};id:{1};version:{2}",
                                                    EndPoint, uID, updatedDI.VersionInfo.FileVersion.ToString());

                                                pa.SetProperty(PropertyAccessor.PROPERTY_PSTEAM_ID, psValue);

                                                pa.Dispose();
                                            }
                                        }

                                        a_newTaskCode = uID;
                                    }
                                    else
                                        _lastError =
                                        String.Format(Messages.Cannot_Update_Document, uID,
                                        (String.IsNullOrEmpty(_lastError) ? Messages.Unknown_Reason : _lastError));
                                }
                                else
                                {
                                    _lastError =
                                    String.Format(Messages.Cannot_Upload_File, a_filePath,
                                        (String.IsNullOrEmpty(_lastError) ? Messages.Unknown_Reason : _lastError));
                                    err = ErrorCode.FAILED_CALL_METHOD;
                                }
                            }
                        }
                        else
                        {
                            err = ErrorCode.FAILED_AUTH;

                            String header = String.Format(Messages.Authentication_Failed_For_User,
                                String.IsNullOrEmpty(_userLogin) ? "<" + Messages.Unknown + ">" : _userLogin, EndPoint);

                            if (!String.IsNullOrEmpty(_lastError))
                                _lastError = header + "\n" + _lastError;
                            else
                                _lastError = header;
                        }

                    }
                    else
                    {
                        _lastError =
                        String.Format(Messages.File_Doesnt_Exist, a_filePath);

                        err = ErrorCode.FAILED_CALL_METHOD;
                    }
                }
            }
            catch (Exception expt)
            {
                _lastError = Utils.GetExceptionMessageBrief(expt);
                err = ErrorCode.FAILED_CALL_METHOD;
            }

            return err;
        }

        /// <summary>
        /// Finds the chains of parent folders and shares above an item and returns each as a
        /// TaskPath running from the topmost ancestor down to the item. Parents are explored
        /// breadth-first from a queue, and processedItems ensures an item already visited is not
        /// fetched again, which also stops cycles. Only folder and document codes are followed. Any
        /// other type, a failed authentication or any exception gives an empty list.
        /// </summary>
        public List<TaskPath> GetItemParents(String a_taskCode)
        {
            List<TaskPath> result = new List<TaskPath>();

            try
            {
                if (!String.IsNullOrEmpty(a_taskCode))
                {
                    String parentOfUID = String.Empty;
                    int revisionOfUID = -1;
                    int sequenceOfUID = 0;
                    String docTypeSufOfUID = String.Empty;

                    DocumentInfo.DocType docType = DocumentInfo.Parse(a_taskCode, out parentOfUID, out revisionOfUID, out sequenceOfUID, out docTypeSufOfUID);

                    if( (docType & DocumentInfo.DocType.FOLDER) == DocumentInfo.DocType.FOLDER
                        || (docType & DocumentInfo.DocType.DOCUMENT) == DocumentInfo.DocType.DOCUMENT)
                    {
                        // The starting code is "<parent>#<revision>", built from the parts Parse
                        // returns.
                        String uID = String.Format("{0}#{1}", parentOfUID, revisionOfUID);

                        if (Authenticate(true))
                        {
                            List<String> tasksToBeProcessed = new List<string>();

                            tasksToBeProcessed.Add(uID);

                            PSTeamSecureService.Field[][] strFields = null;

                            Object parent;
                            String parentNext;


                            Dictionary<String, String> processedItems = new Dictionary<String, String>();

                            while (tasksToBeProcessed.Count > 0)
                            {
                                // Codes are lowered when taken from the queue and when recorded,
                                // so the visited check and the EndsWith matching ignore case.
                                uID = tasksToBeProcessed[0].ToLower();
                                tasksToBeProcessed.RemoveAt(0);
                                if (!processedItems.ContainsKey(uID))
                                {
                                    processedItems[uID] = uID;

                                    TaskPath curTask = null;

                                    // A queued parent continues the path that ends with it; an
                                    // item found at the end of no path starts a new one.
                                    for (int i = 0; i < result.Count; i++)
                                    {
                                        if (result[i].EndsWith(uID))
                                        {
                                            curTask = result[i];
                                            break;
                                        }
                                    }
                                    if (curTask == null)
                                    {
                                        curTask = new TaskPath();
                                        curTask.Add(uID);
                                        result.Add(curTask);
                                    }

                                    if (curTask != null)
                                    {
                                        strFields = _serviceSecured.GetTasks(
                                            new string[] { uID.ToLower() },
                                            new String[] { "parentFolder", "parentShares" });

                                        bool isParentExists = false;

                                        if (strFields != null && strFields.Length > 0)
                                        {
                                            // parentFolder may hold one code or an array of codes.
                                            // The first unvisited parent extends the current path.
                                            // Each further unvisited parent is appended to a clone
                                            // of the current path as it stands at that moment, and
                                            // the clone is added to the result as another path.
                                            // Every unvisited parent is queued.
                                            parent = strFields[0].GetFieldValue("parentFolder");

                                            if (parent != null)
                                            {
                                                if (parent.GetType() == typeof(String))
                                                {
                                                    parentNext = ((String)parent).ToLower();
                                                    if (!processedItems.ContainsKey(parentNext))
                                                    {
                                                        curTask.Add(parentNext);
                                                        isParentExists = true;

                                                        tasksToBeProcessed.Add(parentNext);
                                                    }
                                                }
                                                else if (parent.GetType() == typeof(String[]))
                                                {
                                                    for (int i = 0; i < ((String[])parent).Length; i++)
                                                    {
                                                        parentNext = ((String[])parent)[i].ToLower();
                                                        if (!processedItems.ContainsKey(parentNext))
                                                        {

                                                            if (isParentExists)
                                                            {
                                                                TaskPath newPath = curTask.Clone();
                                                                newPath.Add(parentNext);
                                                                result.Add(newPath);
                                                            }
                                                            else
                                                            {
                                                                curTask.Add(parentNext);
                                                                isParentExists = true;
                                                            }

                                                            tasksToBeProcessed.Add(parentNext);
                                                        }
                                                    }
                                                }
                                            }
                                            // Parent shares follow the same rule and keep counting
                                            // through isParentExists, so after a parent folder
                                            // they only start cloned paths.
                                            parent = strFields[0].GetFieldValue("parentShares");

                                            if (parent != null && parent.GetType() == typeof(String[]))
                                            {
                                                for (int i = 0; i < ((String[])parent).Length; i++)
                                                {
                                                    parentNext = ((String[])parent)[i].ToLower();
                                                    if (!processedItems.ContainsKey(parentNext))
                                                    {
                                                        if (isParentExists)
                                                        {
                                                            TaskPath newPath = curTask.Clone();
                                                            newPath.Add(parentNext);
                                                            result.Add(newPath);
                                                        }
                                                        else
                                                        {
                                                            curTask.Add(parentNext);
                                                            isParentExists = true;
                                                        }

                                                        tasksToBeProcessed.Add(parentNext);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                            result.Clear();
                    }
                }
            }
            catch (Exception)
            {
                result.Clear();
            }

            // Paths were built upward from the item, so reversing puts the topmost ancestor first.
            // Example: item "d#1" in folder "f#0" inside "r#0" yields the path r#0, f#0, d#1.
            if (result.Count > 0)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    result[i].Reverse();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the task's history as one dictionary per entry, with the lowercased field names
        /// as keys and the raw values as values; entries without fields are skipped. It does not
        /// authenticate first and relies on the secured client's current state. On an exception,
        /// the entries gathered so far are kept and one more dictionary, holding only the key
        /// "err", carries the message.
        /// </summary>
        public List<Dictionary<String, Object>> GetItemHistory(DocumentInfo a_di)
        {
            List<Dictionary<String, Object>> result = new List<Dictionary<string, object>>();

            try
            {
                if (a_di != null && !String.IsNullOrEmpty(a_di.TaskCode))
                {
                    String[] fields = new String[]{"author", "updatedDate", "documentCheckedInUser", 
                    "documentStatus", "replyText", "documentStartDate", "documentDueDate", "checkedIn"};

                    PSTeamSecureService.Field[][] strHist = _serviceSecured.GetTaskHistories(
                        a_di.TaskCode.ToLower(), fields);
                      
                    if (strHist != null)
                    {
                        for (int i=0; i < strHist.Length; i++)
                        {
                            if (strHist[i].Length > 0)
                            {
                                var tmp = new Dictionary<String, Object>();
                                for (int f = 0; f < strHist[i].Length; f++)
                                    tmp[strHist[i][f].Name.ToLower()] = strHist[i][f].Val;

                                result.Add(tmp);
                            }
                        }
                    }
                }
            }
            catch (Exception expt)
            {
                result.Add(
                    new Dictionary<String, Object>() { {"err", Utils.GetExceptionMessageBrief(expt)}}
                    );
            }

            return result;
        }

        /// <summary>
        /// Collects the enabled users who can see one topic, or every document topic when topicCode
        /// is empty, by asking the service for each topic's users. allUsers is shared across topics
        /// and across calls: each AssigneeUser is stored under its lowercased login and, when
        /// present, its e-mail, so a user found in several topics is one object. topicUsers gets a
        /// refilled list, keyed by the lowercased topic name, for each topic that returned users.
        /// </summary>
        public void GetVisibleUsersForTopicEx(String topicCode, ref Dictionary<String, AssigneeUser> allUsers, ref Dictionary<String, List<AssigneeUser>> topicUsers)
        {
            // Dictionaries supplied by the caller keep their own comparer; only those created here
            // ignore case.
            if (allUsers == null)
                allUsers = new Dictionary<String, AssigneeUser>(StringComparer.OrdinalIgnoreCase);

            if (topicUsers == null)
                topicUsers = new Dictionary<String, List<AssigneeUser>>(StringComparer.OrdinalIgnoreCase);

            try
            {
                if (Authenticate(true))
                {
                    var groupCodes = new List<String>();
                    if (!String.IsNullOrEmpty(topicCode))
                        groupCodes.Add(topicCode);
                    else
                    {
                        // Topic names come from topicname, falling back to name, and only topics
                        // of type "document" are used.
                        var topicFields = _serviceSecured.GetTopics(null, new string[] { "topicname", "name", "topictype", "type" }, null);

                        if (topicFields != null)
                        {
                            String topicType;
                            String str = "document";
                            for (int i = 0; i < topicFields.Length; i++)
                            {
                                topicType = topicFields[i].GetFieldValueString("topictype");
                                if(String.IsNullOrEmpty(topicType))
                                    topicType = topicFields[i].GetFieldValueString("type");
                                if (!String.IsNullOrEmpty(topicType) && String.Compare(str, topicType.ToLower()) == 0)
                                {
                                    topicType = topicFields[i].GetFieldValueString("topicname");
                                    if (String.IsNullOrEmpty(topicType))
                                        topicType = topicFields[i].GetFieldValueString("name");
                                    if (!String.IsNullOrEmpty(topicType))
                                        groupCodes.Add(topicType);
                                }
                            }
                        }
                    }

                    if (groupCodes.Count > 0)
                    {
                        AssigneeUser au;
                        List<AssigneeUser> users;
                        PSTeamSecureService.User[] strUsers;

                        Predicate<AssigneeUser> pUser = null;

                        foreach (String group in groupCodes)
                        {
                            // A failure for one topic is swallowed, so the remaining topics are
                            // still read.
                            try
                            {
                                strUsers = _serviceSecured.GetUsersInTopic(group);

                                if (strUsers != null && strUsers.Length > 0)
                                {
                                    // A topic already in topicUsers has its list emptied and
                                    // refilled, so repeated calls do not duplicate entries. A
                                    // topic that returns no users keeps its old list.
                                    if (!topicUsers.TryGetValue(group.ToLower(), out users))
                                    {
                                        users = new List<AssigneeUser>();
                                        topicUsers[group.ToLower()] = users;
                                    }
                                    else
                                        users.Clear();

                                    pUser = null;
                                    PSTeamSecureService.User curUser;

                                    foreach (PSTeamSecureService.User user in strUsers)
                                    {
                                        curUser = user;
                                        if (user.Disabled)
                                            continue;
                                        
                                        // The predicate is made once but captures the variable
                                        // curUser, not its value. Because curUser is reassigned
                                        // before each use, every FindIndex compares against the
                                        // current user's login, case-insensitively.
                                        pUser = pUser ??
                                            delegate(AssigneeUser u)
                                            {
                                                return String.Compare(u.Login, curUser.UserLogin, true) == 0;
                                            };

                                        if (users.FindIndex(pUser) < 0)
                                        {
                                            // An existing AssigneeUser is reused. If it has no
                                            // User yet, it takes this one and is stored under
                                            // login and e-mail; one that already has a User goes
                                            // into the topic list unchanged.
                                            if (!(allUsers.TryGetValue(user.UserLogin.ToLower(), out au)))
                                                au = new AssigneeUser(user.UserLogin.ToLower());

                                            if (au.User == null)
                                            {
                                                au.User = user;
                                                allUsers[au.Login.ToLower()] = au;

                                                if (!String.IsNullOrEmpty(user.EMail))
                                                {
                                                    allUsers[user.EMail] = au;
                                                }
                                            }

                                            users.Add(au);
                                        }
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Produces the same result shape as GetVisibleUsersForTopicEx, but through user groups:
        /// each group is mapped to the topics it sees, and each topic's users are then gathered
        /// from every group mapped to it. With an empty topicCode, every topic found through the
        /// groups is filled. Users are taken as returned, without a Disabled check. Any exception
        /// ends the work silently, and partial results stay in place.
        /// </summary>
        public void GetVisibleUsersForTopic(String topicCode, ref Dictionary<String, AssigneeUser> allUsers, ref Dictionary<String, List<AssigneeUser>> topicUsers)
        {
            if (allUsers == null)
                allUsers = new Dictionary<String, AssigneeUser>(StringComparer.OrdinalIgnoreCase);

            if (topicUsers == null)
                topicUsers = new Dictionary<String, List<AssigneeUser>>(StringComparer.OrdinalIgnoreCase);

            try
            {
                if (Authenticate(true))
                {
                    PSTeamSecureService.Group[] masGroups = _serviceSecured.GetUserGroups();

                    // Maps each lowercased topic code to the codes of the groups that see that
                    // topic.
                    Dictionary<String, List<String>> dicTopicUserGroup = new Dictionary<String, List<String>>(StringComparer.OrdinalIgnoreCase);

                    AssigneeUser au;
                    List<AssigneeUser> users;
                    List<String> userGroups;

                    if (masGroups != null)
                    {
                        PSTeamSecureService.Topic[] masTopics;
                        // The topics of each group are fetched with a separate call per group.
                        foreach (PSTeamSecureService.Group g in masGroups)
                        {
                            masTopics = _serviceSecured.GetUserGroupTopics(g.GroupCode);

                            foreach (PSTeamSecureService.Topic t in masTopics)
                            {
                                userGroups = null;

                                if (!dicTopicUserGroup.TryGetValue(t.Code.ToLower(), out userGroups))
                                {
                                    userGroups = new List<string>();
                                    dicTopicUserGroup[t.Code.ToLower()] = userGroups;
                                }

                                userGroups.Add(g.GroupCode);
                            }
                        }
                    }

                    PSTeamSecureService.User[] strUsers;
                    String[] masTopicCode = new String[0];

                    // A given topicCode that no group sees has no entry in the map, so topicUsers
                    // is left untouched for it.
                    if (!String.IsNullOrEmpty(topicCode))
                        masTopicCode = new String[] { topicCode };
                    else if (dicTopicUserGroup.Keys.Count > 0)
                    {
                        masTopicCode = new String[dicTopicUserGroup.Keys.Count];
                        dicTopicUserGroup.Keys.CopyTo(masTopicCode, 0);
                    }

                    Predicate<AssigneeUser> pUser = null;
                    foreach (String topicCodeTmp in masTopicCode)
                    {
                        if (dicTopicUserGroup.TryGetValue(topicCodeTmp.ToLower(), out userGroups))
                        {
                            // The topic's list is emptied once, before its groups are read, so
                            // users from every group accumulate in it; FindIndex keeps a user
                            // reached through two groups from being added twice.
                            if (!topicUsers.TryGetValue(topicCodeTmp.ToLower(), out users))
                            {
                                users = new List<AssigneeUser>();
                                topicUsers[topicCodeTmp.ToLower()] = users;
                            }
                            else
                                users.Clear();

                            foreach (String userGroup in userGroups)
                            {
                                strUsers = _serviceSecured.GetUsersInUserGroup(userGroup);

                                if (strUsers != null)
                                {
                                    pUser = null;
                                    PSTeamSecureService.User curUser;

                                    foreach (PSTeamSecureService.User user in strUsers)
                                    {
                                        curUser = user;

                                        if (pUser == null)
                                            pUser = delegate(AssigneeUser u)
                                            {
                                                return String.Compare(u.Login, curUser.UserLogin, true) == 0;
                                            };

                                        if (users.FindIndex(pUser) < 0)
                                        {
                                            // Lookup goes by lowercased login, then by lowercased
                                            // e-mail, so a user already stored under either key is
                                            // reused.
                                            if (!allUsers.TryGetValue(user.UserLogin.ToLower(), out au) &&
                                                (String.IsNullOrEmpty(user.EMail) || !allUsers.TryGetValue(user.EMail.ToLower(), out au)))
                                                au = new AssigneeUser(user.UserLogin.ToLower());

                                            if (au.User == null)
                                            {
                                                au.User = user;
                                                allUsers[au.Login.ToLower()] = au;

                                                if (!String.IsNullOrEmpty(user.EMail))
                                                {
                                                    allUsers[user.EMail] = au;
                                                }
                                            }

                                            users.Add(au);
                                        } 
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
