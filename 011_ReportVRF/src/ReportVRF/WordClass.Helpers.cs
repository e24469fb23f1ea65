/*
 * Private WordClass helpers: a check for whether a series is flagged available in the shared
 * g_wdtSeries table, a message formatter, file-type flags and a parameterless delegate type.
 */
using System;
using System.Linq;
using NewVRF;
using DataTable = System.Data.DataTable;
using DataSet = System.Data.DataSet;
using System.Data;
using Microsoft.Office.Interop.Word;


namespace ReportVRF
{
    partial class WordClass
    {

        /// <summary>
        /// Returns true only when the first row matching the Series filter has Avlflg equal to "1";
        /// no match or any other value gives false.
        /// </summary>
        private bool Is_Available_Series(string ps_Series)
        {
            bool  returnValue = false;
            System.Data.DataRow[] wdrSeries = g_wdtSeries.Select("Series = " + Utils.StringAdd(ps_Series));
            if ((wdrSeries.Length >  0))
            {
                if ((wdrSeries[0]["Avlflg"].ToString() ==  "1"))
                {
                    returnValue =  true;
                }
            }
            return returnValue;
        }
        
        private void SubMessageOut(int pi_Level, string ps_Message)
        {
            try
            {
                string s=("[WordClass]：" + ps_Message);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Word is doc | docx (1 | 2 = 3), so (type &amp; Word) != 0 matches either Word format,
        /// and doc | pdf = 5 still matches.
        /// </summary>
        [Flags]
        enum FileTypes
        {
            None = 0,
            doc = 1,
            docx = 2,
            pdf = 4,
            Word = 3,
        }

        private delegate void del();
    }



}
