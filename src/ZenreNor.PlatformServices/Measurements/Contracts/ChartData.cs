/*
 * Data contracts describing a chart. A ChartData holds a title, a time-based X axis, a linear Y
 * axis and a list of point sets, and each point set holds a color and a list of dated values. Both
 * list properties are created lazily in their getters and have private setters, so callers add to
 * the returned list rather than replacing it, while the serializer can still assign the whole
 * list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ZenreNor.PlatformServices.Measurements.Contracts {
    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class ChartData {
        private List<ChartDatePointSet> _chartSets;

        public ChartData() {
        }

        [DataMember]
        public List<ChartDatePointSet> ChartSets {
            // Creates the list on first read, so the value is not null even when deserialization
            // skipped the constructor or the element was missing. Serializing also reads through
            // this getter, so an unset list goes out as an empty list rather than null.
            get { return _chartSets ?? (_chartSets = new List<ChartDatePointSet>()); }
            private set { _chartSets = value; }
        }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public ChartTimeAxis XAxis { get; set; }

        [DataMember]
        public ChartLinearAxis YAxis { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class ChartLinearAxis {
        [DataMember]
        public double? Min { get; set; }

        [DataMember]
        public double? Max { get; set; }

        [DataMember]
        public bool ShowGridLines { get; set; }

        [DataMember]
        public string GridLineColor { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class ChartTimeAxis {
        /// <summary>
        /// Min, Max and TimeUnit are nullable, so either bound can be left unset instead of falling
        /// back to DateTime.MinValue; the Y axis does the same with doubles.
        /// </summary>
        [DataMember]
        public DateTime? Min { get; set; }

        [DataMember]
        public DateTime? Max { get; set; }

        [DataMember]
        public ChartTimeUnit? TimeUnit { get; set; }

        [DataMember]
        public bool ShowGridLines { get; set; }

        [DataMember]
        public string GridLineColor { get; set; }

        [DataMember]
        public bool? HasPreviousFrame { get; set; }

        [DataMember]
        public bool? HasNextFrame { get; set; }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class ChartDatePointSet {
        private List<ChartDatePoint> _points;

        [DataMember]
        public string Color { get; set; }

        [DataMember]
        public List<ChartDatePoint> Points {
            // Same lazy pattern as ChartSets: a point set that arrives without a Points element
            // still returns an empty list.
            get { return _points ?? (_points = new List<ChartDatePoint>()); }
            private set { _points = value; }
        }
    }

    [Serializable]
    [DataContract(Namespace = "http://schemas.vendor.example/platformservices/datacontract")]
    public sealed class ChartDatePoint {
        [DataMember]
        public DateTime DateTime { get; set; }

        [DataMember]
        public double Value { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
