/*
 * One row of the sparse grid keeps its cells sorted by ascending colNumber, with firstIndex and
 * lastIndex tracking the lowest and highest column. Its next field links to the following,
 * higher-numbered row, which RtdGrid keeps in order.
 */
namespace Brimeto.Ems.IoImpl.Rtd
{
    public class RtdRow
    {
        public int firstIndex;
        public int lastIndex;
        public int rowNumber;
        public RtdRow next;
        public RtdRowValue head;

        public RtdRow(int row, RtdRow next)
        {
            this.rowNumber = row;
            this.next = next;
            // A value of -1 marks a row with no value, and the first AddValue call sets both.
            this.firstIndex = -1;
            this.lastIndex = -1;
            this.head = null;
        }

        /// <summary>
        /// Set value for RtdRow.
        /// </summary>
        /// <param name="col"></param>
        /// <param name="value"></param>
        public void AddValue(int col, double value)
        {
            if (-1 == firstIndex || col < firstIndex)
            {
                firstIndex = col;
            }
            if (-1 == lastIndex || col > lastIndex)
            {
                lastIndex = col;
            }

            if (this.head != null)
            {
                //insert into RtdRowValue list. smaller first.
                if (col < this.head.colNumber)
                {
                    // The local head shadows the field, and the new cell goes in front of the old
                    // first cell.
                    RtdRowValue head = new RtdRowValue(col, this.head);
                    head.value = value;
                    this.head = head;

                    return;
                }

                bool setFlg = false;
                RtdRowValue rrp = this.head;

                // The walk stops at a matching column, which is overwritten so each column appears
                // once. It also stops at a larger next column, where the cell is linked in, or at
                // the tail.
                while (!setFlg)
                {
                    if (col == rrp.colNumber)
                    {
                        rrp.value = value;
                        setFlg = true;
                    }
                    else if (rrp.next != null)
                    {
                        //insert into RtdRowValue list. smaller first.
                        if (col < rrp.next.colNumber)
                        {
                            RtdRowValue newRow = new RtdRowValue(col, rrp.next);
                            newRow.value = value;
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
                        RtdRowValue newRow = new RtdRowValue(col, null);
                        newRow.value = value;
                        rrp.next = newRow;
                        setFlg = true;
                    }
                }
            }
            else
            {
                this.head = new RtdRowValue(col, null);

                this.head.value = value;
            }

            return;
        }

        /// <summary>
        /// Get the value of specified coloumn.
        /// </summary>
        /// <param name="col"></param>
        /// <returns></returns>
        public double GetValue(int col)
        {
            RtdRowValue r = this.head;

            // Ascending order lets the walk stop at the first column not below col. An absent
            // column gives RtdUtils.MISSING_VALUE, which RtdGrid.WriteRow reads for gaps.
            while (r != null && col > r.colNumber)
            {
                r = r.next;
            }

            if (r != null && col == r.colNumber)
            {
                return r.value;
            }

            return RtdUtils.MISSING_VALUE;
        }
    }
}
