using System;
using System.ServiceModel;
using ServiceReference1;

// Asks the licence-generator service at the address given as the first argument to lock a
// licence to a machine id, and prints the answer or the service's refusal.
var client = new LicenseGeneratorService2SoapClient(new BasicHttpBinding(), new EndpointAddress(args[0]));
try
{
	LicenseResult result = await client.LockLicenseAsync("example licence text", "example key", "example-machine-id");
	Console.WriteLine($"success: {result.success}, error: {result.error}");
}
catch (FaultException ex)
{
	Console.WriteLine($"refused: {ex.Message}");
}
