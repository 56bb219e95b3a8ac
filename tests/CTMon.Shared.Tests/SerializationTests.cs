/*
 * Round-trips models through System.Text.Json and MongoDB BSON. Each fact checks the names that
 * were written and that the object read back is equivalent in strict mode. JsonRoundTrip and
 * BsonRoundTrip return the copy and also expose the written form, so one fact can assert on both
 * the stored names and the object read back. Day is a fixed UTC instant, so date fields compare
 * exactly.
 */
using System.Text.Json;
using CTMon.Shared.Models;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using SSHManWeb.Shared.Models;
using Xunit;

namespace CTMon.Shared.Tests
{
    public class SerializationTests
    {
        private static readonly DateTime Day = new(2026, 6, 1, 12, 0, 0, DateTimeKind.Utc);

        private static T JsonRoundTrip<T>(T value, out JsonElement json)
        {
            // The same text is parsed for inspection and deserialized for the copy, so both views
            // come from one serialization.
            var text = JsonSerializer.Serialize(value);
            json = JsonDocument.Parse(text).RootElement;
            return JsonSerializer.Deserialize<T>(text)!;
        }

        private static T BsonRoundTrip<T>(T value, out BsonDocument doc)
        {
            // ToBsonDocument gives the document whose names are inspected, while the copy is read
            // from separate ToBson bytes, so the value is serialized twice.
            doc = value.ToBsonDocument();
            return BsonSerializer.Deserialize<T>(value.ToBson());
        }

        [Fact]
        public void ModelsTravelAsJsonUnderTheirDeclaredNames()
        {
            var chain = new DBDomainChainModel("cert", "www.example.com", "AB12", Day, Day, new List<string> { "www.example.com" },
                new List<DBTinyCAModel> { new("Contoso CA", "CD34") });
            // The JSON checks expect the result's message at Domains[0] and the chain's subject
            // name at Certificates[0].
            var response = new CertsResponseModel(new APIResultModel(false, "Expired"), new List<DBDomainChainModel> { chain }, true, new List<DBVulnerabilityModel>());
            var sub = new SubscriptionModel { TenantID = "tenant-1", Owners = { new AADObjectModel("obj-1", "owner@example.com", "User") } };
            // These collection initializers add to lists that the properties already create, so
            // the property defaults must not be null for this line to run.
            var endpoint = new DBInternalEndpointToScan { AgentID = "agent-1", ScannedPorts = { new ScanPortModel("intranet", 443) { Certificate = new ADCSCertModel { ThumbPrint = "AB12" } } } };
            var port = new ScanPortWithVulnerabilities("intranet", 8443) { Vulnerabilities = { new DBVulnerabilityModel("intranet", "Weak", "details") } };

            var responseBack = JsonRoundTrip(response, out var responseJson);
            var subBack = JsonRoundTrip(sub, out var subJson);
            // The endpoint is nested inside an agent to check that it survives as part of
            // AgentWithDomains.
            var agentBack = JsonRoundTrip(new AgentWithDomains(new DBInternalAgent("tenant-1", "Office1"), new() { endpoint }, "sub-1"), out _);
            var portBack = JsonRoundTrip(port, out _);

            Assert.Equal("Expired", responseJson.GetProperty("Domains")[0].GetProperty("Message").GetString());
            Assert.Equal("www.example.com", responseJson.GetProperty("Certificates")[0].GetProperty("SubjectName").GetString());
            Assert.Equivalent(response, responseBack, strict: true);
            Assert.Equal("obj-1", subJson.GetProperty("Owners")[0].GetProperty("ObjectID").GetString());
            Assert.Equivalent(sub, subBack, strict: true);
            Assert.Equivalent(endpoint, Assert.Single(agentBack.Domains), strict: true);
            Assert.Equivalent(port, portBack, strict: true);
        }

        [Fact]
        public void DatabaseModelsUseTheirBsonNames()
        {
            // The second date is a year before the first, so the date check can tell NB and NA
            // apart.
            var chain = new DBDomainChainModel("cert", "www.example.com", "AB12", Day, Day.AddYears(-1), new List<string> { "www.example.com" },
                new List<DBTinyCAModel> { new("Contoso CA", "CD34") });

            // The first argument is expected to become the document's _id.
            var domainBack = BsonRoundTrip(new DBDomainModel("www.example.com", new() { chain }, "example.com"), out var domainDoc);
            var caBack = BsonRoundTrip(new DBCAModel("CD34", "cert", Day), out var caDoc);

            var chainDoc = domainDoc["Chains"][0].AsBsonDocument;
            Assert.Equal("www.example.com", domainDoc["_id"].AsString);
            // Comparing Names checks both the short BSON names and the order they are written in.
            Assert.Equal(new[] { "Cert", "SN", "Thumb", "NB", "NA", "SANs", "CAs" }, chainDoc.Names);
            // BSON stores dates as UTC milliseconds, and ToUniversalTime keeps the comparison
            // independent of local time. Day has no fraction of a millisecond, so the values match
            // exactly.
            Assert.Equal((Day, Day.AddYears(-1)), (chainDoc["NA"].ToUniversalTime(), chainDoc["NB"].ToUniversalTime()));
            Assert.Equal("CD34", chainDoc["CAs"][0]["Thumb"].AsString);
            Assert.Equivalent(chain, Assert.Single(domainBack.Chains), strict: true);
            Assert.Equal(new[] { "_id", "Cert", "Exp" }, caDoc.Names);
            Assert.Equal(("CD34", Day), (caBack.Thumbprint, caBack.ExpirationDate));
        }

        [Fact]
        public void DatabaseModelsKeepTheAddedTypesInside()
        {
            // SubscriptionId is not set, so the _id check compares against whatever default value
            // the model gives it.
            var sub = new DBSubscriptionModel { TenantID = "tenant-1", FriendlyName = "Contoso", Owners = { new AADObjectModel("obj-1", "owner@example.com", "User") } };
            // TLSVersion holds APIResultModel entries, and the TLS12 constant is expected to
            // appear as TLS 1.2 in the stored Message.
            var scan = new DBEndpointInformation { Domain = "www.example.com", ScanDate = Day, TLSVersion = { new APIResultModel(true, CTLogConstants.TLS12) } };
            // LastScan and LastUpTime are set to Day so dates inside the nested port list can be
            // compared after the round trip.
            var endpoint = new DBInternalEndpointToScan { AgentID = "agent-1", ScannedPorts = { new ScanPortModel("intranet", 443) { LastScan = Day, LastUpTime = Day } } };

            var subBack = BsonRoundTrip(sub, out var subDoc);
            var scanBack = BsonRoundTrip(scan, out var scanDoc);
            var endpointBack = BsonRoundTrip(endpoint, out var endpointDoc);

            Assert.Equal(sub.SubscriptionId, subDoc["_id"].AsString);
            Assert.Equal("owner@example.com", subDoc["Owners"][0]["Email"].AsString);
            Assert.Equivalent(sub, subBack, strict: true);
            Assert.Equal("TLS 1.2", scanDoc["TLSVersion"][0]["Message"].AsString);
            Assert.Equivalent(scan, scanBack, strict: true);
            Assert.Equal(endpoint.ID, endpointDoc["_id"].AsString);
            Assert.Equivalent(endpoint, endpointBack, strict: true);
        }

        /// <summary>
        /// Each listed model is expected to register the given discriminator. LookupClassMap
        /// fetches the type's class map, or builds it if needed.
        /// </summary>
        [Theory]
        [InlineData(typeof(DBSubscriptionModel), "BillingSubscriptions")]
        [InlineData(typeof(DBMonitoredDomainModel), "MonitoredDomains")]
        [InlineData(typeof(DBVulnerabilityModel), "Vulnerabilities")]
        [InlineData(typeof(DbTrialSubscription), "TrialSubscriptions")]
        [InlineData(typeof(DBLogsStatusModel), "LogsStatus")]
        public void DatabaseModelsDeclareTheirDiscriminators(Type type, string discriminator)
        {
            Assert.Equal(discriminator, BsonClassMap.LookupClassMap(type).Discriminator);
        }
    }
}
