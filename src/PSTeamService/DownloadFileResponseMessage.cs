using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(WrapperName = "DownloadFileResponseMessage", WrapperNamespace = "http://psteamwcf/", IsWrapped = true)]
	public class DownloadFileResponseMessage
	{
		[MessageHeader(Namespace = "http://psteamwcf/")]
		public long Size;

		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 0)]
		public Stream FileData;

		public DownloadFileResponseMessage()
		{
		}

		public DownloadFileResponseMessage(long Size, Stream FileData)
		{
			this.Size = Size;
			this.FileData = FileData;
		}
	}
}
