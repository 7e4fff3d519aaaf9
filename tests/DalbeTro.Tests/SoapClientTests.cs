/*
 * Calls LockLicense through the generated SOAP client at the fixture server's asmx path. The call
 * must fail with a FaultException whose message says it is refused, not return a result.
 */
using System.ServiceModel;
using System.Threading.Tasks;
using ServiceReference1;
using Xunit;

namespace DalbeTro.Tests
{
	public class SoapClientTests : IClassFixture<LicenseServer>
	{
		readonly LicenseServer server;

		public SoapClientTests(LicenseServer server)
		{
			this.server = server;
		}

		[Fact]
		public async Task LockLicenseIsRefusedWithFault()
		{
			var client = new LicenseGeneratorService2SoapClient(new BasicHttpBinding(),
				new EndpointAddress(server.Url + "/toolkitlicensing/v180/generatelicense2.asmx"));

			var ex = await Assert.ThrowsAsync<FaultException>(() => client.LockLicenseAsync("licence", "key", "id"));
			Assert.Contains("LockLicense is refused", ex.Message);
		}
	}
}
