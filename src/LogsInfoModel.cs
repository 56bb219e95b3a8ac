/*
 * Binds a transparency log list in JSON form. It holds operators, each with a name and logs, and
 * each log carries an ID, public key, URL, maximum merge delay, state and accepted time window.
 * Final_Sth has the shape of a signed tree head response: tree size, timestamp, root hash and
 * signature.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace CTMon.Shared.Models
{
    public class LogsInfoModel
    {
        [JsonPropertyName("operators")]
        public Operator[] Operators { get; set; } = new Operator[0];
    }

    public class Log
    {
        /// <summary>
        /// mmd is the maximum merge delay in seconds, as a whole number.
        /// </summary>
        [JsonPropertyName("mmd")]
        public int mmd { get; set; }
        [JsonPropertyName("description")]
        public string Description { get; set; } = string.Empty;
        [JsonPropertyName("log_id")]
        public string log_id { get; set; } = string.Empty;
        [JsonPropertyName("key")]
        public string key { get; set; } = string.Empty;
        [JsonPropertyName("url")]
        public string Url { get; set; } = string.Empty;
        [JsonPropertyName("state")]
        public State state { get; set; } = new State();
        [JsonPropertyName("temporal_interval")]
        public Temporal_Interval temporal_interval { get; set; } = new Temporal_Interval();
    }

    public class State
    {
        /// <summary>
        /// None of the three states has an initializer, so any state missing from the JSON is null.
        /// A log whose state object holds only "usable" gets Qualified and retired as null, and
        /// reading Timestamp on them throws.
        /// </summary>
        [JsonPropertyName("usable")]
        public StateMiniType Usable { get; set; }
        [JsonPropertyName("qualified")]
        public StateMiniType Qualified { get; set; }
        [JsonPropertyName("retired")]
        public StateMiniType retired { get; set; }
    }

    public class StateMiniType
    {
        [JsonPropertyName("timestamp")]
        public DateTime Timestamp { get; set; }
    }

    public class Temporal_Interval
    {
        /// <summary>
        /// The interval is half-open: a certificate expiring at time t falls inside it when
        /// start_inclusive &lt;= t &lt; end_exclusive.
        /// </summary>
        [JsonPropertyName("start_inclusive")]
        public DateTime start_inclusive { get; set; }
        [JsonPropertyName("end_exclusive")]
        public DateTime end_exclusive { get; set; }
    }

    public class Final_Sth
    {
        /// <summary>
        /// tree_size is an int, so a size above 2,147,483,647 fails to deserialize.
        /// </summary>
        [JsonPropertyName("tree_size")]
        public int Tree_size { get; set; }
        /// <summary>
        /// The timestamp stays a raw long of milliseconds since the Unix epoch and is not converted
        /// to DateTime.
        /// </summary>
        [JsonPropertyName("timestamp")]
        public long Timestamp { get; set; }
        [JsonPropertyName("sha256_root_hash")]
        public string Sha256_root_hash { get; set; } = string.Empty;
        [JsonPropertyName("tree_head_signature")]
        public string Tree_head_signature { get; set; } = string.Empty;
    }

    public class Operator
    {
        [JsonPropertyName("logs")]
        public Log[] Logs { get; set; } = new Log[0];
        [JsonPropertyName("name")]
        public string Name { get; set; } = string.Empty;
    }

}
