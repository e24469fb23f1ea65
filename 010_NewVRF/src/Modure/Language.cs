/*
 * Loads the word table for one display number, then looks up message text by kind, group and
 * index, returning an empty string when no row matches.
 */
using System.Windows.Forms;
using System.Data;
namespace NewVRF.Modure
{
    class Language
    {
        DataTable wdt_Language;
        private int gi_dinplayNo;
        public Language(int DisplayNo)
        {
            gi_dinplayNo = DisplayNo;
            wdt_Language = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_LanguageDataTable(gi_dinplayNo);
            // Rows.Find needs this three-column primary key; a table without one makes Find throw.
            wdt_Language.PrimaryKey = new DataColumn[3] { wdt_Language.Columns["Kind"], wdt_Language.Columns["GroupNO"], 
                                                                        wdt_Language.Columns["xIndex"]};
        }

        public string get_LanguageWord(int pi_kind, int pi_GrpNo, int pi_Indx)
        {
            string wstr = "";
            if (wdt_Language != null)
            {
                DataRow wR = wdt_Language.Rows.Find(new object[] { pi_kind, pi_GrpNo, pi_Indx });
                if (wR != null)
                {
                    wstr = wR["Message"].ToString();
                }

            }

            return wstr;

        }
    }
}
