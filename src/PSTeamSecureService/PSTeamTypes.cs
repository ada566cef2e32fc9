/*
 * Defines the data classes and per-operation message wrappers that PSTeamSecureServiceClient
 * exchanges with the secure service. For each wrapped operation, the client's public method copies
 * its arguments into a ...Request object and sends it over the channel. It then returns the single
 * ...Result member of the matching ...Response, or nothing for UploadData. Every type here sits in
 * one shared contract namespace, and each wrapper's WrapperName, member names and Order values
 * together fix the XML the service receives. All classes are partial, so other parts can add
 * members.
 */
namespace beldeVan.PSTeamSecureService {
    using System;
    using System.ServiceModel;
    using System.Xml.Serialization;
    
    // The secure service's data and message types, XML-serialized in the contract's namespace,
    // with the members the client and the connector read and write.
    
    [Serializable]
    [XmlType(Namespace="http://psteamwcf/")]
    public partial class Field {
        /// <summary>
        /// The client's task, topic and history calls return Field[][]; each inner Field[] is one
        /// result row, and SaveTasks sends rows in the same shape. A row is a list of Name/Val
        /// pairs rather than fixed properties.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Typed object, so the one member carries whatever scalar the named field holds; the
        /// receiver has to cast it by field name.
        /// </summary>
        public object Val { get; set; }
    }
    
    [Serializable]
    [XmlType(Namespace="http://psteamwcf/")]
    public partial class FilterField {
        /// <summary>
        /// Filter arrays are passed unchanged by GetTopicTasks, GetTaskHierarchy,
        /// GetTasksFromHierarchy and GetTopics; a null array goes through as null.
        /// </summary>
        public string Name { get; set; }
        public object Val { get; set; }
        public bool Not { get; set; }
    }
    
    [Serializable]
    [XmlType(Namespace="http://psteamwcf/")]
    public partial class AttachmentFile {
        public string FileName { get; set; }
        public string Author { get; set; }
        public long Size { get; set; }
        public DateTime Date { get; set; }
        public int Version { get; set; }
        /// <summary>
        /// Version and IsFastView mirror the documentVersion and isFastView arguments taken by
        /// InitUpload, UploadData and CancelUpload.
        /// </summary>
        public bool IsFastView { get; set; }
    }
    
    [Serializable]
    [XmlType(Namespace="http://psteamwcf/")]
    public partial class FastViewUploadDocument {
        /// <summary>
        /// Holds the same file name and version pair that identifies a file in the upload calls.
        /// </summary>
        public string FileName { get; set; }
        public int DocumentVersion { get; set; }
    }
    
    [Serializable]
    [XmlType(Namespace="http://psteamwcf/")]
    public partial class User {
        /// <summary>
        /// Exchanged whole by GetCurrentUser, GetUser, CreateUsers, EditUser and SetUserPassword;
        /// the users in a group or topic come back as arrays of it.
        /// </summary>
        public string UserLogin { get; set; }
        public string EMail { get; set; }
        public bool Disabled { get; set; }
    }
    
    [Serializable]
    [XmlType(Namespace="http://psteamwcf/")]
    public partial class Group {
        /// <summary>
        /// The client's group methods take this same code as a plain string, for example in
        /// AddUsersToUserGroup and GetUsersInUserGroup.
        /// </summary>
        public string GroupCode { get; set; }
    }
    
    [Serializable]
    [XmlType(Namespace="http://psteamwcf/")]
    public partial class Topic {
        /// <summary>
        /// Sent by CreateTopic and returned in arrays by GetUserGroupTopics; elsewhere topics are
        /// named by code strings only.
        /// </summary>
        public string Code { get; set; }
    }
    
    // Named by the contract only; nothing here reads or writes their members.
    [Serializable] [XmlType(Namespace="http://psteamwcf/")] public partial class TopicAccess { }
    [Serializable] [XmlType(Namespace="http://psteamwcf/")] public partial class TaskAccess { }
    [Serializable] [XmlType(Namespace="http://psteamwcf/")] public partial class TopicSecurityRecord { }
    [Serializable] [XmlType(Namespace="http://psteamwcf/")] public partial class CustomFieldDescriptionWrapper { }
    [Serializable] [XmlType(Namespace="http://psteamwcf/")] public partial class TaskCode { }
    [Serializable] [XmlType(Namespace="http://psteamwcf/")] public partial class FastViewDocument { }
    
    [MessageContract(WrapperName="GetTasks", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTasksRequest {
        /// <summary>
        /// Order sets each member's position inside the wrapper element. Renumbering or renaming a
        /// member changes the request body, and that body must still match what the service
        /// expects.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string[] taskCodes;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fieldCodes;
    }
    
    [MessageContract(WrapperName="GetTasksResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTasksResponse {
        /// <summary>
        /// The public GetTasks returns only this member. Its name becomes the element name, so a
        /// rename breaks how the reply is read.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetTasksResult;
    }
    
    [MessageContract(WrapperName="GetTaskHistories", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTaskHistoriesRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string taskCode;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fields;
    }
    
    [MessageContract(WrapperName="GetTaskHistoriesResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTaskHistoriesResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetTaskHistoriesResult;
    }
    
    [MessageContract(WrapperName="GetUpdatedTasks", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetUpdatedTasksRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string[] taskCodes;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fieldCodes;
        /// <summary>
        /// Passed exactly as given, with no length check against taskCodes or fieldCodes.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public DateTime[] lastUpdatedDates;
    }
    
    [MessageContract(WrapperName="GetUpdatedTasksResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetUpdatedTasksResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetUpdatedTasksResult;
    }
    
    [MessageContract(WrapperName="GetTopicTasks", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTopicTasksRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string topicCode;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fieldCodes;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public FilterField[] filter;
    }
    
    [MessageContract(WrapperName="GetTopicTasksResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTopicTasksResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetTopicTasksResult;
    }
    
    [MessageContract(WrapperName="GetTopicUpdatedTasks", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTopicUpdatedTasksRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string topicCode;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fieldCodes;
        /// <summary>
        /// A single cutoff for the whole topic, whereas GetUpdatedTasksRequest carries an array of
        /// dates.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public DateTime lastUpdatedDate;
    }
    
    [MessageContract(WrapperName="GetTopicUpdatedTasksResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTopicUpdatedTasksResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetTopicUpdatedTasksResult;
    }
    
    [MessageContract(WrapperName="GetTaskHierarchy", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTaskHierarchyRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string taskCode;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fieldCodes;
        /// <summary>
        /// levels and navigateUp are copied straight from the caller, with no range check. For
        /// example, a negative levels value is sent as is.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public int levels;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=3)] public bool navigateUp;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=4)] public FilterField[] filter;
    }
    
    [MessageContract(WrapperName="GetTaskHierarchyResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTaskHierarchyResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetTaskHierarchyResult;
    }
    
    [MessageContract(WrapperName="GetTasksFromHierarchy", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTasksFromHierarchyRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string taskCode;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fieldCodes;
        /// <summary>
        /// The layout matches GetTaskHierarchyRequest, but the wrapper name differs, so the service
        /// sees a separate operation.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public int levels;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=3)] public bool navigateUp;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=4)] public FilterField[] filter;
    }
    
    [MessageContract(WrapperName="GetTasksFromHierarchyResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTasksFromHierarchyResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetTasksFromHierarchyResult;
    }
    
    [MessageContract(WrapperName="SaveTasks", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class SaveTasksRequest {
        /// <summary>
        /// Each inner array is one task's fields, so saving two tasks means an outer array of
        /// length two. The reply has the same Field[][] shape.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] taskFields;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string globalReplyText;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public string onBehalfContributor;
        /// <summary>
        /// The element name follows this member's spelling exactly, so renaming it changes the XML
        /// element name in the request.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=3)] public bool emailNotificaton;
    }
    
    [MessageContract(WrapperName="SaveTasksResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class SaveTasksResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] SaveTasksResult;
    }
    
    [MessageContract(WrapperName="GetTopics", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTopicsRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string[] topicCodes;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string[] fieldCodes;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public FilterField[] filters;
    }
    
    [MessageContract(WrapperName="GetTopicsResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class GetTopicsResponse {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public Field[][] GetTopicsResult;
    }
    
    [MessageContract(WrapperName="UploadData", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class UploadDataRequest {
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=0)] public string taskCode;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=1)] public string fileName;
        /// <summary>
        /// The whole file goes as one byte array in a single message body, so its full size is held
        /// in memory and sent at once. UploadDataResponse has no members, and the client's
        /// UploadData ignores it and returns void.
        /// </summary>
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=2)] public byte[] file;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=3)] public bool isFastView;
        [MessageBodyMember(Namespace="http://psteamwcf/", Order=4)] public int documentVersion;
    }
    
    [MessageContract(WrapperName="UploadDataResponse", WrapperNamespace="http://psteamwcf/", IsWrapped=true)]
    public partial class UploadDataResponse {
    }
}
