using System.CodeDom.Compiler;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	/// <summary>
	/// The streamed service's contract: files go up and down as message contracts whose body is
	/// the file stream, with the rest of the call in headers.
	/// </summary>
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[ServiceContract(Namespace = "http://psteamwcf/", ConfigurationName = "PSTeamService.PSTeamService")]
	public interface PSTeamService
	{
		[OperationContract(Action = "http://psteamwcf/PSTeamService/UploadFile", ReplyAction = "http://psteamwcf/PSTeamService/UploadFileResponse")]
		UploadFileResponseMessage UploadFile(UploadFileRequestMessage request);

		[OperationContract(Action = "http://psteamwcf/PSTeamService/GetUploadProgress", ReplyAction = "http://psteamwcf/PSTeamService/GetUploadProgressResponse")]
		GetUploadProgressResponseMessage GetUploadProgress(GetUploadProgressRequestMessage request);

		[OperationContract(Action = "http://psteamwcf/PSTeamService/CancelUpload", ReplyAction = "http://psteamwcf/PSTeamService/CancelUploadResponse")]
		CancelUploadResponseMessage CancelUpload(CancelUploadRequestMessage request);

		[OperationContract(Action = "http://psteamwcf/PSTeamService/DownloadFile", ReplyAction = "http://psteamwcf/PSTeamService/DownloadFileResponse")]
		DownloadFileResponseMessage DownloadFile(DownloadFileRequestMessage request);
	}
}
