/*
 * Holds the contents of a job XML file in memory: the job's name, version, product and timestamp
 * fields, its environment (coordinate system type, current and default CRS, time zone), the
 * reduced points, and the raw field books. These are plain property bags whose only behaviour is
 * JobFile's constructor defaults.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ems.Base.Interfaces;
using Brimeto.Ems.Definition;
using Brimeto.Ems.Lsi;
using Brimeto.Ems.Cross;
namespace Brimeto.Ems.Io.JobXml
{
    /// <summary>
    /// Because TimeZone and Environment are declared in this namespace, they take precedence over
    /// System.TimeZone and System.Environment for code in the same namespace, so the framework
    /// types need full qualification there.
    /// </summary>
    [Code(Developers.Joshua)]
    public class TimeZone
    {
        public string ZoneName { get; set; }
        public int    HoursToUTC { get; set; }
    };
    [Code(Developers.Joshua)]
    public class Environment
    {
        public CoordinateSystemType CoordinateSystemType { get; set; }
        public ICrs         CoordinateSystem { get; set; }
        public ICrs         CoordinateSystemDefault { get; set;}
        public TimeZone     TimeZone { get; set; }
        public bool         IsSouthAzimuthGridOnly { get; set; }
    };
    [Code(Developers.Joshua)]
    public class JxlPoint
    {
        public IGeometry                                Geometry { get; set; }
        public Dictionary<string, string>               Attributes { get; set; }
        public int                                      Index { get; set; }
    };
    [Code(Developers.Joshua)]
    public class Reductions
    {
        public List<JxlPoint>   Items { get; set; }
    };
    [Code(Developers.Joshua)]
    public class JobFile
    {
        public  Reductions                                                      Reductions { get; set; }
        /// <summary>
        /// Each inner list is one field book: an ordered list of node headers, each paired with
        /// that node's attributes as name/value strings.
        /// </summary>
        public  List<List<Tuple<JxlNodeHeader, Dictionary<string,string>>>>     FieldBooks { get; set; }
        public  Environment                                                     Environment {get;set;}
        public  string                                                          JobName          {get;set;}    
        public  double                                                          VersionField     {get;set;}    
        public  string                                                          ProductField     {get;set;}    
        public  string                                                          ProductVersionField {get;set;}    
        public  string                                                          ProductDBVersionField {get;set;}    
        public  DateTime                                                        TimeStampField   {get;set;}
        public  string                                                          SchemaLocation   {get;set;}
        public  bool                                                            CoordinateFromGrid   {get;set;}

        public JobFile()
        {
            JobName    = "";
            // NaN marks the version as unset, since every real version number, zero included,
            // compares unequal to NaN; test it with double.IsNaN, not ==.
            VersionField = double.NaN;
        }
    };
}
