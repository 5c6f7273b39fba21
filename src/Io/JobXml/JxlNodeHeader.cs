/*
 * Identifies one job file node by its name, index and timestamp, all kept as raw strings.
 */
using System;

namespace Brimeto.Ems.Io.JobXml
{
    public class JxlNodeHeader
    {
        public String  NodeName { get; set; }
        public String  Index    { get; set; }         
        public String  TimeStamp { get; set; }
    }
}
