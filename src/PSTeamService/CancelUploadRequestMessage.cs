using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(WrapperName = "CancelUploadRequestMessage", WrapperNamespace = "http://psteamwcf/", IsWrapped = true)]
	public class CancelUploadRequestMessage
	{
		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 0)]
		public int DocumentTaskFastViewVersion;

		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 1)]
		public string FileName;

		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 2)]
		public string ReferenceID;

		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 3)]
		public string TaskCode;

		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 4)]
		public string Token;

		public CancelUploadRequestMessage()
		{
		}

		public CancelUploadRequestMessage(int DocumentTaskFastViewVersion, string FileName, string ReferenceID, string TaskCode, string Token)
		{
			this.DocumentTaskFastViewVersion = DocumentTaskFastViewVersion;
			this.FileName = FileName;
			this.ReferenceID = ReferenceID;
			this.TaskCode = TaskCode;
			this.Token = Token;
		}
	}
}
