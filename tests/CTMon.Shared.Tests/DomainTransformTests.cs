/*
 * Checks root domain extraction in DomainTransformService and the CAA records it suggests from a
 * certificate chain's SANs and issuing CA name. Each CAA fact builds its chain through Chain, so
 * only the CA name and the SAN list change between cases.
 */
using CTMon.Shared.Models;
using CTMon.Shared.Services;
using Xunit;

namespace CTMon.Shared.Tests
{
    public class DomainTransformTests
    {
        private readonly DomainTransformService _service = new();

        /// <summary>
        /// Expects a listed two-label ending such as co.uk to keep one label in front of it,
        /// wrapping parentheses to be dropped, and input that is only an ending or a single label
        /// to come back unchanged.
        /// </summary>
        [Theory]
        [InlineData("www.shop.example.co.uk", "example.co.uk")]
        [InlineData("(www.example.org)", "example.org")]
        [InlineData("co.uk", "co.uk")]
        [InlineData("localhost", "localhost")]
        public void RootDomainKeepsListedSecondLevelEndings(string domain, string root)
        {
            Assert.Equal(root, _service.GetRootDomain(domain));
        }

        /// <summary>
        /// The first SAN also serves as the subject name, so at least one SAN must be passed or
        /// sans[0] throws.
        /// </summary>
        private static DBDomainChainModel Chain(string caName, params string[] sans) =>
            new("cert", sans[0], "THUMB", DateTime.UtcNow, DateTime.UtcNow, sans.ToList(), new List<DBTinyCAModel> { new(caName, "CATHUMB") });

        [Fact]
        public void CAARecordsAreSuggestedForTheIssuingCA()
        {
            var chain = Chain("DigiCert Global G2 TLS RSA SHA256 2020 CA1", "example.com", "*.example.com");

            // A wildcard SAN and a plain SAN together give an issuewild record first and then an
            // issue record, both naming the CA's domain.
            Assert.Equal(new[] { "CAA 0 issuewild \"digicert.com\"", "CAA 0 issue \"digicert.com\"" }, _service.GetCAAEntry(chain));
            Assert.Equal("digicert.com", _service.GetCAAEntryValue(chain));
        }

        [Fact]
        public void CAARecordsFollowTheSANsAndTheCAsNames()
        {
            // The CA domain can come from a domain written inside the CA name or from a known CA
            // name. An unknown name gives no records and an empty value.
            var byURL = Chain("CN=R3, O=letsencrypt.org", "*.example.com");
            var byName = Chain("Baltimore CyberTrust Root", "www.example.com");
            var unknown = Chain("Contoso Issuing CA 1", "www.example.com");

            Assert.Equal(new[] { "CAA 0 issuewild \"letsencrypt.org\"" }, _service.GetCAAEntry(byURL));
            Assert.Equal(new[] { "CAA 0 issue \"digicert.com\"" }, _service.GetCAAEntry(byName));
            Assert.Empty(_service.GetCAAEntry(unknown));
            Assert.Equal(string.Empty, _service.GetCAAEntryValue(unknown));
        }

        [Fact]
        public void CAAValueOfAnInternalCertificateMatchesItsCAByName()
        {
            var cert = new DBInternalCert("sub", "tenant", "ab12", "MII\r\nABC", "RSA 2048", "Sectigo RSA Domain Validation Secure Server CA",
                "HTTPS", new List<string> { "intranet.example.com" }, "WebServer", DateTime.UtcNow, "Office1", "agent", DateTime.UtcNow, false);

            Assert.Equal("sectigo.com", _service.GetCAAEntryValue(new DBDomainChainModel(cert)));
        }
    }
}
