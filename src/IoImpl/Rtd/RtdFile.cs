/*
 * Reads, builds and writes an RTD grid file, which is a packed binary header of transformation
 * parameters (300 bytes of fields) followed by optional records of residual grid values. LoadFile
 * parses the header and loads grid rows when bit 0 of the involved-transformation-messages byte is
 * set. It accepts the file only if the on-disk name equals the name that MakeFileName rebuilds
 * from that header. LoadFromDatum fills an emptied header and grid list from datum parameters and
 * grid residuals through IsDifferentParams and IsGridChanged, which compare field by field and
 * optionally write the new values. WriteFile serializes the header and then every grid, in
 * ascending grid-number order, under the stored file name, and Init resets the shared header, grid
 * list and Loaded flag before each load.
 */
namespace Brimeto.Ems.IoImpl.Rtd
{
    #region Using Directives
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Runtime.InteropServices;
    using System;
    using Brimeto.Ems.Definition;
    #endregion // Using Directives
    /// <summary>
    /// Holds one RTD file in memory: the header struct, a list of grids kept sorted by grid number,
    /// a loaded flag and the bare file name that both validation and writing depend on.
    /// </summary>
    public class RtdFile
    {
        /// <summary>
        /// Holds the contents of the RTD file.
        /// </summary>        
        public RtdHeader header;    // header
        /// <summary>
        /// Kept in ascending GridNumber order by AddGrid; GetGrid stops searching at the first
        /// larger number, so inserting grids any other way breaks lookups.
        /// </summary>
        public LinkedList<RtdGrid> grids;    // grids list
        /// <summary>
        /// Set true only at the end of a successful LoadFile or LoadFromDatum; IsDifferentParams
        /// reads it to decide whether the stored ellipsoid names are decoded or treated as empty.
        /// </summary>
        public bool Loaded { get; set; }// Is initialized- file loaded
        /// <summary>
        /// Holds the name without a directory: LoadFile strips the path before storing it and
        /// WriteFile joins it with the target folder.
        /// </summary>
        public string fileName { get; set; } //Full path and file name

        /// <summary>
        /// Class constructor. Initializes the object contents.
        /// </summary>
        public RtdFile()
        {
            Init();
        }

        /// <summary>
        /// Resets the object contents.
        /// </summary>
        public void Init()
        {
            // Cleared first so a half-built object never reports itself loaded.
            Loaded = false;
            string sIDString = "RTCM Trafo Data File";
            byte[] arrIDBytes = System.Text.Encoding.UTF8.GetBytes(sIDString);
            header = new RtdHeader();
            // The identifier text is 20 single-byte characters, so the copy into the 21-byte field
            // leaves the last byte zero; Math.Min truncates a longer text instead of throwing.
            header.identifier = new byte[21];
            Array.Copy(arrIDBytes, header.identifier, Math.Min(header.identifier.Length, arrIDBytes.Length));
            header.version = 0x01;
            // These sizes match the ones ConvertBytesToRtdHeader reads, which keeps the written
            // layout aligned with the parsed one.
            header._res0 = new byte[10];
            header.sourceEllipsoid = new byte[32];
            header.targetEllipsoid = new byte[32];
            header.residuals._res1 = new byte[23];
            // A new empty list discards any grids from a previous load.
            grids = new LinkedList<RtdGrid>();
        }

        /// <summary>
        /// Loads the RTD contents from a file.
        /// </summary>
        public bool LoadFile(string fileFullName)
        {
            try
            {
                // Resetting first means grids from an earlier load cannot mix with this file's
                // grids.
                Init();
                bool result = true;
                // FileShare.None makes the open fail if another handle already has the file open;
                // that exception reaches the catch below and the method returns false.
                using (FileStream file = new FileStream(fileFullName, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    if (file == null)
                    {
                        return false;
                    }
                    // The parser consumes 300 bytes, so the marshalled size of RtdHeaderEx must be
                    // at least 300; a smaller buffer makes Array.Copy throw and the load fails
                    // through the catch.
                    int structSize = Marshal.SizeOf(typeof(RtdHeaderEx));
                    byte[] bytes = new byte[structSize];
                    // A short read marks the load as failed but still falls through to the name
                    // check, which then runs on the default header from Init.
                    if (file.Read(bytes, 0, bytes.Length) == bytes.Length)
                    {
                        header = this.ConvertBytesToRtdHeader(bytes);

                        // Load grids
                        if ((header.invTransformMsgs & 0x01) == 0x01 && !LoadGrids(file))
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    // Check filename
                    string filename = MakeFilenameFromParams(header);
                    if (string.IsNullOrWhiteSpace(filename))
                    {
                        result = false;
                    }
                    else
                    {
                        if (string.Compare(filename, Path.GetFileName(fileFullName), StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            result = false;
                        }
                    }

                    // Set the Filename & loaded flag
                    if (result)
                    {
                        // Only the bare name is kept; the directory of fileFullName is dropped.
                        this.fileName = Path.GetFileName(fileFullName);
                        this.Loaded = true;
                    }
                    else
                    {
                        // A second reset drops any header values and grids read before the
                        // failure, leaving an empty object.
                        Init();
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                // An exception thrown after Init (open, parse or grid loading) returns false
                // without a second reset, so the object may hold partly read data while Loaded
                // stays false.
                e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Parses the header as a packed little-or-big endian layout matching the machine
        /// (BitConverter), field by field: identifier at offset 0, version 21, reserved 22 to 31,
        /// ellipsoid names 32 and 64, message number 96, five single bytes 100 to 104, eighteen
        /// doubles from 105, then the residual block from 249 to 299.
        /// </summary>
        private RtdHeader ConvertBytesToRtdHeader(byte[] bytes)
        {
            RtdHeader headerEx = new RtdHeader();

            int pos = 0;
            byte[] arr = new byte[21];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.identifier = arr;

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.version = arr[0];

            arr = new byte[10];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx._res0 = arr;

            arr = new byte[32];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.sourceEllipsoid = arr;

            arr = new byte[32];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.targetEllipsoid = arr;

            // Four bytes at offset 96, read as an Int32.
            arr = new byte[4];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.messageNumber = BitConverter.ToInt32(arr, 0);

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.systemID = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.invTransformMsgs = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.plateNumber = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.compIndicator = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.heightIndicator = arr[0];

            // The doubles start at offset 105 with no alignment padding; validAreaLatOrigin takes
            // bytes 105 to 112 and each following double sits 8 bytes further on.
            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.validAreaLatOrigin = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.validAreaLonOrigin = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.validAreaLatExtents = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.validAreaLonExtents = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.dX = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.dY = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.dZ = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.rX = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.rY = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.rZ = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.SF = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.moloBadekasX = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.moloBadekasY = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.moloBadekasZ = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.sourceSemiMajorAxis = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.sourceSemiMinorAxis = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.targetSemiMajorAxis = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.targetSemiMinorAxis = BitConverter.ToDouble(arr, 0);

            // The two 7-parameter quality bytes sit at offsets 249 and 250, right after the last
            // double.
            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.horz7PQualityIndicator = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.vert7PQualityIndicator = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            // The residual block starts at offset 251 with the two shift indicators, followed by
            // the two grid spacings at 253 and 261.
            headerEx.residuals.horizontalShiftIndicator = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.verticalShiftIndicator = arr[0];

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.gridAreaLatSpacing = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.gridAreaLonSpacing = BitConverter.ToDouble(arr, 0);

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.horzInterpolationMethod = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.vertInterpolationMethod = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.horzGridQualityIndicator = arr[0];

            arr = new byte[1];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.vertGridQualityIndicator = arr[0];

            // The modified Julian date is an Int32 at offsets 273 to 276.
            arr = new byte[4];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals.modifiedJulianDate = BitConverter.ToInt32(arr, 0);

            // The final 23 reserved bytes end at offset 299, so the whole layout takes exactly 300
            // bytes.
            arr = new byte[23];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            headerEx.residuals._res1 = arr;

            return headerEx;
        }

        /// <summary>
        /// Creates a new RTD file with contents obtained from a datum.
        /// </summary>
        /// <param name="datumRtcmParameters"></param>
        /// <param name="dataumRtcmGridResiduals"></param>
        public bool LoadFromDatum(DatumRtcmParameters datumRtcmParameters, DatumRtcmGridResiduals dataumRtcmGridResiduals)
        {
            try
            {
                // Without parameters there is nothing to build, so the object is not reset.
                if(datumRtcmParameters == null)
                {
                    return false;
                }
                // After this reset Loaded is false, so IsDifferentParams treats the stored
                // ellipsoid names as empty and writes any non-empty names from the datum.
                this.Init();

                // A null residuals object still yields a name; MakeFilenameFromParams then uses 0
                // as the date part.
                string filename = MakeFilenameFromParams(datumRtcmParameters, dataumRtcmGridResiduals);
                if(string.IsNullOrWhiteSpace(filename))
                {
                    return false;
                }
                // The name is stored before the checks below, so it stays set even when a later
                // check returns false.
                this.fileName = filename;
                // Passing true writes every differing field into the freshly reset header; a false
                // result means nothing differed from the empty header, which is reported as
                // failure.
                if(IsDifferentParams(datumRtcmParameters, true) == false)
                {
                    return false;
                }
                // Grid residuals are applied only when bit 0 of the involved messages is set;
                // IsGridChanged returns false on null residuals, so a set bit with no residuals
                // fails the whole load.
                if ((datumRtcmParameters.InvolvedTransformationMessages & 0x01) == 0x01 &&
                    IsGridChanged(dataumRtcmGridResiduals, true) == false)
                {
                    return false;
                }
                // Set the loaded flag
                this.Loaded = true;
                return true;
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Walks the sorted list from the start and returns null as soon as it passes gridNum; for
        /// grids [1, 3], a search for 2 stops at 3.
        /// </summary>
        public RtdGrid GetGrid(int gridNum)
        {
            for(LinkedListNode<RtdGrid> gridNode = grids.First;  gridNode != null ;gridNode = gridNode.Next)
            {
                RtdGrid grid = gridNode.Value;
                if (grid.GridNumber() == gridNum)
                {
                    return grid;
                }
                if (grid.GridNumber() > gridNum)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the existing grid for gridNum or inserts a new one at its sorted position; for
        /// grids [1, 3], AddGrid(2) goes before 3, and AddGrid(5) is appended at the end.
        /// </summary>
        public RtdGrid AddGrid(int gridNum)
        {
            for (LinkedListNode<RtdGrid> gridNode = grids.First; gridNode != null; gridNode = gridNode.Next)
            {
                RtdGrid grid = gridNode.Value;
                if (grid.GridNumber() == gridNum)
                {
                    return grid;
                }
                if (grid.GridNumber() > gridNum)
                {
                    RtdGrid newGrid = new RtdGrid(gridNum);
                    grids.AddBefore(gridNode, newGrid);
                    return newGrid;
                }
            }
            RtdGrid addGrid = new RtdGrid(gridNum);
            grids.AddLast(addGrid);
            return addGrid;
        }

        /// <summary>
        /// Compares the header's residual fields and the grid values with the datum residuals,
        /// returns true if anything differs, and writes the differences only when
        /// updateGridWithChanges is true.
        /// </summary>
        public bool IsGridChanged(DatumRtcmGridResiduals dataumRtcmGridResiduals,   bool updateGridWithChanges)
        {
            try
            {
                if(dataumRtcmGridResiduals == null)
                {
                    return false;
                }
                bool   fileModified = false;

                // Update header with any changes
                RTDResiduals res = header.residuals;
 
                // systemID is compared here against the residuals' system ID, while
                // IsDifferentParams compares the same field against the parameters' system ID.
                RtdUtils.UpdateIfDifferentByte(ref header.systemID, (byte)dataumRtcmGridResiduals.SystemIDNumber, ref fileModified, updateGridWithChanges);
                // Both shift indicators are reduced to 0 or 1, so a datum value of 5 is stored as
                // 1 and does not count as a change against a stored 1.
                RtdUtils.UpdateIfDifferentByte(ref res.horizontalShiftIndicator, (byte)(dataumRtcmGridResiduals.HorizontalShiftIndicator == 0 ? 0 : 1), ref fileModified, updateGridWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref res.verticalShiftIndicator, (byte)(dataumRtcmGridResiduals.VerticalShiftIndicator == 0 ? 0 : 1), ref fileModified, updateGridWithChanges);
                // Spacings use the plain double comparer, unlike the angle-specific comparers
                // IsDifferentParams uses for the valid area.
                RtdUtils.UpdateIfDifferentDouble(ref res.gridAreaLatSpacing, dataumRtcmGridResiduals.GridAreaLatSpacing, ref fileModified, updateGridWithChanges);
                RtdUtils.UpdateIfDifferentDouble(ref res.gridAreaLonSpacing, dataumRtcmGridResiduals.GridAreaLongSpacing, ref fileModified, updateGridWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref res.horzInterpolationMethod, (byte)dataumRtcmGridResiduals.HorizontalInterpolationMethod, ref fileModified, updateGridWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref res.vertInterpolationMethod, (byte)dataumRtcmGridResiduals.VerticalInterpolationMethod, ref fileModified, updateGridWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref res.horzGridQualityIndicator, (byte)dataumRtcmGridResiduals.HorizontalGridQualityIndicator, ref fileModified, updateGridWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref res.vertGridQualityIndicator, (byte)dataumRtcmGridResiduals.VerticalGridQualityIndicator, ref fileModified, updateGridWithChanges);
                RtdUtils.UpdateIfDifferentInt(ref res.modifiedJulianDate, dataumRtcmGridResiduals.ModifiedJulianDate, ref fileModified, updateGridWithChanges);

                // Writing back only on update leaves the header untouched when the caller just
                // asks whether something changed.
                if (updateGridWithChanges)
                {
                    header.residuals = res;
                }

                // Now update grid components
                // Does file include grid changes?
                if(IsGridDataDifferent(dataumRtcmGridResiduals, updateGridWithChanges) == true)
                {
                    fileModified = true;
                }
                return fileModified;
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Places the datum's 4 by 4 block of offsets inside the header's valid-area grid and
        /// compares or writes each of its 16 cells in the latitude, longitude and height grids.
        /// </summary>
        public bool IsGridDataDifferent(DatumRtcmGridResiduals dataumRtcmGridResiduals,  bool updateGridWithChanges)
        {
            if(dataumRtcmGridResiduals == null)
            {
                return false;
            }
            bool   fileModified = false;
            // The grid origin is the south-west corner of the valid area: an origin of 50 with
            // extents of 2 gives 49.
            double  gridOriginLat = this.header.validAreaLatOrigin - this.header.validAreaLatExtents/2;
            double  gridOriginLong = this.header.validAreaLonOrigin - this.header.validAreaLonExtents/ 2;

            // Calculate number of rows- may not need this
            double  rowCount = this.header.validAreaLatExtents / this.header.residuals.gridAreaLatSpacing;
            double columnCount = this.header.validAreaLonExtents / this.header.residuals.gridAreaLonSpacing;
            int rowNum = 0, colNum = 0;
            //REMAP
            double originLat = dataumRtcmGridResiduals.GridAreaLatOrigin - dataumRtcmGridResiduals.GridAreaLatSpacing * 1.5;
            double originLong = dataumRtcmGridResiduals.GridAreaLongOrigin - dataumRtcmGridResiduals.GridAreaLongSpacing * 1.5;
            // The (int) cast truncates toward zero, so adding 0.5 rounds to the nearest index only
            // for non-negative values; with the numbers above, (49.125 - 49) / 0.25 + 0.5 = 1.0
            // gives row 1.
            rowNum = (int)((originLat - gridOriginLat) / dataumRtcmGridResiduals.GridAreaLatSpacing + 0.5);
            colNum = (int)((originLong - gridOriginLong) / dataumRtcmGridResiduals.GridAreaLongSpacing + 0.5);

            RtdGrid   latGrid = null;
            RtdGrid   lonGrid = null;
            RtdGrid   heightGrid = null;
            // Grid numbers 1, 2 and 3 hold latitude, longitude and height offsets.
            latGrid = GetGrid(1);
            if (latGrid == null && dataumRtcmGridResiduals.HorizontalShiftIndicator != 0)
            {
                // When only checking, a missing grid counts as a change but stays null, so its
                // cells are not compared below.
                if (updateGridWithChanges)
                {
                    latGrid = AddGrid(1);
                }
                fileModified = true;
            }
            lonGrid = GetGrid(2);
            if (lonGrid == null && dataumRtcmGridResiduals.HorizontalShiftIndicator != 0)
            {
                if (updateGridWithChanges)
                {
                    lonGrid = AddGrid(2);
                }
                fileModified = true;
            }
            heightGrid = GetGrid(3);
            // The height grid depends on the vertical indicator, while the latitude and longitude
            // grids both depend on the horizontal one.
            if (heightGrid == null && dataumRtcmGridResiduals.VerticalShiftIndicator != 0)
            {
                if (updateGridWithChanges)
                {
                    heightGrid = AddGrid(3);
                }
                fileModified = true;
            }
            //  Update the grids with any changes
            int index = 0;
            // The block always covers rows rowNum to rowNum+3 and columns colNum to colNum+3; the
            // offset arrays need at least 16 entries.
            for (int row = 0; row < 4; row++)
            {
                for (int col = 0; col < 4; col++)
                {
                    // The datum arrays list the highest grid row first: row 0, column 0 reads
                    // index 12, and row 3, column 0 reads index 0.
                    index = col + (3 - row) * 4;
                    if (latGrid != null)
                    {
                        double dateumLatOffset = dataumRtcmGridResiduals.LatOffsets[index];

                        // The difference is tested with the angle tolerance, so values differing
                        // by less than it are treated as equal and are not rewritten.
                        if (RtdUtils.IsZeroAngle(latGrid.GetValue(rowNum + row, colNum + col) - dateumLatOffset ) == false)
                        {
                            if(updateGridWithChanges)
                            {
                                latGrid.AddValue(rowNum + row, colNum + col, dateumLatOffset);
                            }
                            fileModified = true;
                        }
                    }
                    if (lonGrid != null)
                    {
                        double dateumLonOffset = dataumRtcmGridResiduals.LongOffsets[index];

                        if (RtdUtils.IsZeroAngle(lonGrid.GetValue(rowNum + row, colNum + col) - dateumLonOffset) == false)
                        {
                            if (updateGridWithChanges)
                            {
                                lonGrid.AddValue(rowNum + row, colNum + col,dateumLonOffset);
                            }
                            fileModified = true;
                        }
                    }
                    if (heightGrid != null)
                    {
                        double dateumHeightOffset = dataumRtcmGridResiduals.HeightOffsets[index];
                        // Heights use the distance tolerance instead of the angle one.
                        if (RtdUtils.IsZeroDistance(heightGrid.GetValue(rowNum + row, colNum + col) - dateumHeightOffset) == false)
                        {
                            if (updateGridWithChanges)
                            {
                                heightGrid.AddValue(rowNum + row, colNum + col,  dateumHeightOffset);
                            }
                            fileModified = true;
                        }
                    }
                }
            }
            return fileModified;
        }

        /// <summary>
        /// Compares every header parameter with the datum parameters, returns true if any differs,
        /// and writes the new values only when updateParamsWithChanges is true.
        /// </summary>
        public bool IsDifferentParams(DatumRtcmParameters datumRtcmParameters,  bool updateParamsWithChanges)
        {

            try
            {

                bool fileModified = false;
                // Get source & Target names
                string sourceName = string.Empty;
                string targetName = string.Empty;
                // When nothing is loaded the stored names count as empty, so any non-empty datum
                // name is treated as a change.
                if (this.Loaded)
                {
                    sourceName = System.Text.Encoding.UTF8.GetString(header.sourceEllipsoid, 0, header.sourceEllipsoid.Length).TrimEnd('\0');
                    targetName = System.Text.Encoding.UTF8.GetString(header.targetEllipsoid, 0, header.targetEllipsoid.Length).TrimEnd('\0');
                }

                // Names are compared ignoring case, so "wgs84" against a stored "WGS84" is not a
                // change and the stored spelling is kept.
                if (string.Compare(sourceName, datumRtcmParameters.SourceName, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    fileModified = true;
                    if (updateParamsWithChanges)
                    {
                        // The field is cleared first so a shorter new name leaves no tail of the
                        // old one; names longer than 32 bytes are stored truncated, and a null
                        // name makes GetBytes throw, which the catch turns into false.
                        System.Array.Clear(header.sourceEllipsoid, 0, header.sourceEllipsoid.Length);
                        byte[] sourceNameBytes = System.Text.Encoding.UTF8.GetBytes(datumRtcmParameters.SourceName);
                        System.Array.Copy(sourceNameBytes, header.sourceEllipsoid, Math.Min(sourceNameBytes.Length, header.sourceEllipsoid.Length));
                    }
                }

                if (string.Compare(targetName, datumRtcmParameters.TargetName, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    fileModified = true;
                    if (updateParamsWithChanges)
                    {
                        System.Array.Clear(header.targetEllipsoid, 0, header.targetEllipsoid.Length);
                        byte[] targetNameBytes = System.Text.Encoding.UTF8.GetBytes(datumRtcmParameters.TargetName);
                        System.Array.Copy(targetNameBytes, header.targetEllipsoid, Math.Min(targetNameBytes.Length, header.targetEllipsoid.Length));
                    }
                }

                // Each field is passed by ref so the helper can set fileModified and, when asked,
                // overwrite the header field in place.
                RtdUtils.UpdateIfDifferentInt(ref header.messageNumber, datumRtcmParameters.MessageNumber, ref fileModified, updateParamsWithChanges);
                // The byte casts keep only the low 8 bits in an unchecked context, so a value of
                // 300 is compared as 44.
                RtdUtils.UpdateIfDifferentByte(ref header.systemID, (byte)datumRtcmParameters.SystemIDNumber, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref header.invTransformMsgs, (byte)datumRtcmParameters.InvolvedTransformationMessages, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref header.plateNumber, (byte)datumRtcmParameters.PlateNumber, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref header.compIndicator, (byte)datumRtcmParameters.ComputationIndicator, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref header.heightIndicator, (byte)datumRtcmParameters.HeightIndicator, ref fileModified, updateParamsWithChanges);
                // Each field is checked with the RtdUtils comparer named for its kind (angle,
                // distance or scale factor).
                RtdUtils.UpdateIfDifferentAngle(ref header.validAreaLatOrigin, datumRtcmParameters.ValidAreaLatOrigin, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentAngle(ref header.validAreaLonOrigin, datumRtcmParameters.ValidAreaLongOrigin, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentAngle(ref header.validAreaLatExtents, datumRtcmParameters.ValidAreaLatExtents,ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentAngle(ref header.validAreaLonExtents, datumRtcmParameters.ValidAreaLongExtents, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentDistance(ref header.dX, datumRtcmParameters.DX, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentDistance(ref header.dY, datumRtcmParameters.DY, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentDistance(ref header.dZ, datumRtcmParameters.DZ, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentAngle(ref header.rX, datumRtcmParameters.RX, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentAngle(ref header.rY, datumRtcmParameters.RY,ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentAngle(ref header.rZ, datumRtcmParameters.RZ, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentScaleFactor(ref header.SF, datumRtcmParameters.SF, ref fileModified, updateParamsWithChanges);

                // A datum value below MISSING_LIMIT is skipped while the stored value is zero; in
                // every other case the value is compared and may be written.
                if (datumRtcmParameters.MoloBadekasX < RtdUtils.MISSING_LIMIT && RtdUtils.IsZeroDistance(header.moloBadekasX))
                {
                }
                else
                {
                    RtdUtils.UpdateIfDifferentDistance(ref header.moloBadekasX, datumRtcmParameters.MoloBadekasX, ref fileModified, updateParamsWithChanges);
                }
                if (datumRtcmParameters.MoloBadekasY < RtdUtils.MISSING_LIMIT && RtdUtils.IsZeroDistance(header.moloBadekasY))
                {
                }
                else
                {
                    RtdUtils.UpdateIfDifferentDistance(ref header.moloBadekasY, datumRtcmParameters.MoloBadekasY, ref fileModified, updateParamsWithChanges);
                }
                if (datumRtcmParameters.MoloBadekasZ < RtdUtils.MISSING_LIMIT && RtdUtils.IsZeroDistance(header.moloBadekasZ))
                {
                }
                else
                {
                    RtdUtils.UpdateIfDifferentDistance(ref header.moloBadekasZ, datumRtcmParameters.MoloBadekasZ, ref fileModified, updateParamsWithChanges);
                }
                // Axis lengths use the plain double comparer.
                RtdUtils.UpdateIfDifferentDouble(ref header.sourceSemiMajorAxis, datumRtcmParameters.SourceSemiMajorAxis, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentDouble(ref header.sourceSemiMinorAxis, datumRtcmParameters.SourceSemiMinorAxis, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentDouble(ref header.targetSemiMajorAxis, datumRtcmParameters.TargetSemiMajorAxis, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentDouble(ref header.targetSemiMinorAxis, datumRtcmParameters.TargetSemiMinorAxis, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref header.horz7PQualityIndicator, (byte)datumRtcmParameters.Horz7PQualityIndicator, ref fileModified, updateParamsWithChanges);
                RtdUtils.UpdateIfDifferentByte(ref header.vert7PQualityIndicator, (byte)datumRtcmParameters.Vert7PQualityIndicator, ref fileModified, updateParamsWithChanges);
                return fileModified;
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Builds the expected file name from datum parameters; null parameters give null, which
        /// LoadFromDatum treats as failure.
        /// </summary>
        public string MakeFilenameFromParams(DatumRtcmParameters datumRtcmParameters, DatumRtcmGridResiduals dataumRtcmGridResiduals)
        {
            try
            {
                if(datumRtcmParameters ==null)
                {
                    return null;
                }
                // Missing residuals give 0 as the date, which MakeFileName uses only when bit 0 of
                // the involved messages is set.
                return MakeFileName(
                        datumRtcmParameters.TargetName,    //targetName
                        (byte)datumRtcmParameters.SystemIDNumber,//systemId
                        datumRtcmParameters.ValidAreaLatOrigin,  // latOrigin
                        datumRtcmParameters.ValidAreaLongOrigin,  // lonOrigin
                        datumRtcmParameters.ValidAreaLatExtents,  // latExtents
                        datumRtcmParameters.ValidAreaLongExtents,  // lonExtents
                        (byte)datumRtcmParameters.ComputationIndicator, // CommIndicate
                        (byte)datumRtcmParameters.HeightIndicator,  // heightIndicator
                        (byte)datumRtcmParameters.Horz7PQualityIndicator,  // h7pqi
                        (byte)datumRtcmParameters.Vert7PQualityIndicator,   // v7PQI
                        datumRtcmParameters.InvolvedTransformationMessages,  // Involved Transform Msgs
                        dataumRtcmGridResiduals == null ? 0 : dataumRtcmGridResiduals.ModifiedJulianDate   // MJD
                        );
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
        }

        /// <summary>
        /// Builds the name from a parsed header, decoding the target ellipsoid name and dropping
        /// its trailing zero bytes, so LoadFile can compare it with the real file name.
        /// </summary>
        public string MakeFilenameFromParams(RtdHeader header)
        {
            try
            {
                return MakeFileName(
                        Encoding.UTF8.GetString(header.targetEllipsoid, 0, header.targetEllipsoid.Length).TrimEnd('\0'),    //targetName
                        header.systemID,//systemId
                        header.validAreaLatOrigin,  // latOrigin
                        header.validAreaLonOrigin,  // lonOrigin
                        header.validAreaLatExtents,  // latExtents
                        header.validAreaLonExtents,  // lonExtents 
                        header.compIndicator, // CommIndicate
                        header.heightIndicator,  // heightIndicator
                        header.horz7PQualityIndicator,  // h7pqi
                        header.vert7PQualityIndicator,   // v7PQI
                        header.invTransformMsgs,
                        header.residuals.modifiedJulianDate   // MJD
                        );
            }
            catch (Exception e)
            {
                e.ToString();
                return null;
            }
        }

        /// <summary>
        /// Builds a name shaped as target-system-latStart-latEnd-lonStart-lonEnd-four letters, then
        /// an optional hex date, then ".RTD"; the origins are centres and the extents are full
        /// widths.
        /// </summary>
        public string MakeFileName(
           string targetName,    //targetName
           byte systemId,    //systemId
           double latOrigin,  // latOrigin
           double lonOrigin,  // lonOrigin
           double latExtents,  // latExtents
           double lonExtents,  // lonExtents
           int comIndicator, // CommIndicate
           int heightIndicator,  // heightIndicator
           byte h7pqi,  // h7pqi
           byte v7pqi,   // v7PQI
           int invTransMsgs, // Involved Transform Msgs
           int modifiedJulianDate  // MJD
            )
        {
            // Any origin or extent below MISSING_LIMIT yields null, which both callers treat as a
            // failed name.
            if (latOrigin < RtdUtils.MISSING_LIMIT ||
                lonOrigin < RtdUtils.MISSING_LIMIT ||
                latExtents < RtdUtils.MISSING_LIMIT ||
                lonExtents < RtdUtils.MISSING_LIMIT
                )
            {
                return null;
            }

            string fileName = targetName;
            // The byte is appended in decimal, so a system ID of 7 adds "-7".
            fileName += "-" + systemId;
            // Half the extent on each side of the centre: an origin of 50 with extents of 2 gives
            // a range of 49 to 51.
            double validAreaLatOrigin = latOrigin - latExtents / 2;
            double validAreaLonOrigin = lonOrigin - lonExtents / 2;
            double validAreaLatEnd = latOrigin + latExtents / 2;
            double validAreaLonEnd = lonOrigin + lonExtents / 2;
            fileName += "-" + RtdUtils.CoordAsString(validAreaLatOrigin, "NS");
            fileName += "-" + RtdUtils.CoordAsString(validAreaLatEnd, "NS");
            fileName += "-" + RtdUtils.CoordAsString(validAreaLonOrigin, "EW");
            fileName += "-" + RtdUtils.CoordAsString(validAreaLonEnd, "EW");

            // Each indicator maps to a capital letter by adding 65, so 0 gives 'A' and 2 gives
            // 'C'; the first letter gets a dash and the other three follow directly.
            fileName += "-" + (char)(comIndicator + 65);//Comp indicator
            fileName += (char)(heightIndicator + 65);  //  Height Indicator
            fileName += (char)(h7pqi + 65);
            fileName += (char)(v7pqi + 65);
            if ((invTransMsgs & 0x01) == 0x01)  //first bit set
            {
                // The date is written as at least four uppercase hex digits: 4660 gives "1234" and
                // 10 gives "000A".
                fileName += "-" + modifiedJulianDate.ToString("X4");
            }
            fileName += ".RTD";               //   File name
            return fileName;
        }

        /// <summary>
        /// Writes the header and then the grids to path joined with fileName, returning false on a
        /// missing name or path, a grid write failure or any exception.
        /// </summary>
        public bool WriteFile(string path)
        {
            try
            {
                bool result = true;
                // fileName is set only by LoadFile or LoadFromDatum, so a bare new object cannot
                // be written.
                if (string.IsNullOrWhiteSpace(this.fileName) || string.IsNullOrWhiteSpace(path))
                {
                    return false;
                }

                // FileMode.Create replaces an existing file, so a failed write leaves a truncated
                // or partial file behind.
                using (FileStream file = new FileStream(Path.Combine(path, this.fileName), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                {
                    if(file == null)
                    {
                        return false;
                    }
                    // Write header
                    byte[]  arr = ConvertRtdHeaderToBytes(this.header);
                    // The header bytes come first, so LoadFile can read them back before any grid
                    // records.
                    file.Write(arr, 0, arr.Length);

                    // Write grid lines
                    for (LinkedListNode<RtdGrid> gridRow = grids.First; gridRow != null && result; gridRow = gridRow.Next)
                    {
                        // Grids are written in list order, which is ascending grid number, and the
                        // loop stops at the first grid whose Write returns false.
                        result = gridRow.Value.Write(file);
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }
        }

        /// <summary>
        /// Mirrors ConvertBytesToRtdHeader, using the same field order and sizes so the 300 bytes
        /// written can be parsed back; any buffer bytes past offset 299 stay zero.
        /// </summary>
        private byte[] ConvertRtdHeaderToBytes(RtdHeader header)
        {
            int pos = 0;
            int structSize = Marshal.SizeOf(typeof(RtdHeaderEx));
            byte[] bytes = new byte[structSize];
            // Arrays are copied with their own lengths, so a null array throws and a wrong length
            // shifts all later offsets; WriteFile catches the exception and returns false.
            byte[] arr = header.identifier;
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = new byte[1] { header.version };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = header._res0;
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = header.sourceEllipsoid;
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = header.targetEllipsoid;
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            // BitConverter uses the machine byte order, matching how ConvertBytesToRtdHeader
            // decodes the value.
            arr = BitConverter.GetBytes(header.messageNumber);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = new byte[1] { header.systemID };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = new byte[1] { header.invTransformMsgs };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = new byte[1] { header.plateNumber };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = new byte[1] { header.compIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            arr = new byte[1] { header.heightIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;

            // The eighteen doubles follow in the same order the parser reads them, starting at
            // offset 105.
            arr = BitConverter.GetBytes(header.validAreaLatOrigin);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.validAreaLonOrigin);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.validAreaLatExtents);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.validAreaLonExtents);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.dX);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.dY);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.dZ);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.rX);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.rY);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.rZ);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.SF);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.moloBadekasX);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.moloBadekasY);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.moloBadekasZ);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.sourceSemiMajorAxis);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.sourceSemiMinorAxis);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.targetSemiMajorAxis);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.targetSemiMinorAxis);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.horz7PQualityIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.vert7PQualityIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.residuals.horizontalShiftIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.residuals.verticalShiftIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.residuals.gridAreaLatSpacing);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.residuals.gridAreaLonSpacing);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.residuals.horzInterpolationMethod };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.residuals.vertInterpolationMethod };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.residuals.horzGridQualityIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = new byte[1] { header.residuals.vertGridQualityIndicator };
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            arr = BitConverter.GetBytes(header.residuals.modifiedJulianDate);
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            // The reserved tail ends the layout at offset 299.
            arr = header.residuals._res1;
            Array.Copy(arr, 0, bytes, pos, arr.Length);
            pos += arr.Length;
            return bytes;
        }

        /// <summary>
        /// Load the grid data from file.
        /// </summary>
        /// <param name="file"> The reference to open file.</param>
        public bool LoadGrids(FileStream file)
        {
            if (file == null)
            {
                return false;
            }
            // Reads records until the stream ends: each record has a row header followed by
            // (lastIndex - firstIndex + 1) doubles, and a clean end needs the last header read to
            // return 0 bytes.
            bool  result = true;
            int bytes_read = 0;
            RTDGridRow gridRow = new RTDGridRow();

            // The row parser uses the first 32 bytes (four doubles), so the marshalled size of
            // RTDGridRow must be at least that.
            int   structSize = Marshal.SizeOf(typeof(RTDGridRow));
            byte[] bytes = new byte[structSize];

            // Reading starts where the header read stopped.
            bytes_read = file.Read(bytes, 0, bytes.Length);
            while(bytes_read == bytes.Length)
            {
                gridRow = ConvertBytesToRtdGridRow(bytes);
                // A record with grid number 0 has no values after it, so only the next header is
                // read.
                if (0 == gridRow.gridNumber)
                {
                    Array.Clear(bytes, 0, bytes.Length);
                    bytes_read = file.Read(bytes, 0, bytes.Length);
                    continue;
                }

                // Get grid
                RtdGrid grid = GetGrid((int)gridRow.gridNumber);
                // Create grid if it does not exist
                if(grid == null)
                {
                    // Grids come into being on first use, and AddGrid keeps the list sorted
                    // whatever order the records appear in.
                    grid = this.AddGrid((int)gridRow.gridNumber);
                }
                // The header values are doubles truncated to int, so a firstIndex of 3 and a
                // lastIndex of 6 read four values (32 bytes); a lastIndex below firstIndex reads
                // none.
                double temp = 0;

                // Load values for range from min to max
                for (int i = (int)gridRow.firstIndex; i <= (int)gridRow.lastIndex; i++)
                {
                    // Get offset
                    byte[] val = new byte[8];
                    int count = file.Read(val, 0, val.Length);

                    // A short value read ends this record and marks the load failed, but the outer
                    // loop still reads the next header; at end of stream that read returns 0 and
                    // the loop ends.
                    if (count != 8)
                    {
                        result = false;
                        break;
                    }
                    temp = BitConverter.ToDouble(val, 0);
                    // The file's bad-value marker is swapped for the in-memory missing value, so
                    // the rest of the code sees a single sentinel.
                    if (temp == RtdUtils.RTD_BAD_VALUE)
                    {
                        temp = RtdUtils.MISSING_VALUE;
                    }
                    // Values land in the record's row at columns firstIndex to lastIndex.
                    grid.AddValue((int)gridRow.rowNumber, i, temp);
                }
                Array.Clear(bytes, 0, bytes.Length);
                bytes_read = file.Read(bytes, 0, bytes.Length);
            }
            // A non-zero count here means a trailing partial header, which fails the load.
            if (bytes_read != 0)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Decodes a row header as four doubles at offsets 0, 8, 16 and 24: grid number, first
        /// index, last index and row number.
        /// </summary>
        private RTDGridRow ConvertBytesToRtdGridRow(byte[] bytes)
        {
            RTDGridRow gridRow = new RTDGridRow();

            int pos = 0;
            byte[] arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            gridRow.gridNumber = BitConverter.ToDouble(arr, 0);


            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            gridRow.firstIndex = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            gridRow.lastIndex = BitConverter.ToDouble(arr, 0);

            arr = new byte[8];
            Array.Copy(bytes, pos, arr, 0, arr.Length);
            pos += arr.Length;
            gridRow.rowNumber = BitConverter.ToDouble(arr, 0);

            return gridRow;
        }
    }
}
