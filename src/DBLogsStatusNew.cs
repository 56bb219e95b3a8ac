/*
 * Merges the two older log-status records into one document keyed by a fresh GUID, with the
 * caller's logType recorded in LogStatusType and the indices widened to long. The conversions copy
 * URL, last index and crawler type. The plain status model has no start index, so StartingIndex
 * becomes 0: a status at 12000 converts to start 0 and last 12000.
 */
using MongoDB.Bson.Serialization.Attributes;
using SSHManWeb.Shared.Models;

namespace CTMon.Shared.Models
{
    public class DBLogsStatusNew
    {
        [BsonId]
        public string EntryID { get; set; } = Guid.NewGuid().ToString();
        public string TreeURL { get; set; } = string.Empty;
        public string LogStatusType { get; set; } = string.Empty;
        public long StartingIndex { get; set; }
        public long LastIndAdded { get; set; }
        public int CrawlerType { get; set; }

        /// <summary>
        /// Defaults to 333333, and no constructor changes it.
        /// </summary>
        public int BatchSize { get; set; } = 333333;
        public DBLogsStatusNew()
        {
        }

        public DBLogsStatusNew(DBLogsStatusModel oldStatus, string logType)
        {
            TreeURL = oldStatus.TreeURL;
            StartingIndex = 0;
            LastIndAdded = oldStatus.LastIndAdded;
            CrawlerType = oldStatus.CrawlerType;
            LogStatusType = logType;
        }

        public DBLogsStatusNew(DBLogsAheadStatusModel oldStatus, string logType)
        {
            TreeURL = oldStatus.TreeURL;
            StartingIndex = oldStatus.StartingIndex;
            LastIndAdded = oldStatus.LastIndAdded;
            CrawlerType = oldStatus.CrawlerType;
            LogStatusType = logType;
        }

        public DBLogsStatusNew(string url, string logType, int crawlerType)
        {
            TreeURL = url;
            LogStatusType = logType;
            CrawlerType = crawlerType;
        }
    }
}
