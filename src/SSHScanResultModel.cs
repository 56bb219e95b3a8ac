/*
 * Describes one SSH scan result as read from JSON with snake_case names: host identity, banner,
 * detected OS and library, offered algorithm lists, host keys, compliance verdict and timing.
 * SSHScanResultModel is the root, Keys holds a CryptoKey for each key type along with its
 * Fingerprints, and Compliance carries the policy outcome. Top-level strings and arrays start
 * empty, so absent fields read as empty. The nested objects have no initializer and stay null when
 * their JSON is missing.
 */
using System;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class SSHScanResultModel
    {
        [JsonPropertyName("ip")]
        public string IP { get; set; } = string.Empty;

        [JsonPropertyName("port")]
        public int Port { get; set; }

        [JsonPropertyName("hostname")]
        public string HostName { get; set; } = string.Empty;

        [JsonPropertyName("server_banner")]
        public string ServerBanner { get; set; } = string.Empty;

        [JsonPropertyName("os")]
        public string OS { get; set; } = string.Empty;

        [JsonPropertyName("os_cpe")]
        public string OSCPE { get; set; } = string.Empty;

        [JsonPropertyName("ssh_lib")]
        public string SSHLib { get; set; } = string.Empty;

        [JsonPropertyName("ssh_lib_cpe")]
        public string SSHLibCPE { get; set; } = string.Empty;

        /// <summary>
        /// Held as a float, so a JSON value of 2.0 reads back as 2.
        /// </summary>
        [JsonPropertyName("ssh_version")]
        public float SSH_Version { get; set; }

        [JsonPropertyName("key_algorithms")]
        public string[] KeyAlgorithms { get; set; } = Array.Empty<string>();

        [JsonPropertyName("encryption_algorithms_client_to_server")]
        public string[] EncryptionAlgorithmsClientToServer { get; set; } = Array.Empty<string>();

        [JsonPropertyName("encryption_algorithms_server_to_client")]
        public string[] EncryptionAlgorithmsServerToClient { get; set; } = Array.Empty<string>();

        [JsonPropertyName("mac_algorithms_client_to_server")]
        public string[] MacAlgorithmsClientToServer { get; set; } = Array.Empty<string>();

        [JsonPropertyName("mac_algorithms_server_to_client")]
        public string[] MacAlgorithmsServerToClient { get; set; } = Array.Empty<string>();

        [JsonPropertyName("auth_methods")]
        public string[] AuthMethods { get; set; } = Array.Empty<string>();

        /// <summary>
        /// No initializer, so this is null when the scan output has no keys object; readers must
        /// check it before reaching RSA or its fingerprints.
        /// </summary>
        [JsonPropertyName("keys")]
        public Keys CryptoKeys { get; set; }

        /// <summary>
        /// Declared as object, so with default serializer options each element arrives as a
        /// JsonElement rather than as a typed value.
        /// </summary>
        [JsonPropertyName("duplicate_host_key_ips")]
        public object[] DuplicateHostKeyIps { get; set; } = Array.Empty<object>();

        [JsonPropertyName("compliance")]
        public Compliance Compliance { get; set; }

        /// <summary>
        /// Maps start_time to a string kept exactly as sent; nothing here parses it into a date.
        /// </summary>
        [JsonPropertyName("start_time")]
        public string ScanDate { get; set; } = string.Empty;

        [JsonPropertyName("scan_duration_seconds")]
        public float ScanDuration { get; set; }

        /// <summary>
        /// Unlike the other members, its JSON name is PascalCase, so input must spell it
        /// ExpertComments exactly unless the serializer is set to ignore case.
        /// </summary>
        [JsonPropertyName("ExpertComments")] 
        public string ExpertComments { get; set; } = string.Empty;

        public SSHScanResultModel()
        {

        }
    }

    /// <summary>
    /// Each key slot stays null when the scan reports no key of that type.
    /// </summary>
    public class Keys
    {
        [JsonPropertyName("rsa")]
        public CryptoKey RSA { get; set; }

        [JsonPropertyName("ecdsasha2nistp256")]
        public CryptoKey EcdsaSha2Nistp256 { get; set; }

        [JsonPropertyName("ed25519")]
        public CryptoKey ED25519 { get; set; }

        public Keys()
        {
        }
    }

    public class CryptoKey
    {
        [JsonPropertyName("raw")]
        public string Raw { get; set; }

        [JsonPropertyName("length")]
        public int Length { get; set; }

        [JsonPropertyName("fingerprints")]
        public Fingerprints Fingerprints { get; set; }

        public CryptoKey() 
        {
        }
    }

    public class Fingerprints
    {
        [JsonPropertyName("md5")]
        public string MD5 { get; set; }

        [JsonPropertyName("sha1")]
        public string SHA1 { get; set; }

        [JsonPropertyName("sha256")]
        public string SHA256 { get; set; }

        public Fingerprints()
        {
        }
    }

    public class Compliance
    {
        [JsonPropertyName("policy")]
        public string Policy { get; set; }

        [JsonPropertyName("compliant")]
        public bool Compliant { get; set; }

        [JsonPropertyName("recommendations")]
        public string[] Recommendations { get; set; }

        [JsonPropertyName("references")]
        public string[] References { get; set; }

        [JsonPropertyName("grade")]
        public string Grade { get; set; }

        public Compliance()
        {
        }
    }
}
