/*
 * Holds a sparse grid of doubles as an ascending linked list of RtdRow objects, each with an
 * ascending linked list of RtdRowValue cells. AddValue keeps both orders and the row bounds, and
 * GetValue and GetRow walk the lists, giving RtdUtils.MISSING_VALUE for absent cells. Write calls
 * WriteRow for each row number between the bounds, and each row goes out as a block of doubles. If
 * all rows succeed, Write then appends a fixed-size grid-row record from ConvertRtdGridRowToBytes.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Brimeto.Ems.IoImpl.Rtd
{
	public class RtdGrid
    {
        public int gridNumber;
        /// <summary>
        /// A value of -1 means nothing has been added yet. Otherwise these hold the lowest and
        /// highest row numbers added or copied, and Write scans between them.
        /// </summary>
        public int minRowIndex;
        public int maxRowIndex;
        public RtdRow head; 

        public RtdGrid(int gridNumber)
		{ 
            head = null;

            Init();

            // This must follow Init, which resets gridNumber to 0.
            this.gridNumber = gridNumber;
         }
  
         /// <summary>
         /// init the grid value.
         /// </summary>
         private void Init()
         {
             gridNumber = 0;
             minRowIndex = -1;
             maxRowIndex = -1;
             head = null;
         }

         /// <summary>
         /// copy from the same rtd.grid.
         /// </summary>
         /// <param name="n"></param>
         public void CopyFrom(RtdGrid n)
         {
             // RtdGrid defines no == operator, so this compares references. Without the check,
             // copying a grid into itself would clear it in Init before any row was read.
             if (this != n)
             {
                 this.Init();

                 this.gridNumber = n.gridNumber;
                 this.minRowIndex = n.minRowIndex;
                this.maxRowIndex = n.maxRowIndex;
                // Rebuilding through AddValue gives the copy its own nodes, and AddValue can only
                // widen the bounds copied above.
                for (RtdRow rrp = n.head; rrp != null; rrp = rrp.next)
                {
                     for (RtdRowValue rrvp = rrp.head; rrvp != null; rrvp = rrvp.next)
                     {
                         AddValue(rrp.rowNumber, rrvp.colNumber, rrvp.value);
                     }
                 }
             }
         }


         /// <summary>
         /// Get value by row(x) col(y).
         /// </summary>
         /// <param name="row"></param>
         /// <param name="col"></param>
         /// <returns></returns>
         public double GetValue(int row, int col)
         {
             RtdRow rrp = GetRow(row);
             if (rrp != null)
             {
                 return rrp.GetValue(col);
             }
        
             return RtdUtils.MISSING_VALUE;
         }

        /// <summary>
        /// Set value at row(x) col(y) in RtdGrid.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="value"></param>
        public void AddValue(int row, int col, double value)
        {
            // The -1 sentinel lets the first value set both bounds.
            if (row < minRowIndex || -1 == minRowIndex)
            {
                minRowIndex = row;
            }
            if (row > maxRowIndex || -1 == maxRowIndex)
            {
                maxRowIndex = row;
            }

            if (this.head != null)
            {
                //insert into curr grid. smaller first.
                if (row < this.head.rowNumber)
                {
                    // This local head shadows the field and links to the old first row.
                    RtdRow head = new RtdRow(row, this.head);
                    head.AddValue(col, value);
                    this.head = head;

                    return;
                }
                
                bool setFlg = false;
                RtdRow rrp = this.head;

                // Walks until the row is found, the next row is larger, or the tail is reached.
                // With rows 2, 5 and 9, adding 7 stops at 5 and links the new row between 5 and 9.
                while (!setFlg)
                {
                    if (row == rrp.rowNumber)
                    {
                        // A repeated row and column overwrites the earlier value.
                        rrp.AddValue(col, value);
                        setFlg = true;
                    }
                    else if (rrp.next != null)
                    {
                        //insert into curr grid. smaller first.
                        if (row < rrp.next.rowNumber)
                        {
                            RtdRow newRow = new RtdRow(row, rrp.next);
                            newRow.AddValue(col, value);
                            rrp.next = newRow;
                            setFlg = true;
                        }
                        else
                        {
                            rrp = rrp.next;
                        }
                    }
                    else
                    {
                        RtdRow newRow = new RtdRow(row, null);
                        newRow.AddValue(col, value);
                        rrp.next = newRow;
                        setFlg = true;
                    }
                }
            }
            else 
            {
                this.head = new RtdRow(row, null);

                this.head.AddValue(col, value);
            }

            return;
        }

         /// <summary>
         /// Return the grid number for rtd.
         /// </summary>
         /// <returns></returns>
         public int GridNumber()
         {
             return gridNumber;
         }

         /// <summary>
         /// Write a RtdGrid in file.
         /// </summary>
         public bool Write(FileStream file)
         {
             // Row numbers without a row write nothing. On an empty grid both bounds are -1, so
             // only row -1 is tried and just the closing record is written.
             try
             {
                 //for all valid RtdRow.
                 for (int rowIndex = minRowIndex; rowIndex <= maxRowIndex; rowIndex++)
                 {
                     if (!(WriteRow(file, rowIndex)))
                     {
                         return false;
                     }
                 }

                 // A struct local needs every field assigned before use, hence the four zeros;
                 // this record is written after all rows.
                 RTDGridRow gridRow;
                 gridRow.gridNumber = 0;
                 gridRow.firstIndex = 0;
                 gridRow.lastIndex = 0;
                 gridRow.rowNumber = 0;

                 byte[] buff = ConvertRtdGridRowToBytes(gridRow);
                 file.Write(buff, 0, buff.Length);

                 return true;
             }
             catch (Exception ex)
             {
		        // The exception text is discarded, so failure shows only as false.
		        ex.ToString();
        		return false;
             }
         }

        /// <summary>
        /// Packs the four fields in order with BitConverter, in machine byte order, into a buffer
        /// of Marshal.SizeOf bytes; any bytes beyond them stay zero.
        /// </summary>
        private byte[] ConvertRtdGridRowToBytes(RTDGridRow gridRow)
        {
            int startLen = 0;

            byte[] buff = new byte[Marshal.SizeOf(typeof(RTDGridRow))];

            byte[] gridNumberBytes = BitConverter.GetBytes(gridRow.gridNumber);
            Array.Copy(gridNumberBytes, 0, buff, startLen, gridNumberBytes.Length);
            startLen += gridNumberBytes.Length;

            byte[] firstIndexBytes = BitConverter.GetBytes(gridRow.firstIndex);
            Array.Copy(firstIndexBytes, 0, buff, startLen, firstIndexBytes.Length);
            startLen += firstIndexBytes.Length;

            byte[] lastIndexBytes = BitConverter.GetBytes(gridRow.lastIndex);
            Array.Copy(lastIndexBytes, 0, buff, startLen, lastIndexBytes.Length);
            startLen += lastIndexBytes.Length;

            byte[] rowNumberBytes = BitConverter.GetBytes(gridRow.rowNumber);
            Array.Copy(rowNumberBytes, 0, buff, startLen, rowNumberBytes.Length);
            startLen += rowNumberBytes.Length;

            return buff;
        }

         /// <summary>
         /// Write row.
         /// </summary>
         /// <param name="file"></param>
         /// <param name="row"></param>
         /// <returns></returns>
         public bool WriteRow(FileStream file, int row)
         {
             try
             {
                 int firstIndex = -1, lastIndex = -1;
                 double value;
                 RtdRow r;

                 //if the row exists, write the row.
                 r = GetRow(row);
                 if (r != null)
                 {
                     firstIndex = r.firstIndex;
                     lastIndex = r.lastIndex;

                     //if none value, not write into database.
                     if (-1 == firstIndex)
                     {
                         // A row holding no value writes nothing and still counts as success.
                         return true;
                     }

                     int result = 0;
                     // The record has four header values plus one per column, so columns 3 to 7
                     // give 9 doubles, or 72 bytes. Headers are stored with 0.5 added, so grid 4
                     // becomes 4.5.
                     int length = lastIndex - firstIndex + 5;
                     double[] preDataArr = new double[length];
                     byte[] byeInfoArr = new byte[length * 8];
                     preDataArr[result++] = gridNumber + 0.5;
                     preDataArr[result++] = firstIndex + 0.5;
                     preDataArr[result++] = lastIndex + 0.5;
                     preDataArr[result++] = row + 0.5;
                     // Gaps in the range are written too, with GetValue giving MISSING_VALUE for
                     // them; values below MISSING_LIMIT become RTD_BAD_VALUE.
                     for (int i = firstIndex; i <= lastIndex; i++)
                     {
                         value = r.GetValue(i);
                         if (value < RtdUtils.MISSING_LIMIT)
                         {
                             value = RtdUtils.RTD_BAD_VALUE;
                         }

                         preDataArr[result++] = value;
                     }

                     // Copies the raw bytes of the doubles, eight each, in machine byte order.
                     System.Buffer.BlockCopy(preDataArr, 0, byeInfoArr, 0, byeInfoArr.Length);

                     file.Write(byeInfoArr, 0, byeInfoArr.Length);
                 }

                 return true;
             }
             catch (Exception ex)
             {
                 ex.ToString();
		        return false;
             }
         }

        /// <summary>
        /// Get the specified RtdRow.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public RtdRow GetRow(int row)
        {
            RtdRow rrp = this.head;

            // Ascending order lets the walk stop at the first row not below the request. With rows
            // 2, 5 and 9, asking for 6 stops at 9 and returns null.
            while (rrp != null && row > rrp.rowNumber)
            {
                rrp = rrp.next;
            }

            if (rrp != null && row == rrp.rowNumber)
            {
                return rrp;
            }

            return null;
        }
    }
}
