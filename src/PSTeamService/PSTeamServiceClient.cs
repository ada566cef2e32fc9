using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	public class PSTeamServiceClient : ClientBase<PSTeamService>, PSTeamService
	{
		public PSTeamServiceClient()
		{
		}

		public PSTeamServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
		{
		}

		public PSTeamServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		public PSTeamServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		public PSTeamServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		UploadFileResponseMessage beldeVan.PSTeamService.PSTeamService.UploadFile(UploadFileRequestMessage request)
		{
			return Channel.UploadFile(request);
		}

		public long UploadFile(int DocumentTaskFastViewVersion, string Name, string ReferenceID, long Size, string TaskCode, string Token, Stream FileData)
		{
			UploadFileRequestMessage inValue = new UploadFileRequestMessage();
			inValue.DocumentTaskFastViewVersion = DocumentTaskFastViewVersion;
			inValue.Name = Name;
			inValue.ReferenceID = ReferenceID;
			inValue.Size = Size;
			inValue.TaskCode = TaskCode;
			inValue.Token = Token;
			inValue.FileData = FileData;
			UploadFileResponseMessage retVal = ((PSTeamService)(this)).UploadFile(inValue);
			return retVal.TransferredBytes;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		GetUploadProgressResponseMessage beldeVan.PSTeamService.PSTeamService.GetUploadProgress(GetUploadProgressRequestMessage request)
		{
			return Channel.GetUploadProgress(request);
		}

		public long GetUploadProgress(int DocumentTaskFastViewVersion, string FileName, string ReferenceID, string TaskCode, string Token)
		{
			GetUploadProgressRequestMessage inValue = new GetUploadProgressRequestMessage();
			inValue.DocumentTaskFastViewVersion = DocumentTaskFastViewVersion;
			inValue.FileName = FileName;
			inValue.ReferenceID = ReferenceID;
			inValue.TaskCode = TaskCode;
			inValue.Token = Token;
			GetUploadProgressResponseMessage retVal = ((PSTeamService)(this)).GetUploadProgress(inValue);
			return retVal.TransferredBytes;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		CancelUploadResponseMessage beldeVan.PSTeamService.PSTeamService.CancelUpload(CancelUploadRequestMessage request)
		{
			return Channel.CancelUpload(request);
		}

		public void CancelUpload(int DocumentTaskFastViewVersion, string FileName, string ReferenceID, string TaskCode, string Token)
		{
			CancelUploadRequestMessage inValue = new CancelUploadRequestMessage();
			inValue.DocumentTaskFastViewVersion = DocumentTaskFastViewVersion;
			inValue.FileName = FileName;
			inValue.ReferenceID = ReferenceID;
			inValue.TaskCode = TaskCode;
			inValue.Token = Token;
			((PSTeamService)(this)).CancelUpload(inValue);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		DownloadFileResponseMessage beldeVan.PSTeamService.PSTeamService.DownloadFile(DownloadFileRequestMessage request)
		{
			return Channel.DownloadFile(request);
		}

		public long DownloadFile(bool IsDocumentFastview, string Name, long Offset, string TaskCode, string Token, int Version, out Stream FileData)
		{
			DownloadFileRequestMessage inValue = new DownloadFileRequestMessage();
			inValue.IsDocumentFastview = IsDocumentFastview;
			inValue.Name = Name;
			inValue.Offset = Offset;
			inValue.TaskCode = TaskCode;
			inValue.Token = Token;
			inValue.Version = Version;
			DownloadFileResponseMessage retVal = ((PSTeamService)(this)).DownloadFile(inValue);
			FileData = retVal.FileData;
			return retVal.Size;
		}
	}
}
