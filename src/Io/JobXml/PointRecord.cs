/*
 * Pairs a point ID with a dictionary of string information. The constructor checks the ID with
 * Requires.NotNullOrEmpty before storing it and starts with an empty dictionary.
 */
using System.Collections.Generic;
using Brimeto.Ems.Cross;

namespace Brimeto.Ems.Io.JobXml
{
    [Brimeto.Ems.Cross.Code(Brimeto.Ems.Cross.Developers.Joshua)]
    class PointRecord
    {
        public PointRecord(string id)
        {
            Requires.NotNullOrEmpty(id, "PointRecord");

            ID = id;
            Information = new Dictionary<string, string>();
        }

        public string ID { get; set; }

        public Dictionary<string, string> Information { get; set; }
    }
}
