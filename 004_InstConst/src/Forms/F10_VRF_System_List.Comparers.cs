/*
 * Nested helpers for the form: a comparer that orders DataGridView rows by their cell values, and
 * a series/number pair with value equality. The comparer compares cells under the current culture,
 * first difference wins, with direction set once at construction.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace Inst_Const.Forms
{
    public partial class F10_VRF_System_List : Base_Form
    {
        #region Set Value

        public class DataGridViewComparer : IComparer
        {
            private int sortOrder;
            private Comparer comparer;

            public DataGridViewComparer(SortOrder order)
            {
                // Descending becomes -1 so the final product flips the result; any other order,
                // including None, sorts ascending.
                sortOrder = (order == SortOrder.Descending) ? -1 : 1;
                comparer = new Comparer(CultureInfo.CurrentCulture);
            }

            public int Compare(object x, object y)
            {
                var returnValue = 0;

                var dataGridViewRowX = (DataGridViewRow) x;
                var dataGridViewRowY = (DataGridViewRow) y;

                // Starting at index 1 keeps the first cell out of the ordering; the cell count
                // comes from row X only.
                for(var i = 1; i < dataGridViewRowX.Cells.Count; i++)
                {
                    returnValue = comparer.Compare(dataGridViewRowX.Cells[i].Value, dataGridViewRowY.Cells[i].Value);
                    // The first unequal pair decides, e.g. equal cell 1, then cell 2 values 3 and
                    // 5 give -1, or 1 when descending.
                    if(returnValue != 0)
                    {
                        break;
                    }
                }

                // Rows whose compared cells all match give 0 in either direction.
                return returnValue*sortOrder;
            }
        }

        public class SeriesOtdrPart : IEquatable<SeriesOtdrPart>
        {
            private string sSeries { get; set; }
            private int iOtdr { get; set; }

            public SeriesOtdrPart(string sSeriesParam, int iOtdrParam)
            {
                sSeries = sSeriesParam;
                iOtdr = iOtdrParam;
            }

            public override string ToString()
            {
                return "sSeries: "+ sSeries + "   iOtdr: " + iOtdr;
            }

            public override bool Equals(object obj)
            {
                if (obj == null) return false;
                var objAsPart = obj as SeriesOtdrPart;
                if (objAsPart == null) return false;
                return Equals(objAsPart);
            }

            public override int GetHashCode()
            {
                // Only iOtdr feeds the hash, which stays consistent with Equals because equal
                // pairs always share iOtdr.
                return iOtdr;
            }

            public bool Equals(SeriesOtdrPart other)
            {
                if (ReferenceEquals(other, null)) return false;
                // Both the series text, compared ordinally, and the number must match.
                if (sSeries.Equals(other.sSeries))
                    return iOtdr.Equals(other.iOtdr);
                return false;
            }

            public static bool operator ==(SeriesOtdrPart mine, SeriesOtdrPart other)
            {
                // Two nulls count as equal; null against a non-null instance does not.
                if (ReferenceEquals(mine, null)) return ReferenceEquals(other, null);
                return mine.Equals(other);
            }

            public static bool operator !=(SeriesOtdrPart mine, SeriesOtdrPart other)
            {
                return !(mine == other);
            }
        }
        #endregion
    }
}
