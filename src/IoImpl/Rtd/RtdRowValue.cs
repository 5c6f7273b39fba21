/*
 * One cell in a row's ascending column list, whose value stays 0 until RtdRow.AddValue sets it.
 */
namespace Brimeto.Ems.IoImpl.Rtd
{
    public class RtdRowValue
    {
        public RtdRowValue next;
        public double value;
        public int colNumber;

        public RtdRowValue(int col, RtdRowValue next)
        {
            this.colNumber = col;
            this.next = next;
            this.value = 0;
        }
    }
}
