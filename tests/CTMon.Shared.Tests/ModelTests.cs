/*
 * Checks that model constructors copy the right fields when one model is built from another, from
 * a request plus claims, or from JSON. Claims supplies the tenant and requester shared by several
 * facts. SaaSJson is a marketplace payload with keys the models don't map, and Cert builds one
 * fixed internal certificate for the conversion fact. The asserts compare tuples, so a single
 * failure shows every compared field at once.
 */
using System.Text.Json;
using CTMon.Shared.Models;
using SSHManWeb.Shared.Models;
using Xunit;

namespace CTMon.Shared.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// The facts read this shared instance but never change it.
        /// </summary>
        private static readonly UserInfoFromClaimsModel Claims = new() { TenantId = "tenant-1", UserName = "admin@example.com" };

        /// <summary>
        /// publisherId and puid have no matching properties, so the deserializer skips them. The
        /// purchaser keys feed the owner checks.
        /// </summary>
        private const string SaaSJson = @"{""id"":""sub-1"",""publisherId"":""contoso"",""name"":""Contoso monitoring"",""planId"":""standard"",
            ""saasSubscriptionStatus"":""Subscribed"",""purchaser"":{""emailId"":""buyer@example.com"",""objectId"":""obj-1"",""tenantId"":""tenant-1"",""puid"":""1""}}";

        [Fact]
        public void MarketplaceSubscriptionBecomesADBSubscriptionOwnedByThePurchaser()
        {
            // The null-forgiving operator is needed because Deserialize returns a nullable result.
            // The payload is a JSON object, so the result is not null here.
            var saas = JsonSerializer.Deserialize<SaaSSubSubscription>(SaaSJson)!;

            // The conversion runs in two steps, from the payload to SubscriptionModel and then to
            // DBSubscriptionModel, so these asserts cover both constructors.
            var db = new DBSubscriptionModel(new SubscriptionModel(saas), 2);

            Assert.Equal(("sub-1", "tenant-1", "standard", "Contoso monitoring"), (db.SubscriptionId, db.TenantID, db.PlanName, db.FriendlyName));
            // A Subscribed status is expected to make the record active, and a record that comes
            // through the marketplace path is expected to be flagged IsAzure.
            Assert.True(db.IsActive && db.IsAzure);
            // The purchaser becomes the only owner, with type User and its objectId and emailId
            // copied across.
            var owner = Assert.Single(db.Owners);
            Assert.Equal(("obj-1", "buyer@example.com", "User"), (owner.ObjectID, owner.Email, owner.ObjectType));

            // Only the status changes before the rebuild, which shows that IsActive follows
            // saasSubscriptionStatus.
            saas.saasSubscriptionStatus = "Suspended";
            Assert.False(new SubscriptionModel(saas).IsActive);
        }

        [Fact]
        public void SubscriptionRecordsFromClaimsCarryTheTenantAndRequester()
        {
            // The SIEM settings are set after construction so the test can check they survive the
            // conversion back to SubscriptionModel.
            var db = new DBSubscriptionModel("Contoso", Claims, "standard", "Subscribed", "sub-1", true, 1) { SIEMConnected = true, SIEMType = "Webhook" };
            var back = new SubscriptionModel(db);
            // A trial built from claims is expected to be active, to have ActivatedRealSub false,
            // and to expire 30 days after it was created.
            var trial = new DbTrialSubscription(Claims, "sub-2");
            // The audit record takes its requester from Claims.UserName and turns the CREATE
            // constant into the action text Create.
            var audit = new DBSubAuditModel(db, Claims, CTLogConstants.CREATE);
            var billed = new DBBilledSubModel(db);

            Assert.Equal(("sub-1", "tenant-1", "Contoso", "Webhook"), (back.SubscriptionId, back.TenantID, back.FriendlyName, back.SIEMType));
            Assert.True(back.SIEMConnected && !back.IsAzure);
            Assert.True(trial.IsActive && !trial.ActivatedRealSub);
            // TimeSpan.Days truncates, so this holds only when the span is at least 30 days and
            // less than 31.
            Assert.Equal(30, (trial.ExpiryDate - trial.CreateDate).Days);
            Assert.Equal(("tenant-1", "sub-1", "admin@example.com", "Create"), (audit.TenantID, audit.SubID, audit.Requester, audit.Action));
            Assert.Equal(("tenant-1", "sub-1"), (billed.TenantID, billed.SubID));
        }

        [Fact]
        public void MonitoredDomainRecordsAreBuiltFromRequestsAndClaims()
        {
            var owners = new List<AADObjectModel> { new("obj-1", "owner@example.com", "User") };
            // Claims supplies the tenant, the request supplies the domain and owners, and the
            // subscription ID is passed in directly.
            var domain = new DBMonitoredDomainModel(new DomainMonitoringRequestModel("example.com", true, owners), Claims, "sub-1");
            // The bulk constructor takes the domain apart from the request, so one request can
            // produce one record per domain. MonitorSubDomains is still expected to be true
            // although the bulk request never sets it.
            var fromBulk = new DBMonitoredDomainModel(new BulkDomainMonitoringRequestModel { Owners = owners }, "example.org", Claims, "sub-1");
            // Built from the domain record, the vulnerability takes over its ID, tenant and
            // subscription, and its thumbprint is expected in upper case, so ab12 becomes AB12.
            var vuln = new DBVulnerabilityModel("www.example.com", domain, CTLogConstants.WILDCARD, "ab12", CTLogConstants.WILDCARDDESCRIPTION);
            var audit = new DBDomainRegAuditModel(domain, Claims, CTLogConstants.ADD);
            // The details model reuses the domain record's ID as its MonitoringID.
            var details = new MonitoredDomainDetailsModel(domain, new List<DBVulnerabilityModel> { vuln });
            var endpoint = new DBEndpointInformation("www.example.com", domain);
            // The Assert.Same checks further down confirm that the dashboard and the view keep the
            // objects passed to them rather than copies.
            var dashboard = new DashboardModel(new List<MonitoredDomainDetailsModel> { details }, new List<DBEndpointInformation> { endpoint });
            var view = new VulnDetailsViewModel("Wildcards", details.Vulnerabilities);

            Assert.Equal(("tenant-1", "sub-1", "example.com"), (domain.TenantID, domain.SubID, domain.Domain));
            Assert.True(domain.MonitorSubDomains && fromBulk.MonitorSubDomains);
            Assert.Equal(("example.org", owners), (fromBulk.Domain, fromBulk.Owners));
            Assert.Equal((domain.ID, "tenant-1", "sub-1", "AB12"), (vuln.MonitoringDomainID, vuln.TenantID, vuln.SubID, vuln.CertThumbprint));
            Assert.Equal(("admin@example.com", "Add", domain), (audit.Requester, audit.Action, audit.DBMonitoredDomainReq));
            Assert.Equal((domain.ID, "example.com", owners), (details.MonitoringID, details.Domain, details.Owners));
            Assert.Equal((domain.ID, "tenant-1"), (endpoint.MonitorDomainID, endpoint.TenantID));
            Assert.Same(endpoint, Assert.Single(dashboard.EndpointScans));
            Assert.Same(vuln, Assert.Single(view.Vulnerabilities));
            // This three-argument overload, given null as its first argument, is still expected to
            // produce a tenant ID that parses as a GUID.
            Assert.True(Guid.TryParse(new DBMonitoredDomainModel(null, "sub-1", "example.net").TenantID, out _));
        }

        /// <summary>
        /// Fixed UTC dates keep the date asserts exact. The certificate text contains CRLF and LF
        /// breaks so the test can check that Base64Cert removes them.
        /// </summary>
        private static DBInternalCert Cert() => new("sub-1", "tenant-1", "AB12", "MIIB\r\nAA==\n", "RSA 2048", "Contoso Issuing CA",
            CTLogConstants.HTTPS, new List<string> { "intranet.corp.local", "wiki.corp.local" }, "WebServer",
            new DateTime(2027, 1, 1, 0, 0, 0, DateTimeKind.Utc), "Office1", "agent-1", new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc), false);

        [Fact]
        public void InternalAgentsAndCertificatesConvert()
        {
            // The agent goes through AgentWithDomains and back again, so every property set here
            // must survive both conversions.
            var agent = new DBInternalAgent("tenant-1", "Office1") { AgentName = "agent", ObjectID = "obj-1", IPRange = "10.0.0.0/24", DNSRange = "a-d" };
            var endpoints = new List<DBInternalEndpointToScan> { new() { Endpoint = "intranet.corp.local" } };
            var withDomains = new AgentWithDomains(agent, endpoints, "sub-1");
            var back = new DBInternalAgent(withDomains);
            var cert = Cert();
            var chain = new DBDomainChainModel(cert);
            var domain = new DBDomainModel(cert);
            var details = new CertificateAndDetailsModel(cert);
            var port = new ScanPortModel(cert, 443, "intranet.corp.local");
            var withVulns = new ScanPortWithVulnerabilities(port);

            Assert.Equal(("sub-1", endpoints), (withDomains.SubscriptionID, withDomains.Domains));
            // Strict mode also fails when either object has a member the other lacks, so any new
            // agent property has to be carried through both constructors.
            Assert.Equivalent(agent, back, strict: true);
            // Base64Cert is expected to be the certificate text with all its line breaks removed.
            Assert.Equal("MIIBAA==", cert.Base64Cert);
            Assert.Equal(("AB12", cert.Domains, "Contoso Issuing CA"), (chain.Thumbprint, chain.SANs, Assert.Single(chain.CAs).Name));
            // A domain record built from a certificate is expected to use the first SAN as both
            // Domain and RealDomain and to hold one chain with the certificate's thumbprint.
            Assert.Equal(("intranet.corp.local", "intranet.corp.local", chain.Thumbprint), (domain.Domain, domain.RealDomain, Assert.Single(domain.Chains).Thumbprint));
            Assert.Equal((cert.NotAfter, "Contoso Issuing CA", "AB12"), (details.ExpiryDate, details.Issuer, details.Thumbprint));
            // The port model keeps the thumbprint at its top level and embeds the certificate's
            // usage type, agent and validity fields.
            Assert.Equal(("AB12", "HTTPS", "agent-1", cert.NotBefore), (port.CertificateThumbprint, port.Certificate.UsageType, port.Certificate.AgentID, port.Certificate.NotBefore));
            // Converting the port to the form with vulnerabilities and back must lose nothing.
            Assert.Equivalent(port, new ScanPortModel(withVulns), strict: true);
        }

        [Fact]
        public void InternalCertificateProtocolsAreAllowedOnceEach()
        {
            // Comparing the list with its Distinct form fails if any protocol appears twice,
            // because the sequence would then be shorter.
            Assert.Equal(CTLogConstants.AllowedProtocols.Distinct(), CTLogConstants.AllowedProtocols);
            Assert.Contains(CTLogConstants.Elasticsearch, CTLogConstants.AllowedProtocols);
        }

        [Fact]
        public void SIEMPayloadsCarryTheVulnerability()
        {
            // ExtraDomain is set after construction to check that it reaches the SIEM payload.
            var vuln = new DBVulnerabilityModel("www.example.com", CTLogConstants.SHA1VULN, "ab12", CTLogConstants.SHA1VULNDESCRIPTION) { ExtraDomain = "example.com" };
            var plain = new SIEMVulnModel(vuln) { VulnerabilityID = 7 };
            // The shared key is added alongside the vulnerability fields, which are copied over.
            var keyed = new SIEMVulnWithKeyModel(plain, "shared");
            // SerializeToElement lets the test read the Splunk envelope by its JSON names: the
            // event text, sourcetype, host and the nested fields object.
            var splunk = JsonSerializer.SerializeToElement(new SplunkEZMonObject(plain, CTLogConstants.SIEMALERT));

            Assert.Equal(("www.example.com", "AB12", "example.com", vuln.DateFound), (plain.Domain, plain.CertThumbprint, plain.ExtraDomain, plain.DateFound));
            // VulnerabilityFound holds the text of the vulnerability constant, here SHA1
            // Certificate, and this text is also used as the Splunk event.
            Assert.Equal((7, "SHA1 Certificate", "shared"), (keyed.VulnerabilityID, keyed.VulnerabilityFound, keyed.SharedKey));
            Assert.Equal("SHA1 Certificate", splunk.GetProperty("event").GetString());
            Assert.Equal("EZMonitor_Alerts", splunk.GetProperty("sourcetype").GetString());
            Assert.Equal("www.example.com", splunk.GetProperty("host").GetString());
            Assert.Equal(7, splunk.GetProperty("fields").GetProperty("VulnerabilityID").GetInt32());
        }

        [Fact]
        public void CTLogListsAndEntriesAreReadAndOldStatusesMoved()
        {
            // A minimal log list with one operator and one log. The retired state is left out so
            // the test can check that it deserializes as null.
            var list = JsonSerializer.Deserialize<LogsInfoModel>(@"{""operators"":[{""name"":""Contoso"",""logs"":[{""description"":""Contoso 2026"",
                ""log_id"":""abc="",""key"":""MFkw"",""url"":""https://ct.example.com/2026/"",""mmd"":86400,
                ""state"":{""usable"":{""timestamp"":""2025-01-01T00:00:00Z""}},
                ""temporal_interval"":{""start_inclusive"":""2026-01-01T00:00:00Z"",""end_exclusive"":""2027-01-01T00:00:00Z""}}]}]}")!;
            var entries = JsonSerializer.Deserialize<LogsEntriesModel>(@"{""entries"":[{""leaf_input"":""AAA="",""extra_data"":""BBB=""}]}")!;
            // The old status keeps LastIndAdded and CrawlerType and starts at index 0. The ahead
            // status uses its number for both StartingIndex and LastIndAdded. The second argument
            // becomes LogStatusType in both cases.
            var fromOld = new DBLogsStatusNew(new DBLogsStatusModel("https://ct.example.com/2026/") { LastIndAdded = 500, CrawlerType = 1 }, "Main");
            var fromAhead = new DBLogsStatusNew(new DBLogsAheadStatusModel("https://ct.example.com/2026/", 1000), "Ahead");

            var log = Assert.Single(Assert.Single(list.Operators).Logs);
            // mmd stays in seconds as written, and the usable timestamp is parsed into a date.
            Assert.Equal(("https://ct.example.com/2026/", 86400, 2025), (log.Url, log.mmd, log.state.Usable.Timestamp.Year));
            Assert.Null(log.state.retired);
            Assert.Equal(new DateTime(2027, 1, 1, 0, 0, 0, DateTimeKind.Utc), log.temporal_interval.end_exclusive);
            Assert.Equal(("AAA=", "BBB="), (entries.Entries[0].LeafInput, entries.Entries[0].ExtraData));
            Assert.Equal((0L, 500L, 1, "Main"), (fromOld.StartingIndex, fromOld.LastIndAdded, fromOld.CrawlerType, fromOld.LogStatusType));
            Assert.Equal((1000L, 1000L, "Ahead"), (fromAhead.StartingIndex, fromAhead.LastIndAdded, fromAhead.LogStatusType));
        }

        [Fact]
        public void SSHScanReportIsRead()
        {
            // The report holds only an ed25519 key. This shows that missing key types come back
            // null and that the nested fingerprint and compliance fields map from their snake_case
            // names.
            var report = JsonSerializer.Deserialize<SSHScanResultModel>(@"{""ip"":""192.0.2.10"",""port"":22,""ssh_version"":2.0,
                ""key_algorithms"":[""curve25519-sha256""],""duplicate_host_key_ips"":[],
                ""keys"":{""ed25519"":{""raw"":""AAAAC3"",""length"":256,""fingerprints"":{""md5"":""aa:bb"",""sha256"":""SHA256:xyz""}}},
                ""compliance"":{""policy"":""Hardened OpenSSH"",""compliant"":false,""recommendations"":[""Remove diffie-hellman-group14-sha1""],""grade"":""B""}}")!;

            // ssh_version is read as a float, so 2.0 is compared as 2.0f.
            Assert.Equal(("192.0.2.10", 22, 2.0f), (report.IP, report.Port, report.SSH_Version));
            Assert.Equal("curve25519-sha256", Assert.Single(report.KeyAlgorithms));
            Assert.Null(report.CryptoKeys.RSA);
            Assert.Equal((256, "SHA256:xyz"), (report.CryptoKeys.ED25519.Length, report.CryptoKeys.ED25519.Fingerprints.SHA256));
            Assert.False(report.Compliance.Compliant);
            Assert.Equal(("B", "Remove diffie-hellman-group14-sha1"), (report.Compliance.Grade, report.Compliance.Recommendations[0]));
        }
    }
}
