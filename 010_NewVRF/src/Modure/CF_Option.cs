/*
 * Searches a form's option controls, a ListView of options and a grid of options with quantities,
 * finding entries by option ID, and checks an option table for fresh-air kits. The controls are
 * passed in through write-only properties. Until then the searches run over empty default controls
 * and find nothing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF.Modure
{
    public class CF_Option
    {
        public ListView LstVewOpton { set { lvOption = value; } }
         public DataGridViewEx dtgv_Option { set { dtGV_Option = value; } }

        private ListView lvOption = new ListView();
        private DataGridViewEx dtGV_Option = new DataGridViewEx();
        
        //オプションのターゲット
        public int Is_Checed_Terget(int pi_SelectID , out int pi_Checed)
        {
            // Returns the index of the item whose Tag, converted by Cnvrt_int, equals pi_SelectID,
            // and sets pi_Checed to 1 if that item is checked or 0 if not. The loop does not stop
            // at a match, so the last match wins. -1 for both means no match.
            int wi_Terget = -1;
            pi_Checed = -1;
            for (int i = 0; i < lvOption.Items.Count; i++)
            {

                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0,lvOption.Items[i].Tag.ToString()) == pi_SelectID)
                {
                    wi_Terget = i;
                    if (lvOption.Items[i].Checked == true)
                    {
                        pi_Checed = 1;
                    }
                    else
                    {
                        pi_Checed = 0;
                    }
                }
            }
            return wi_Terget;
        }
        //該当オプションはオートケーシングか不測を調べる
        public int Search_AutoAddOptionIdx(int pi_SelectID , out int pi_Nos)
        {
            int wi_Terget = -1;
            pi_Nos = 0;
            for (int i = 0; i < dtGV_Option.Rows.Count; i++)
            {
                
                // Runs the same last-match scan over grid rows by Optn_Kind. pi_Nos gets the
                // matched row's Quantity and stays 0 when no row matches.
                if (ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtGV_Option.Rows[i].Cells["Optn_Kind"].Value.ToString()) == pi_SelectID)
                {
                    wi_Terget = i;
                    pi_Nos = ClsSTC_GLB.STC_GLB.Cnvrt_int(0, dtGV_Option.Rows[i].Cells["Quantity"].Value.ToString());
                }
            }
            return wi_Terget;
        }

        /// <summary>
        /// フレッシュエア・キットオプションの有無
        /// 引数　：　TableStyle用テータテーブル
        /// 　　　　(管理用項目は除く)
        /// </summary>
        public string Exsist_FreshAir_Kit(DataTable pdt_IndrOption, bool pb_prt = true)
        {
            DataAccess_Class clsDA = new DataAccess_Class();
            String wstr_Ret = "";
            for (int i = 0; i < pdt_IndrOption.Rows.Count; i++)
            {
                // Stops at the first fresh-air kit and returns the text of message 3285, showing
                // it only when pb_prt is true. An empty result means no such option.
                if (clsDA.Is_FreshAir_Kit(pdt_IndrOption.Rows[i]["Optn_Kind"].ToString()) == true)
                {
                    //算定出来ない項目です。
                    String wstr_Mesage = ClsSTC_GLB.STC_GLB.mgo_Dba.Get_Language(3285);
                    if (pb_prt == true)
                    {
                        Utils.ShowOKDialog(wstr_Mesage);
                    }
                    wstr_Ret = wstr_Mesage;
                    break;
                }
            }
            return wstr_Ret;
        }

    }
}
