using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(WrapperName = "DownloadFileRequestMessage", WrapperNamespace = "http://psteamwcf/", IsWrapped = true)]
	public class DownloadFileRequestMessage
	{
		[MessageHeader(Namespace = "http://psteamwcf/")]
		public bool IsDocumentFastview;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public string Name;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public long Offset;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public string TaskCode;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public string Token;

		[MessageHeader(Namespace = "http://psteamwcf/")]
		public int Version;

		public DownloadFileRequestMessage()
		{
		}

		public DownloadFileRequestMessage(bool IsDocumentFastview, string Name, long Offset, string TaskCode, string Token, int Version)
		{
			this.IsDocumentFastview = IsDocumentFastview;
			this.Name = Name;
			this.Offset = Offset;
			this.TaskCode = TaskCode;
			this.Token = Token;
			this.Version = Version;
		}
	}
}
