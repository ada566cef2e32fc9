namespace beldeVan.AlbeVoSecureService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class AlbeVoSecureServiceClient : System.ServiceModel.ClientBase<beldeVan.AlbeVoSecureService.AlbeVoSecureService>, beldeVan.AlbeVoSecureService.AlbeVoSecureService {
        
        public AlbeVoSecureServiceClient() {
        }
        
        public AlbeVoSecureServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public AlbeVoSecureServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AlbeVoSecureServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public AlbeVoSecureServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool AddUsersToUserGroup(string[] userIds, string groupCode) {
            return base.Channel.AddUsersToUserGroup(userIds, groupCode);
        }
        
        public bool RemoveUsersFromUserGroup(string[] userIds, string groupCode) {
            return base.Channel.RemoveUsersFromUserGroup(userIds, groupCode);
        }
        
        public bool AddTopicsToUserGroup(beldeVan.AlbeVoSecureService.TopicSecurityRecord[] topicSecurityRecords, string groupCode) {
            return base.Channel.AddTopicsToUserGroup(topicSecurityRecords, groupCode);
        }
        
        public bool RemoveTopicsFromUserGroup(string[] topicCodes, string groupCode) {
            return base.Channel.RemoveTopicsFromUserGroup(topicCodes, groupCode);
        }
        
        public string RequestAuthenticationToken() {
            return base.Channel.RequestAuthenticationToken();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetTasksResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetTasks(beldeVan.AlbeVoSecureService.GetTasksRequest request) {
            return base.Channel.GetTasks(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetTasks(string[] taskCodes, string[] fieldCodes) {
            beldeVan.AlbeVoSecureService.GetTasksRequest inValue = new beldeVan.AlbeVoSecureService.GetTasksRequest();
            inValue.taskCodes = taskCodes;
            inValue.fieldCodes = fieldCodes;
            beldeVan.AlbeVoSecureService.GetTasksResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetTasks(inValue);
            return retVal.GetTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetTaskHistoriesResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetTaskHistories(beldeVan.AlbeVoSecureService.GetTaskHistoriesRequest request) {
            return base.Channel.GetTaskHistories(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetTaskHistories(string taskCode, string[] fields) {
            beldeVan.AlbeVoSecureService.GetTaskHistoriesRequest inValue = new beldeVan.AlbeVoSecureService.GetTaskHistoriesRequest();
            inValue.taskCode = taskCode;
            inValue.fields = fields;
            beldeVan.AlbeVoSecureService.GetTaskHistoriesResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetTaskHistories(inValue);
            return retVal.GetTaskHistoriesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetUpdatedTasksResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetUpdatedTasks(beldeVan.AlbeVoSecureService.GetUpdatedTasksRequest request) {
            return base.Channel.GetUpdatedTasks(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetUpdatedTasks(string[] taskCodes, string[] fieldCodes, System.DateTime[] lastUpdatedDates) {
            beldeVan.AlbeVoSecureService.GetUpdatedTasksRequest inValue = new beldeVan.AlbeVoSecureService.GetUpdatedTasksRequest();
            inValue.taskCodes = taskCodes;
            inValue.fieldCodes = fieldCodes;
            inValue.lastUpdatedDates = lastUpdatedDates;
            beldeVan.AlbeVoSecureService.GetUpdatedTasksResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetUpdatedTasks(inValue);
            return retVal.GetUpdatedTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetTopicTasksResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetTopicTasks(beldeVan.AlbeVoSecureService.GetTopicTasksRequest request) {
            return base.Channel.GetTopicTasks(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetTopicTasks(string topicCode, string[] fieldCodes, beldeVan.AlbeVoSecureService.FilterField[] filter) {
            beldeVan.AlbeVoSecureService.GetTopicTasksRequest inValue = new beldeVan.AlbeVoSecureService.GetTopicTasksRequest();
            inValue.topicCode = topicCode;
            inValue.fieldCodes = fieldCodes;
            inValue.filter = filter;
            beldeVan.AlbeVoSecureService.GetTopicTasksResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetTopicTasks(inValue);
            return retVal.GetTopicTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetTopicUpdatedTasksResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetTopicUpdatedTasks(beldeVan.AlbeVoSecureService.GetTopicUpdatedTasksRequest request) {
            return base.Channel.GetTopicUpdatedTasks(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetTopicUpdatedTasks(string topicCode, string[] fieldCodes, System.DateTime lastUpdatedDate) {
            beldeVan.AlbeVoSecureService.GetTopicUpdatedTasksRequest inValue = new beldeVan.AlbeVoSecureService.GetTopicUpdatedTasksRequest();
            inValue.topicCode = topicCode;
            inValue.fieldCodes = fieldCodes;
            inValue.lastUpdatedDate = lastUpdatedDate;
            beldeVan.AlbeVoSecureService.GetTopicUpdatedTasksResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetTopicUpdatedTasks(inValue);
            return retVal.GetTopicUpdatedTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetTaskHierarchyResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetTaskHierarchy(beldeVan.AlbeVoSecureService.GetTaskHierarchyRequest request) {
            return base.Channel.GetTaskHierarchy(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetTaskHierarchy(string taskCode, string[] fieldCodes, int levels, bool navigateUp, beldeVan.AlbeVoSecureService.FilterField[] filter) {
            beldeVan.AlbeVoSecureService.GetTaskHierarchyRequest inValue = new beldeVan.AlbeVoSecureService.GetTaskHierarchyRequest();
            inValue.taskCode = taskCode;
            inValue.fieldCodes = fieldCodes;
            inValue.levels = levels;
            inValue.navigateUp = navigateUp;
            inValue.filter = filter;
            beldeVan.AlbeVoSecureService.GetTaskHierarchyResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetTaskHierarchy(inValue);
            return retVal.GetTaskHierarchyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetTasksFromHierarchyResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetTasksFromHierarchy(beldeVan.AlbeVoSecureService.GetTasksFromHierarchyRequest request) {
            return base.Channel.GetTasksFromHierarchy(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetTasksFromHierarchy(string taskCode, string[] fieldCodes, int levels, bool navigateUp, beldeVan.AlbeVoSecureService.FilterField[] filter) {
            beldeVan.AlbeVoSecureService.GetTasksFromHierarchyRequest inValue = new beldeVan.AlbeVoSecureService.GetTasksFromHierarchyRequest();
            inValue.taskCode = taskCode;
            inValue.fieldCodes = fieldCodes;
            inValue.levels = levels;
            inValue.navigateUp = navigateUp;
            inValue.filter = filter;
            beldeVan.AlbeVoSecureService.GetTasksFromHierarchyResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetTasksFromHierarchy(inValue);
            return retVal.GetTasksFromHierarchyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.SaveTasksResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.SaveTasks(beldeVan.AlbeVoSecureService.SaveTasksRequest request) {
            return base.Channel.SaveTasks(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] SaveTasks(beldeVan.AlbeVoSecureService.Field[][] taskFields, string globalReplyText, string onBehalfContributor, bool emailNotificaton) {
            beldeVan.AlbeVoSecureService.SaveTasksRequest inValue = new beldeVan.AlbeVoSecureService.SaveTasksRequest();
            inValue.taskFields = taskFields;
            inValue.globalReplyText = globalReplyText;
            inValue.onBehalfContributor = onBehalfContributor;
            inValue.emailNotificaton = emailNotificaton;
            beldeVan.AlbeVoSecureService.SaveTasksResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).SaveTasks(inValue);
            return retVal.SaveTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.GetTopicsResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.GetTopics(beldeVan.AlbeVoSecureService.GetTopicsRequest request) {
            return base.Channel.GetTopics(request);
        }
        
        public beldeVan.AlbeVoSecureService.Field[][] GetTopics(string[] topicCodes, string[] fieldCodes, beldeVan.AlbeVoSecureService.FilterField[] filters) {
            beldeVan.AlbeVoSecureService.GetTopicsRequest inValue = new beldeVan.AlbeVoSecureService.GetTopicsRequest();
            inValue.topicCodes = topicCodes;
            inValue.fieldCodes = fieldCodes;
            inValue.filters = filters;
            beldeVan.AlbeVoSecureService.GetTopicsResponse retVal = ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).GetTopics(inValue);
            return retVal.GetTopicsResult;
        }
        
        public void CreateTopic(beldeVan.AlbeVoSecureService.Topic topic) {
            base.Channel.CreateTopic(topic);
        }
        
        public int InitUpload(string taskCode, string fileName, bool isFastView, int documentVersion) {
            return base.Channel.InitUpload(taskCode, fileName, isFastView, documentVersion);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.AlbeVoSecureService.UploadDataResponse beldeVan.AlbeVoSecureService.AlbeVoSecureService.UploadData(beldeVan.AlbeVoSecureService.UploadDataRequest request) {
            return base.Channel.UploadData(request);
        }
        
        public void UploadData(string taskCode, string fileName, byte[] file, bool isFastView, int documentVersion) {
            beldeVan.AlbeVoSecureService.UploadDataRequest inValue = new beldeVan.AlbeVoSecureService.UploadDataRequest();
            inValue.taskCode = taskCode;
            inValue.fileName = fileName;
            inValue.file = file;
            inValue.isFastView = isFastView;
            inValue.documentVersion = documentVersion;
            ((beldeVan.AlbeVoSecureService.AlbeVoSecureService)(this)).UploadData(inValue);
        }
        
        public void CancelUpload(string taskCode, string fileName, bool isFastView, int documentVersion) {
            base.Channel.CancelUpload(taskCode, fileName, isFastView, documentVersion);
        }
        
        public string[] SaveWorkTrayList(int workTrayID, string[] taskCodes) {
            return base.Channel.SaveWorkTrayList(workTrayID, taskCodes);
        }
        
        public string[] AddTaskToWorkTray(int workTrayID, string taskCode) {
            return base.Channel.AddTaskToWorkTray(workTrayID, taskCode);
        }
        
        public string[] AddTasksToWorkTray(int workTrayID, string[] taskCodes) {
            return base.Channel.AddTasksToWorkTray(workTrayID, taskCodes);
        }
        
        public string[] CopyFromWorkTrayToAlbeVoClipboard(int workTrayID, string[] taskCodes) {
            return base.Channel.CopyFromWorkTrayToAlbeVoClipboard(workTrayID, taskCodes);
        }
        
        public string[] CutFromWorkTrayToAlbeVoClipboard(int workTrayID, string[] taskCodes) {
            return base.Channel.CutFromWorkTrayToAlbeVoClipboard(workTrayID, taskCodes);
        }
        
        public string[] PasteIntoWorkTrayFromAlbeVoClipboard(int workTrayID) {
            return base.Channel.PasteIntoWorkTrayFromAlbeVoClipboard(workTrayID);
        }
        
        public beldeVan.AlbeVoSecureService.CustomFieldDescriptionWrapper[] GetCustomFieldDescriptionsByCode(string[] fieldCodes) {
            return base.Channel.GetCustomFieldDescriptionsByCode(fieldCodes);
        }
        
        public beldeVan.AlbeVoSecureService.CustomFieldDescriptionWrapper[] GetCustomFieldDescriptionsByTopic(string[] topicCodes) {
            return base.Channel.GetCustomFieldDescriptionsByTopic(topicCodes);
        }
        
        public void CreateCustomField(beldeVan.AlbeVoSecureService.CustomFieldDescriptionWrapper field) {
            base.Channel.CreateCustomField(field);
        }
        
        public void UpdateCustomField(beldeVan.AlbeVoSecureService.CustomFieldDescriptionWrapper field) {
            base.Channel.UpdateCustomField(field);
        }
        
        public void DeleteCustomField(string topicCode, string fieldCode) {
            base.Channel.DeleteCustomField(topicCode, fieldCode);
        }
        
        public void RestoreCustomField(string topicCode, string fieldCode) {
            base.Channel.RestoreCustomField(topicCode, fieldCode);
        }
        
        public void DeleteCustomFieldHistory(string topicCode, string fieldCode) {
            base.Channel.DeleteCustomFieldHistory(topicCode, fieldCode);
        }
        
        public beldeVan.AlbeVoSecureService.CustomFieldExistenceStatus CustomFieldCreationValidation(beldeVan.AlbeVoSecureService.CustomFieldDescriptionWrapper field) {
            return base.Channel.CustomFieldCreationValidation(field);
        }
        
        public int[] GetAlbeVoServerVersion() {
            return base.Channel.GetAlbeVoServerVersion();
        }
        
        public beldeVan.AlbeVoSecureService.User GetCurrentUser() {
            return base.Channel.GetCurrentUser();
        }
        
        public beldeVan.AlbeVoSecureService.User GetUser(string userId) {
            return base.Channel.GetUser(userId);
        }
        
        public beldeVan.AlbeVoSecureService.Group[] GetUserGroupsForUser(string userId) {
            return base.Channel.GetUserGroupsForUser(userId);
        }
        
        public beldeVan.AlbeVoSecureService.Group[] GetUserGroups() {
            return base.Channel.GetUserGroups();
        }
        
        public beldeVan.AlbeVoSecureService.User[] GetUsersInUserGroup(string groupCode) {
            return base.Channel.GetUsersInUserGroup(groupCode);
        }
        
        public beldeVan.AlbeVoSecureService.Topic[] GetUserGroupTopics(string groupCode) {
            return base.Channel.GetUserGroupTopics(groupCode);
        }
        
        public beldeVan.AlbeVoSecureService.TopicAccess[] GetSystemTopicAccessRights() {
            return base.Channel.GetSystemTopicAccessRights();
        }
        
        public beldeVan.AlbeVoSecureService.TaskAccess[] GetSystemTaskAccessRights() {
            return base.Channel.GetSystemTaskAccessRights();
        }
        
        public beldeVan.AlbeVoSecureService.User[] GetUsersInTopic(string topicCode) {
            return base.Channel.GetUsersInTopic(topicCode);
        }
        
        public bool CreateUserGroups(beldeVan.AlbeVoSecureService.Group[] groups) {
            return base.Channel.CreateUserGroups(groups);
        }
        
        public bool CreateUsers(beldeVan.AlbeVoSecureService.User[] users) {
            return base.Channel.CreateUsers(users);
        }
        
        public bool EditUser(beldeVan.AlbeVoSecureService.User user) {
            return base.Channel.EditUser(user);
        }
        
        public bool SetUserPassword(beldeVan.AlbeVoSecureService.User user, string currentPassword, string newPassword) {
            return base.Channel.SetUserPassword(user, currentPassword, newPassword);
        }
    }
}
