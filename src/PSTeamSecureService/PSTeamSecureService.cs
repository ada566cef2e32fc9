#pragma warning disable 1591

namespace beldeVan.PSTeamSecureService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://psteamwcf/", ConfigurationName="PSTeamSecureService.PSTeamSecureService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface PSTeamSecureService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/AddUsersToUserGroup", ReplyAction="http://psteamwcf/PSTeamSecureService/AddUsersToUserGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool AddUsersToUserGroup(string[] userIds, string groupCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/RemoveUsersFromUserGroup", ReplyAction="http://psteamwcf/PSTeamSecureService/RemoveUsersFromUserGroupResponse")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool RemoveUsersFromUserGroup(string[] userIds, string groupCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/AddTopicsToUserGroup", ReplyAction="http://psteamwcf/PSTeamSecureService/AddTopicsToUserGroupResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool AddTopicsToUserGroup(beldeVan.PSTeamSecureService.TopicSecurityRecord[] topicSecurityRecords, string groupCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/RemoveTopicsFromUserGroup", ReplyAction="http://psteamwcf/PSTeamSecureService/RemoveTopicsFromUserGroupResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool RemoveTopicsFromUserGroup(string[] topicCodes, string groupCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/RequestAuthenticationToken", ReplyAction="http://psteamwcf/PSTeamSecureService/RequestAuthenticationTokenResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string RequestAuthenticationToken();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetTasks", ReplyAction="http://psteamwcf/PSTeamSecureService/GetTasksResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTasksResponse GetTasks(GetTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetTaskHistories", ReplyAction="http://psteamwcf/PSTeamSecureService/GetTaskHistoriesResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTaskHistoriesResponse GetTaskHistories(GetTaskHistoriesRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetUpdatedTasks", ReplyAction="http://psteamwcf/PSTeamSecureService/GetUpdatedTasksResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetUpdatedTasksResponse GetUpdatedTasks(GetUpdatedTasksRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetTopicTasks", ReplyAction="http://psteamwcf/PSTeamSecureService/GetTopicTasksResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTopicTasksResponse GetTopicTasks(GetTopicTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetTopicUpdatedTasks", ReplyAction="http://psteamwcf/PSTeamSecureService/GetTopicUpdatedTasksResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTopicUpdatedTasksResponse GetTopicUpdatedTasks(GetTopicUpdatedTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetTaskHierarchy", ReplyAction="http://psteamwcf/PSTeamSecureService/GetTaskHierarchyResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTaskHierarchyResponse GetTaskHierarchy(GetTaskHierarchyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetTasksFromHierarchy", ReplyAction="http://psteamwcf/PSTeamSecureService/GetTasksFromHierarchyResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTasksFromHierarchyResponse GetTasksFromHierarchy(GetTasksFromHierarchyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/SaveTasks", ReplyAction="http://psteamwcf/PSTeamSecureService/SaveTasksResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        SaveTasksResponse SaveTasks(SaveTasksRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetTopics", ReplyAction="http://psteamwcf/PSTeamSecureService/GetTopicsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetTopicsResponse GetTopics(GetTopicsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CreateTopic", ReplyAction="http://psteamwcf/PSTeamSecureService/CreateTopicResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CreateTopic(Topic topic);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/InitUpload", ReplyAction="http://psteamwcf/PSTeamSecureService/InitUploadResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int InitUpload(string taskCode, string fileName, bool isFastView, int documentVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/UploadData", ReplyAction="http://psteamwcf/PSTeamSecureService/UploadDataResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UploadDataResponse UploadData(UploadDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CancelUpload", ReplyAction="http://psteamwcf/PSTeamSecureService/CancelUploadResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CancelUpload(string taskCode, string fileName, bool isFastView, int documentVersion);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/SaveWorkTrayList", ReplyAction="http://psteamwcf/PSTeamSecureService/SaveWorkTrayListResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] SaveWorkTrayList(int workTrayID, string[] taskCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/AddTaskToWorkTray", ReplyAction="http://psteamwcf/PSTeamSecureService/AddTaskToWorkTrayResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] AddTaskToWorkTray(int workTrayID, string taskCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/AddTasksToWorkTray", ReplyAction="http://psteamwcf/PSTeamSecureService/AddTasksToWorkTrayResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] AddTasksToWorkTray(int workTrayID, string[] taskCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CopyFromWorkTrayToPSTeamClipboard", ReplyAction="http://psteamwcf/PSTeamSecureService/CopyFromWorkTrayToPSTeamClipboardResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] CopyFromWorkTrayToPSTeamClipboard(int workTrayID, string[] taskCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CutFromWorkTrayToPSTeamClipboard", ReplyAction="http://psteamwcf/PSTeamSecureService/CutFromWorkTrayToPSTeamClipboardResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] CutFromWorkTrayToPSTeamClipboard(int workTrayID, string[] taskCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/PasteIntoWorkTrayFromPSTeamClipboard", ReplyAction="http://psteamwcf/PSTeamSecureService/PasteIntoWorkTrayFromPSTeamClipboardResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        string[] PasteIntoWorkTrayFromPSTeamClipboard(int workTrayID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/DeleteCustomField", ReplyAction="http://psteamwcf/PSTeamSecureService/DeleteCustomFieldResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteCustomField(string topicCode, string fieldCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/RestoreCustomField", ReplyAction="http://psteamwcf/PSTeamSecureService/RestoreCustomFieldResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void RestoreCustomField(string topicCode, string fieldCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/DeleteCustomFieldHistory", ReplyAction="http://psteamwcf/PSTeamSecureService/DeleteCustomFieldHistoryResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void DeleteCustomFieldHistory(string topicCode, string fieldCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetCustomFieldDescriptionsByCode", ReplyAction="http://psteamwcf/PSTeamSecureService/GetCustomFieldDescriptionsByCodeResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CustomFieldDescriptionWrapper[] GetCustomFieldDescriptionsByCode(string[] fieldCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetCustomFieldDescriptionsByTopic", ReplyAction="http://psteamwcf/PSTeamSecureService/GetCustomFieldDescriptionsByTopicResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CustomFieldDescriptionWrapper[] GetCustomFieldDescriptionsByTopic(string[] topicCodes);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CreateCustomField", ReplyAction="http://psteamwcf/PSTeamSecureService/CreateCustomFieldResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void CreateCustomField(CustomFieldDescriptionWrapper field);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/UpdateCustomField", ReplyAction="http://psteamwcf/PSTeamSecureService/UpdateCustomFieldResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void UpdateCustomField(CustomFieldDescriptionWrapper field);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CustomFieldCreationValidation", ReplyAction="http://psteamwcf/PSTeamSecureService/CustomFieldCreationValidationResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CustomFieldExistenceStatus CustomFieldCreationValidation(CustomFieldDescriptionWrapper field);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetPSTeamServerVersion", ReplyAction="http://psteamwcf/PSTeamSecureService/GetPSTeamServerVersionResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        int[] GetPSTeamServerVersion();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetCurrentUser", ReplyAction="http://psteamwcf/PSTeamSecureService/GetCurrentUserResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        User GetCurrentUser();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetUser", ReplyAction="http://psteamwcf/PSTeamSecureService/GetUserResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        User GetUser(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetUserGroupsForUser", ReplyAction="http://psteamwcf/PSTeamSecureService/GetUserGroupsForUserResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Group[] GetUserGroupsForUser(string userId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetUserGroups", ReplyAction="http://psteamwcf/PSTeamSecureService/GetUserGroupsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Group[] GetUserGroups();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetUsersInUserGroup", ReplyAction="http://psteamwcf/PSTeamSecureService/GetUsersInUserGroupResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        User[] GetUsersInUserGroup(string groupCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetUserGroupTopics", ReplyAction="http://psteamwcf/PSTeamSecureService/GetUserGroupTopicsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        Topic[] GetUserGroupTopics(string groupCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetSystemTopicAccessRights", ReplyAction="http://psteamwcf/PSTeamSecureService/GetSystemTopicAccessRightsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        TopicAccess[] GetSystemTopicAccessRights();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetSystemTaskAccessRights", ReplyAction="http://psteamwcf/PSTeamSecureService/GetSystemTaskAccessRightsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        TaskAccess[] GetSystemTaskAccessRights();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/GetUsersInTopic", ReplyAction="http://psteamwcf/PSTeamSecureService/GetUsersInTopicResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        User[] GetUsersInTopic(string topicCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CreateUserGroups", ReplyAction="http://psteamwcf/PSTeamSecureService/CreateUserGroupsResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool CreateUserGroups(Group[] groups);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/CreateUsers", ReplyAction="http://psteamwcf/PSTeamSecureService/CreateUsersResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool CreateUsers(User[] users);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/EditUser", ReplyAction="http://psteamwcf/PSTeamSecureService/EditUserResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool EditUser(User user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://psteamwcf/PSTeamSecureService/SetUserPassword", ReplyAction="http://psteamwcf/PSTeamSecureService/SetUserPasswordResponse")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.AttachmentFile[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.TaskCode))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewDocument[]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.Field[][]))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(beldeVan.PSTeamSecureService.FastViewUploadDocument[]))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        bool SetUserPassword(User user, string currentPassword, string newPassword);
    }
}

#pragma warning restore 1591
