using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(WrapperName = "UploadFileRequestMessage", WrapperNamespace = "http://psteamwcf/", IsWrapped = true)]
	public class UploadFileRequestMessage
	{
		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 0)]
		public Stream FileData;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public int DocumentTaskFastViewVersion;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public string Name;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public string ReferenceID;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public long Size;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public string TaskCode;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public string Token;

		public UploadFileRequestMessage()
		{
		}

		public UploadFileRequestMessage(int DocumentTaskFastViewVersion, string Name, string ReferenceID, long Size, string TaskCode, string Token, Stream FileData)
		{
			this.DocumentTaskFastViewVersion = DocumentTaskFastViewVersion;
			this.Name = Name;
			this.ReferenceID = ReferenceID;
			this.Size = Size;
			this.TaskCode = TaskCode;
			this.Token = Token;
			this.FileData = FileData;
		}
	}
}
