/*
 * Describes a parsed certificate for JSON output: its names, creation and expiry times, issuer,
 * signature algorithm, key size and thumbprint. The full constructor sets all of them together.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class CertificateDetailsModel
    {
        public CertificateDetailsModel() { }
        public CertificateDetailsModel(string subjectName, List<string> subjectAltNames, DateTime createDate, DateTime expiryDate, string issuer, string signatureAlgorithm, int keySize, string thumbprint)
        {
            SubjectName = subjectName;
            SubjectAltNames = subjectAltNames;
            CreateDate = createDate;
            ExpiryDate = expiryDate;
            Issuer = issuer;
            SignatureAlgorithm = signatureAlgorithm;
            KeySize = keySize;
            Thumbprint = thumbprint;
        }

        [JsonPropertyName("SubjectName")]
        public string SubjectName { get; set; } = string.Empty;

        [JsonPropertyName("SubjectAltNames")]
        public List<string> SubjectAltNames { get; set; } = new List<string>();

        /// <summary>
        /// Both date defaults take the local time at the moment the object is built, so an unset
        /// date looks like a current timestamp rather than a missing one.
        /// </summary>
        [JsonPropertyName("CreateDate")]
        public DateTime CreateDate { get; set; } = DateTime.Now;

        [JsonPropertyName("ExpiryDate")]
        public DateTime ExpiryDate { get; set; } = DateTime.Now;

        [JsonPropertyName("Issuer")]
        public string Issuer { get; set; } = string.Empty;

        [JsonPropertyName("SignatureAlgorithm")]
        public string SignatureAlgorithm { get; set; } = string.Empty;

        /// <summary>
        /// new() on an int yields 0, so an unset key size reads as zero.
        /// </summary>
        [JsonPropertyName("KeySize")]
        public int KeySize { get; set; } = new();

        [JsonPropertyName("Thumbprint")]
        public string Thumbprint { get; set; } = string.Empty;

    }
}
