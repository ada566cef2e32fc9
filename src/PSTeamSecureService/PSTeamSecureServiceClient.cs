namespace beldeVan.PSTeamSecureService {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PSTeamSecureServiceClient : System.ServiceModel.ClientBase<beldeVan.PSTeamSecureService.PSTeamSecureService>, beldeVan.PSTeamSecureService.PSTeamSecureService {
        
        public PSTeamSecureServiceClient() {
        }
        
        public PSTeamSecureServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PSTeamSecureServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PSTeamSecureServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PSTeamSecureServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool AddUsersToUserGroup(string[] userIds, string groupCode) {
            return base.Channel.AddUsersToUserGroup(userIds, groupCode);
        }
        
        public bool RemoveUsersFromUserGroup(string[] userIds, string groupCode) {
            return base.Channel.RemoveUsersFromUserGroup(userIds, groupCode);
        }
        
        public bool AddTopicsToUserGroup(beldeVan.PSTeamSecureService.TopicSecurityRecord[] topicSecurityRecords, string groupCode) {
            return base.Channel.AddTopicsToUserGroup(topicSecurityRecords, groupCode);
        }
        
        public bool RemoveTopicsFromUserGroup(string[] topicCodes, string groupCode) {
            return base.Channel.RemoveTopicsFromUserGroup(topicCodes, groupCode);
        }
        
        public string RequestAuthenticationToken() {
            return base.Channel.RequestAuthenticationToken();
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetTasksResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetTasks(beldeVan.PSTeamSecureService.GetTasksRequest request) {
            return base.Channel.GetTasks(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetTasks(string[] taskCodes, string[] fieldCodes) {
            beldeVan.PSTeamSecureService.GetTasksRequest inValue = new beldeVan.PSTeamSecureService.GetTasksRequest();
            inValue.taskCodes = taskCodes;
            inValue.fieldCodes = fieldCodes;
            beldeVan.PSTeamSecureService.GetTasksResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetTasks(inValue);
            return retVal.GetTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetTaskHistoriesResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetTaskHistories(beldeVan.PSTeamSecureService.GetTaskHistoriesRequest request) {
            return base.Channel.GetTaskHistories(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetTaskHistories(string taskCode, string[] fields) {
            beldeVan.PSTeamSecureService.GetTaskHistoriesRequest inValue = new beldeVan.PSTeamSecureService.GetTaskHistoriesRequest();
            inValue.taskCode = taskCode;
            inValue.fields = fields;
            beldeVan.PSTeamSecureService.GetTaskHistoriesResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetTaskHistories(inValue);
            return retVal.GetTaskHistoriesResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetUpdatedTasksResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetUpdatedTasks(beldeVan.PSTeamSecureService.GetUpdatedTasksRequest request) {
            return base.Channel.GetUpdatedTasks(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetUpdatedTasks(string[] taskCodes, string[] fieldCodes, System.DateTime[] lastUpdatedDates) {
            beldeVan.PSTeamSecureService.GetUpdatedTasksRequest inValue = new beldeVan.PSTeamSecureService.GetUpdatedTasksRequest();
            inValue.taskCodes = taskCodes;
            inValue.fieldCodes = fieldCodes;
            inValue.lastUpdatedDates = lastUpdatedDates;
            beldeVan.PSTeamSecureService.GetUpdatedTasksResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetUpdatedTasks(inValue);
            return retVal.GetUpdatedTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetTopicTasksResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetTopicTasks(beldeVan.PSTeamSecureService.GetTopicTasksRequest request) {
            return base.Channel.GetTopicTasks(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetTopicTasks(string topicCode, string[] fieldCodes, beldeVan.PSTeamSecureService.FilterField[] filter) {
            beldeVan.PSTeamSecureService.GetTopicTasksRequest inValue = new beldeVan.PSTeamSecureService.GetTopicTasksRequest();
            inValue.topicCode = topicCode;
            inValue.fieldCodes = fieldCodes;
            inValue.filter = filter;
            beldeVan.PSTeamSecureService.GetTopicTasksResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetTopicTasks(inValue);
            return retVal.GetTopicTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetTopicUpdatedTasksResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetTopicUpdatedTasks(beldeVan.PSTeamSecureService.GetTopicUpdatedTasksRequest request) {
            return base.Channel.GetTopicUpdatedTasks(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetTopicUpdatedTasks(string topicCode, string[] fieldCodes, System.DateTime lastUpdatedDate) {
            beldeVan.PSTeamSecureService.GetTopicUpdatedTasksRequest inValue = new beldeVan.PSTeamSecureService.GetTopicUpdatedTasksRequest();
            inValue.topicCode = topicCode;
            inValue.fieldCodes = fieldCodes;
            inValue.lastUpdatedDate = lastUpdatedDate;
            beldeVan.PSTeamSecureService.GetTopicUpdatedTasksResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetTopicUpdatedTasks(inValue);
            return retVal.GetTopicUpdatedTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetTaskHierarchyResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetTaskHierarchy(beldeVan.PSTeamSecureService.GetTaskHierarchyRequest request) {
            return base.Channel.GetTaskHierarchy(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetTaskHierarchy(string taskCode, string[] fieldCodes, int levels, bool navigateUp, beldeVan.PSTeamSecureService.FilterField[] filter) {
            beldeVan.PSTeamSecureService.GetTaskHierarchyRequest inValue = new beldeVan.PSTeamSecureService.GetTaskHierarchyRequest();
            inValue.taskCode = taskCode;
            inValue.fieldCodes = fieldCodes;
            inValue.levels = levels;
            inValue.navigateUp = navigateUp;
            inValue.filter = filter;
            beldeVan.PSTeamSecureService.GetTaskHierarchyResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetTaskHierarchy(inValue);
            return retVal.GetTaskHierarchyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetTasksFromHierarchyResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetTasksFromHierarchy(beldeVan.PSTeamSecureService.GetTasksFromHierarchyRequest request) {
            return base.Channel.GetTasksFromHierarchy(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetTasksFromHierarchy(string taskCode, string[] fieldCodes, int levels, bool navigateUp, beldeVan.PSTeamSecureService.FilterField[] filter) {
            beldeVan.PSTeamSecureService.GetTasksFromHierarchyRequest inValue = new beldeVan.PSTeamSecureService.GetTasksFromHierarchyRequest();
            inValue.taskCode = taskCode;
            inValue.fieldCodes = fieldCodes;
            inValue.levels = levels;
            inValue.navigateUp = navigateUp;
            inValue.filter = filter;
            beldeVan.PSTeamSecureService.GetTasksFromHierarchyResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetTasksFromHierarchy(inValue);
            return retVal.GetTasksFromHierarchyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.SaveTasksResponse beldeVan.PSTeamSecureService.PSTeamSecureService.SaveTasks(beldeVan.PSTeamSecureService.SaveTasksRequest request) {
            return base.Channel.SaveTasks(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] SaveTasks(beldeVan.PSTeamSecureService.Field[][] taskFields, string globalReplyText, string onBehalfContributor, bool emailNotificaton) {
            beldeVan.PSTeamSecureService.SaveTasksRequest inValue = new beldeVan.PSTeamSecureService.SaveTasksRequest();
            inValue.taskFields = taskFields;
            inValue.globalReplyText = globalReplyText;
            inValue.onBehalfContributor = onBehalfContributor;
            inValue.emailNotificaton = emailNotificaton;
            beldeVan.PSTeamSecureService.SaveTasksResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).SaveTasks(inValue);
            return retVal.SaveTasksResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.GetTopicsResponse beldeVan.PSTeamSecureService.PSTeamSecureService.GetTopics(beldeVan.PSTeamSecureService.GetTopicsRequest request) {
            return base.Channel.GetTopics(request);
        }
        
        public beldeVan.PSTeamSecureService.Field[][] GetTopics(string[] topicCodes, string[] fieldCodes, beldeVan.PSTeamSecureService.FilterField[] filters) {
            beldeVan.PSTeamSecureService.GetTopicsRequest inValue = new beldeVan.PSTeamSecureService.GetTopicsRequest();
            inValue.topicCodes = topicCodes;
            inValue.fieldCodes = fieldCodes;
            inValue.filters = filters;
            beldeVan.PSTeamSecureService.GetTopicsResponse retVal = ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).GetTopics(inValue);
            return retVal.GetTopicsResult;
        }
        
        public void CreateTopic(beldeVan.PSTeamSecureService.Topic topic) {
            base.Channel.CreateTopic(topic);
        }
        
        public int InitUpload(string taskCode, string fileName, bool isFastView, int documentVersion) {
            return base.Channel.InitUpload(taskCode, fileName, isFastView, documentVersion);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        beldeVan.PSTeamSecureService.UploadDataResponse beldeVan.PSTeamSecureService.PSTeamSecureService.UploadData(beldeVan.PSTeamSecureService.UploadDataRequest request) {
            return base.Channel.UploadData(request);
        }
        
        public void UploadData(string taskCode, string fileName, byte[] file, bool isFastView, int documentVersion) {
            beldeVan.PSTeamSecureService.UploadDataRequest inValue = new beldeVan.PSTeamSecureService.UploadDataRequest();
            inValue.taskCode = taskCode;
            inValue.fileName = fileName;
            inValue.file = file;
            inValue.isFastView = isFastView;
            inValue.documentVersion = documentVersion;
            ((beldeVan.PSTeamSecureService.PSTeamSecureService)(this)).UploadData(inValue);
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
        
        public string[] CopyFromWorkTrayToPSTeamClipboard(int workTrayID, string[] taskCodes) {
            return base.Channel.CopyFromWorkTrayToPSTeamClipboard(workTrayID, taskCodes);
        }
        
        public string[] CutFromWorkTrayToPSTeamClipboard(int workTrayID, string[] taskCodes) {
            return base.Channel.CutFromWorkTrayToPSTeamClipboard(workTrayID, taskCodes);
        }
        
        public string[] PasteIntoWorkTrayFromPSTeamClipboard(int workTrayID) {
            return base.Channel.PasteIntoWorkTrayFromPSTeamClipboard(workTrayID);
        }
        
        public beldeVan.PSTeamSecureService.CustomFieldDescriptionWrapper[] GetCustomFieldDescriptionsByCode(string[] fieldCodes) {
            return base.Channel.GetCustomFieldDescriptionsByCode(fieldCodes);
        }
        
        public beldeVan.PSTeamSecureService.CustomFieldDescriptionWrapper[] GetCustomFieldDescriptionsByTopic(string[] topicCodes) {
            return base.Channel.GetCustomFieldDescriptionsByTopic(topicCodes);
        }
        
        public void CreateCustomField(beldeVan.PSTeamSecureService.CustomFieldDescriptionWrapper field) {
            base.Channel.CreateCustomField(field);
        }
        
        public void UpdateCustomField(beldeVan.PSTeamSecureService.CustomFieldDescriptionWrapper field) {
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
        
        public beldeVan.PSTeamSecureService.CustomFieldExistenceStatus CustomFieldCreationValidation(beldeVan.PSTeamSecureService.CustomFieldDescriptionWrapper field) {
            return base.Channel.CustomFieldCreationValidation(field);
        }
        
        public int[] GetPSTeamServerVersion() {
            return base.Channel.GetPSTeamServerVersion();
        }
        
        public beldeVan.PSTeamSecureService.User GetCurrentUser() {
            return base.Channel.GetCurrentUser();
        }
        
        public beldeVan.PSTeamSecureService.User GetUser(string userId) {
            return base.Channel.GetUser(userId);
        }
        
        public beldeVan.PSTeamSecureService.Group[] GetUserGroupsForUser(string userId) {
            return base.Channel.GetUserGroupsForUser(userId);
        }
        
        public beldeVan.PSTeamSecureService.Group[] GetUserGroups() {
            return base.Channel.GetUserGroups();
        }
        
        public beldeVan.PSTeamSecureService.User[] GetUsersInUserGroup(string groupCode) {
            return base.Channel.GetUsersInUserGroup(groupCode);
        }
        
        public beldeVan.PSTeamSecureService.Topic[] GetUserGroupTopics(string groupCode) {
            return base.Channel.GetUserGroupTopics(groupCode);
        }
        
        public beldeVan.PSTeamSecureService.TopicAccess[] GetSystemTopicAccessRights() {
            return base.Channel.GetSystemTopicAccessRights();
        }
        
        public beldeVan.PSTeamSecureService.TaskAccess[] GetSystemTaskAccessRights() {
            return base.Channel.GetSystemTaskAccessRights();
        }
        
        public beldeVan.PSTeamSecureService.User[] GetUsersInTopic(string topicCode) {
            return base.Channel.GetUsersInTopic(topicCode);
        }
        
        public bool CreateUserGroups(beldeVan.PSTeamSecureService.Group[] groups) {
            return base.Channel.CreateUserGroups(groups);
        }
        
        public bool CreateUsers(beldeVan.PSTeamSecureService.User[] users) {
            return base.Channel.CreateUsers(users);
        }
        
        public bool EditUser(beldeVan.PSTeamSecureService.User user) {
            return base.Channel.EditUser(user);
        }
        
        public bool SetUserPassword(beldeVan.PSTeamSecureService.User user, string currentPassword, string newPassword) {
            return base.Channel.SetUserPassword(user, currentPassword, newPassword);
        }
    }
}
