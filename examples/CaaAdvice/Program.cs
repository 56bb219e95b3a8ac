// Example: validate a monitoring request for a domain, then print its root domain and the CAA
// records to suggest for a certificate of that domain issued by the named CA.
// Usage: dotnet run --project examples/CaaAdvice -- <domain> "<issuing CA name>"
using CTMon.Shared.Models;
using CTMon.Shared.Services;

if (args.Length != 2)
{
    Console.Error.WriteLine("Usage: CaaAdvice <domain> \"<issuing CA name>\"");
    return 2;
}

var request = new DomainMonitoringRequestModel(args[0]);
var result = CTValidationService.ValidateMonitoringReq(request, validateOwners: false);
if (!result.Success)
{
    Console.WriteLine(result.Message);
    return 1;
}

var transform = new DomainTransformService();
var chain = new DBDomainChainModel
{
    SubjectName = request.Domain,
    SANs = new List<string> { request.Domain },
    CAs = new List<DBTinyCAModel> { new DBTinyCAModel(args[1], string.Empty) },
};
var records = transform.GetCAAEntry(chain);

Console.WriteLine($"Domain: {request.Domain}");
Console.WriteLine($"Root domain: {transform.GetRootDomain(request.Domain)}");
Console.WriteLine(records.Count == 0 ? $"CAA records: none known for \"{args[1]}\"" : "CAA records:");
foreach (var record in records)
{
    Console.WriteLine($"  {record}");
}

return 0;
