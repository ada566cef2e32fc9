using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(WrapperName = "GetUploadProgressResponseMessage", WrapperNamespace = "http://psteamwcf/", IsWrapped = true)]
	public class GetUploadProgressResponseMessage
	{
		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 0)]
		public long TransferredBytes;

		public GetUploadProgressResponseMessage()
		{
		}

		public GetUploadProgressResponseMessage(long TransferredBytes)
		{
			this.TransferredBytes = TransferredBytes;
		}
	}
}
