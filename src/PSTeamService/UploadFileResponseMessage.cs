using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(WrapperName = "UploadFileResponseMessage", WrapperNamespace = "http://psteamwcf/", IsWrapped = true)]
	public class UploadFileResponseMessage
	{
		[MessageBodyMember(Namespace = "http://psteamwcf/", Order = 0)]
		public long TransferredBytes;

		public UploadFileResponseMessage()
		{
		}

		public UploadFileResponseMessage(long TransferredBytes)
		{
			this.TransferredBytes = TransferredBytes;
		}
	}
}
