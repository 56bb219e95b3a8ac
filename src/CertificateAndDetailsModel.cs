/*
 * JSON shape for a certificate's subject, alternative names, expiry, issuer, thumbprint and base64
 * body. It is filled either from explicit values or from an internal certificate record.
 */
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class CertificateAndDetailsModel
    {
        public CertificateAndDetailsModel() { }
        public CertificateAndDetailsModel(string subjectName, List<string> subjectAltNames, DateTime expiryDate, string issuer, string thumbprint, string cert) 
        {
            SubjectName = subjectName;
            SubjectAltNames = subjectAltNames;
            ExpiryDate = expiryDate;
            Issuer = issuer;
            Thumbprint = thumbprint;
            Base64Cert = cert;
        }
        /// <summary>
        /// Copies every field except SubjectName, which stays empty. SubjectAltNames shares the
        /// same list object as cert.Domains.
        /// </summary>
        public CertificateAndDetailsModel(DBInternalCert cert)
        {
            SubjectAltNames = cert.Domains;
            ExpiryDate = cert.NotAfter;
            Issuer = cert.IssuingCA;
            Base64Cert = cert.Base64Cert;
            Thumbprint = cert.Thumbprint;
        }

        [JsonPropertyName("SubjectName")]
        public string SubjectName { get; set; } = string.Empty;

        [JsonPropertyName("SubjectAltNames")]
        public List<string> SubjectAltNames { get; set; } = new List<string>();

        /// <summary>
        /// When no expiry is given, defaults to the local current time at construction, not UTC.
        /// </summary>
        [JsonPropertyName("ExpiryDate")]
        public DateTime ExpiryDate { get; set; } = DateTime.Now;

        [JsonPropertyName("Issuer")]
        public string Issuer { get; set; } = string.Empty;

        [JsonPropertyName("Base64Cert")]
        public string Base64Cert { get; set; } = string.Empty;

        [JsonPropertyName("Thumbprint")]
        public string Thumbprint { get; set; } = string.Empty;
    }
}
