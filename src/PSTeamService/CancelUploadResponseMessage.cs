using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;

namespace beldeVan.PSTeamService
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "3.0.0.0")]
	[MessageContract(WrapperName = "CancelUploadResponseMessage", WrapperNamespace = "http://psteamwcf/", IsWrapped = true)]
	public class CancelUploadResponseMessage
	{
		public CancelUploadResponseMessage()
		{
		}
	}
}
