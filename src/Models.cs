/*
 * Plain data classes: a lead list target, a collected lead shown in the Result grid and a log row
 * shown in the Log grid.
 */
using System;

namespace Obsalin
{
    public class LeadTarget
    {
        public string ExtId { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string ToolCode { get; set; }
        public string Keyword { get; set; }

        public LeadTarget(string extId, string name, string url, string toolCode, string keyword)
        {
            ExtId = extId;
            Name = name;
            Url = url;
            ToolCode = toolCode;
            Keyword = keyword;
        }
    }

    /// <summary>
    /// The grid builds its columns from these public properties, since ListGrid binds to this type.
    /// </summary>
    public class Lead
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// With no parameterless constructor, Json.NET builds a Log through this one, matching
        /// parameter names to properties.
        /// </summary>
        public Log(DateTime time, string type, string message)
        {
            Time = time;
            Type = type;
            Message = message;
        }
    }
}
