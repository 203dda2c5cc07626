/*
 * Groups count series by severity into three lists: warnings, errors and fatals. Each LogTagCounts
 * names a category and a tag and holds CountData points, each a timestamp with a count, so the
 * data runs severity, then tag, then time series.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.ClientLog.Contracts
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class TopLogCountData
    {      
        [DataMember]
        public List<LogTagCounts> TopWarnings { get; set; }

        [DataMember]
        public List<LogTagCounts> TopErrors { get; set; }

        [DataMember]
        public List<LogTagCounts> TopFatals { get; set; }

        /// <summary>
        /// Every list starts empty, so callers can add without a null check; the public setters can
        /// still replace the lists or set them to null.
        /// </summary>
        public TopLogCountData()
        {
            TopWarnings = new List<LogTagCounts>();
            TopErrors = new List<LogTagCounts>();
            TopFatals = new List<LogTagCounts>();
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class LogTagCounts
    {
        [DataMember]
        public string Category { get; set; }

        [DataMember]
        public string Tag { get; set; }

        [DataMember]
        public string TagName { get; set; }

        [DataMember]
        public List<CountData> CountData { get; set; }

        /// <summary>
        /// CountData starts as an empty list, so points can be appended as soon as the object
        /// exists.
        /// </summary>
        public LogTagCounts()
        {
            CountData = new List<CountData>();
        } 
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.platformservices.example/datacontract")]
    public class CountData
    {
        [DataMember]
        public DateTime Timestamp { get; set; }

        [DataMember]
        public int Count { get; set; }

        public CountData(DateTime timestamp, int count)
        {
            Timestamp = timestamp;
            Count = count;
        }

        /// <summary>
        /// Allows creating an empty point and setting Timestamp and Count afterwards; the other
        /// overload sets both at once.
        /// </summary>
        public CountData()
        {

        }
    }
}
