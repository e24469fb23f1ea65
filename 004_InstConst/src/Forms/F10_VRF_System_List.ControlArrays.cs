/*
 * Wires the sixteen per-slot controls of the system list into arrays that the caller supplies, and
 * sets the captions beside them from the language table. SetControllArraySub fills each non-null
 * array with the form's own controls and then gives all sixteen slots of that group one caption.
 * OutdoorBtn_Click opens the outdoor editor modally. After the editor closes, it re-reads the
 * system count from the shared data set, refreshes the unregistered list, resets the layout to
 * sixteen rows and redraws the list, in that order.
 */
using System;
using System.Windows.Forms;
using static Inst_Const.ClsSTC_GLB;
using GalraTra;

namespace Inst_Const.Forms
{
    public partial class F10_VRF_System_List : Base_Form
	{
        /// <summary>
        /// 생성된 System 개수에 따른 컨트롤 Array 설정
        /// </summary>
        private void SetControllArraySub(GroupBox[] VRFGroup, Label[] lblVRF_Name, Label[] lblOutdoor_cnt, Label[] lblIndoor_cnt,
            Label[] lblDtlOutdoor_cnt, Label[] lblDtlIndoor_cnt, Label[] lblDtlRB_cnt, Label[] lblDtlLon_cnt, Label[] lblDtlNWConv_cnt, Label[] lblDtlSA_cnt)
        {
            // Index 0 holds slot 1, and so on up to index 15 for slot 16. The same zero-based
            // offset is used for every array below.
            if (VRFGroup != null)
            {
                // VRFGroup must hold at least sixteen elements, since one of length 8 throws at
                // index 8. The elements are references to the form's own group boxes, so changes
                // made through the array show on screen.
                VRFGroup[0] = VRFgroup1;
                VRFGroup[1] = VRFgroup2;
                VRFGroup[2] = VRFgroup3;
                VRFGroup[3] = VRFgroup4;
                VRFGroup[4] = VRFgroup5;
                VRFGroup[5] = VRFgroup6;
                VRFGroup[6] = VRFgroup7;
                VRFGroup[7] = VRFgroup8;
                VRFGroup[8] = VRFgroup9;
                VRFGroup[9] = VRFgroup10;
                VRFGroup[10] = VRFgroup11;
                VRFGroup[11] = VRFgroup12;
                VRFGroup[12] = VRFgroup13;
                VRFGroup[13] = VRFgroup14;
                VRFGroup[14] = VRFgroup15;
                // The group boxes receive no caption in this method; their block only wires them.
                VRFGroup[15] = VRFgroup16;
            }
            // The name labels likewise get no caption here, only their array slots.
            if (lblVRF_Name != null)
            {
                lblVRF_Name[0] = lblVRFName_1;
                lblVRF_Name[1] = lblVRFName_2;
                lblVRF_Name[2] = lblVRFName_3;
                lblVRF_Name[3] = lblVRFName_4;
                lblVRF_Name[4] = lblVRFName_5;
                lblVRF_Name[5] = lblVRFName_6;
                lblVRF_Name[6] = lblVRFName_7;
                lblVRF_Name[7] = lblVRFName_8;
                lblVRF_Name[8] = lblVRFName_9;
                lblVRF_Name[9] = lblVRFName_10;
                lblVRF_Name[10] = lblVRFName_11;
                lblVRF_Name[11] = lblVRFName_12;
                lblVRF_Name[12] = lblVRFName_13;
                lblVRF_Name[13] = lblVRFName_14;
                lblVRF_Name[14] = lblVRFName_15;
                lblVRF_Name[15] = lblVRFName_16;
            }
            // Passing null skips the outdoor captions below as well as the wiring, so a caller
            // that wants those captions must pass this array.
            if (lblOutdoor_cnt != null)
            {
                // The array gets the _cnt labels; the plain lblOutdoor_n labels only receive the
                // caption below and go into no array.
                lblOutdoor_cnt[0] = lblOutdoor_cnt_1;
                lblOutdoor_cnt[1] = lblOutdoor_cnt_2;
                lblOutdoor_cnt[2] = lblOutdoor_cnt_3;
                lblOutdoor_cnt[3] = lblOutdoor_cnt_4;
                lblOutdoor_cnt[4] = lblOutdoor_cnt_5;
                lblOutdoor_cnt[5] = lblOutdoor_cnt_6;
                lblOutdoor_cnt[6] = lblOutdoor_cnt_7;
                lblOutdoor_cnt[7] = lblOutdoor_cnt_8;
                lblOutdoor_cnt[8] = lblOutdoor_cnt_9;
                lblOutdoor_cnt[9] = lblOutdoor_cnt_10;
                lblOutdoor_cnt[10] = lblOutdoor_cnt_11;
                lblOutdoor_cnt[11] = lblOutdoor_cnt_12;
                lblOutdoor_cnt[12] = lblOutdoor_cnt_13;
                lblOutdoor_cnt[13] = lblOutdoor_cnt_14;
                lblOutdoor_cnt[14] = lblOutdoor_cnt_15;
                lblOutdoor_cnt[15] = lblOutdoor_cnt_16;

                // The translated word is fetched once into slot 1's caption and then copied to the
                // other fifteen. This avoids sixteen identical lookups and keeps every slot's
                // caption identical.
                lblOutdoor_1.Text = STC_GLB.mgo_Dba.Get_Language(110, 1, 2, 1); //실외기 단어 (Outdoor)
                // Copying from lblOutdoor_1 needs slot 1 to be set first; if the lookup moved
                // below these lines, the copies would take the design-time text.
                lblOutdoor_2.Text = lblOutdoor_1.Text;
                lblOutdoor_3.Text = lblOutdoor_1.Text;
                lblOutdoor_4.Text = lblOutdoor_1.Text;
                lblOutdoor_5.Text = lblOutdoor_1.Text;
                lblOutdoor_6.Text = lblOutdoor_1.Text;
                lblOutdoor_7.Text = lblOutdoor_1.Text;
                lblOutdoor_8.Text = lblOutdoor_1.Text;
                lblOutdoor_9.Text = lblOutdoor_1.Text;
                lblOutdoor_10.Text = lblOutdoor_1.Text;
                lblOutdoor_11.Text = lblOutdoor_1.Text;
                lblOutdoor_12.Text = lblOutdoor_1.Text;
                lblOutdoor_13.Text = lblOutdoor_1.Text;
                lblOutdoor_14.Text = lblOutdoor_1.Text;
                lblOutdoor_15.Text = lblOutdoor_1.Text;
                lblOutdoor_16.Text = lblOutdoor_1.Text;
            }
            // Same rule as the outdoor block: null skips both the indoor slot wiring and the
            // indoor captions.
            if (lblIndoor_cnt != null)
            {
                lblIndoor_cnt[0] = lblIndoor_cnt_1;
                lblIndoor_cnt[1] = lblIndoor_cnt_2;
                lblIndoor_cnt[2] = lblIndoor_cnt_3;
                lblIndoor_cnt[3] = lblIndoor_cnt_4;
                lblIndoor_cnt[4] = lblIndoor_cnt_5;
                lblIndoor_cnt[5] = lblIndoor_cnt_6;
                lblIndoor_cnt[6] = lblIndoor_cnt_7;
                lblIndoor_cnt[7] = lblIndoor_cnt_8;
                lblIndoor_cnt[8] = lblIndoor_cnt_9;
                lblIndoor_cnt[9] = lblIndoor_cnt_10;
                lblIndoor_cnt[10] = lblIndoor_cnt_11;
                lblIndoor_cnt[11] = lblIndoor_cnt_12;
                lblIndoor_cnt[12] = lblIndoor_cnt_13;
                lblIndoor_cnt[13] = lblIndoor_cnt_14;
                lblIndoor_cnt[14] = lblIndoor_cnt_15;
                lblIndoor_cnt[15] = lblIndoor_cnt_16;

                // Only the last key argument differs from the outdoor caption's key: 2 here, 1
                // there.
                lblIndoor_1.Text = STC_GLB.mgo_Dba.Get_Language(110, 1, 2, 2); //실내기 단어 (Indoor)
                lblIndoor_2.Text = lblIndoor_1.Text;
                lblIndoor_3.Text = lblIndoor_1.Text;
                lblIndoor_4.Text = lblIndoor_1.Text;
                lblIndoor_5.Text = lblIndoor_1.Text;
                lblIndoor_6.Text = lblIndoor_1.Text;
                lblIndoor_7.Text = lblIndoor_1.Text;
                lblIndoor_8.Text = lblIndoor_1.Text;
                lblIndoor_9.Text = lblIndoor_1.Text;
                lblIndoor_10.Text = lblIndoor_1.Text;
                lblIndoor_11.Text = lblIndoor_1.Text;
                lblIndoor_12.Text = lblIndoor_1.Text;
                lblIndoor_13.Text = lblIndoor_1.Text;
                lblIndoor_14.Text = lblIndoor_1.Text;
                lblIndoor_15.Text = lblIndoor_1.Text;
                lblIndoor_16.Text = lblIndoor_1.Text;
            }
            // The detail arrays form a second set of per-slot labels, wired on their own; passing
            // null for a detail array leaves the summary blocks above unaffected.
            if (lblDtlOutdoor_cnt != null)
            {
                // For example, a caller writing to lblDtlOutdoor_cnt[3] changes
                // lblDtlOutdoor_cnt_4 on screen.
                lblDtlOutdoor_cnt[0] = lblDtlOutdoor_cnt_1;
                lblDtlOutdoor_cnt[1] = lblDtlOutdoor_cnt_2;
                lblDtlOutdoor_cnt[2] = lblDtlOutdoor_cnt_3;
                lblDtlOutdoor_cnt[3] = lblDtlOutdoor_cnt_4;
                lblDtlOutdoor_cnt[4] = lblDtlOutdoor_cnt_5;
                lblDtlOutdoor_cnt[5] = lblDtlOutdoor_cnt_6;
                lblDtlOutdoor_cnt[6] = lblDtlOutdoor_cnt_7;
                lblDtlOutdoor_cnt[7] = lblDtlOutdoor_cnt_8;
                lblDtlOutdoor_cnt[8] = lblDtlOutdoor_cnt_9;
                lblDtlOutdoor_cnt[9] = lblDtlOutdoor_cnt_10;
                lblDtlOutdoor_cnt[10] = lblDtlOutdoor_cnt_11;
                lblDtlOutdoor_cnt[11] = lblDtlOutdoor_cnt_12;
                lblDtlOutdoor_cnt[12] = lblDtlOutdoor_cnt_13;
                lblDtlOutdoor_cnt[13] = lblDtlOutdoor_cnt_14;
                lblDtlOutdoor_cnt[14] = lblDtlOutdoor_cnt_15;
                lblDtlOutdoor_cnt[15] = lblDtlOutdoor_cnt_16;

                // The detail panel's outdoor caption uses the same language key as the summary
                // caption, so both show the same word.
                lblDtlOutdoor_1.Text = STC_GLB.mgo_Dba.Get_Language(110, 1, 2, 1); //실외기 단어 (Outdoor)
                // The detail captions copy from lblDtlOutdoor_1, not from lblOutdoor_1, so this
                // block still works when the summary outdoor array was passed as null.
                lblDtlOutdoor_2.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_3.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_4.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_5.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_6.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_7.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_8.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_9.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_10.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_11.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_12.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_13.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_14.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_15.Text = lblDtlOutdoor_1.Text;
                lblDtlOutdoor_16.Text = lblDtlOutdoor_1.Text;
            }
            // Null here skips only the detail indoor wiring and its captions.
            if (lblDtlIndoor_cnt != null)
            {
                lblDtlIndoor_cnt[0] = lblDtlIndoor_cnt_1;
                lblDtlIndoor_cnt[1] = lblDtlIndoor_cnt_2;
                lblDtlIndoor_cnt[2] = lblDtlIndoor_cnt_3;
                lblDtlIndoor_cnt[3] = lblDtlIndoor_cnt_4;
                lblDtlIndoor_cnt[4] = lblDtlIndoor_cnt_5;
                lblDtlIndoor_cnt[5] = lblDtlIndoor_cnt_6;
                lblDtlIndoor_cnt[6] = lblDtlIndoor_cnt_7;
                lblDtlIndoor_cnt[7] = lblDtlIndoor_cnt_8;
                lblDtlIndoor_cnt[8] = lblDtlIndoor_cnt_9;
                lblDtlIndoor_cnt[9] = lblDtlIndoor_cnt_10;
                lblDtlIndoor_cnt[10] = lblDtlIndoor_cnt_11;
                lblDtlIndoor_cnt[11] = lblDtlIndoor_cnt_12;
                lblDtlIndoor_cnt[12] = lblDtlIndoor_cnt_13;
                lblDtlIndoor_cnt[13] = lblDtlIndoor_cnt_14;
                lblDtlIndoor_cnt[14] = lblDtlIndoor_cnt_15;
                lblDtlIndoor_cnt[15] = lblDtlIndoor_cnt_16;

                // The detail panel's indoor caption uses the same language key as the summary
                // indoor caption.
                lblDtlIndoor_1.Text = STC_GLB.mgo_Dba.Get_Language(110, 1, 2, 2); //실내기 단어 (Indoor)
                // Copied from lblDtlIndoor_1, which was set just above; the summary and detail
                // indoor captions match only because both read the same key.
                lblDtlIndoor_2.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_3.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_4.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_5.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_6.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_7.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_8.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_9.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_10.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_11.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_12.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_13.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_14.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_15.Text = lblDtlIndoor_1.Text;
                lblDtlIndoor_16.Text = lblDtlIndoor_1.Text;
            }
            // The room-box detail labels are wired and captioned only when this array is given.
            if (lblDtlRB_cnt != null)
            {
                lblDtlRB_cnt[0] = lblDtlRB_cnt_1;
                lblDtlRB_cnt[1] = lblDtlRB_cnt_2;
                lblDtlRB_cnt[2] = lblDtlRB_cnt_3;
                lblDtlRB_cnt[3] = lblDtlRB_cnt_4;
                lblDtlRB_cnt[4] = lblDtlRB_cnt_5;
                lblDtlRB_cnt[5] = lblDtlRB_cnt_6;
                lblDtlRB_cnt[6] = lblDtlRB_cnt_7;
                lblDtlRB_cnt[7] = lblDtlRB_cnt_8;
                lblDtlRB_cnt[8] = lblDtlRB_cnt_9;
                lblDtlRB_cnt[9] = lblDtlRB_cnt_10;
                lblDtlRB_cnt[10] = lblDtlRB_cnt_11;
                lblDtlRB_cnt[11] = lblDtlRB_cnt_12;
                lblDtlRB_cnt[12] = lblDtlRB_cnt_13;
                lblDtlRB_cnt[13] = lblDtlRB_cnt_14;
                lblDtlRB_cnt[14] = lblDtlRB_cnt_15;
                lblDtlRB_cnt[15] = lblDtlRB_cnt_16;

                // The third key of the group; one lookup here reaches all sixteen slots through
                // the copies below.
                lblDtlRB_1.Text = STC_GLB.mgo_Dba.Get_Language(110, 1, 2, 3); //Room Box 단어 (Room Box)
                lblDtlRB_2.Text = lblDtlRB_1.Text;
                lblDtlRB_3.Text = lblDtlRB_1.Text;
                lblDtlRB_4.Text = lblDtlRB_1.Text;
                lblDtlRB_5.Text = lblDtlRB_1.Text;
                lblDtlRB_6.Text = lblDtlRB_1.Text;
                lblDtlRB_7.Text = lblDtlRB_1.Text;
                lblDtlRB_8.Text = lblDtlRB_1.Text;
                lblDtlRB_9.Text = lblDtlRB_1.Text;
                lblDtlRB_10.Text = lblDtlRB_1.Text;
                lblDtlRB_11.Text = lblDtlRB_1.Text;
                lblDtlRB_12.Text = lblDtlRB_1.Text;
                lblDtlRB_13.Text = lblDtlRB_1.Text;
                lblDtlRB_14.Text = lblDtlRB_1.Text;
                lblDtlRB_15.Text = lblDtlRB_1.Text;
                lblDtlRB_16.Text = lblDtlRB_1.Text;
            }
            if (lblDtlLon_cnt != null)
            {
                // The Lon count labels go in the eighth array; writing a count to lblDtlLon_cnt[i]
                // updates the label of slot i + 1.
                lblDtlLon_cnt[0] = lblDtlLon_cnt_1;
                lblDtlLon_cnt[1] = lblDtlLon_cnt_2;
                lblDtlLon_cnt[2] = lblDtlLon_cnt_3;
                lblDtlLon_cnt[3] = lblDtlLon_cnt_4;
                lblDtlLon_cnt[4] = lblDtlLon_cnt_5;
                lblDtlLon_cnt[5] = lblDtlLon_cnt_6;
                lblDtlLon_cnt[6] = lblDtlLon_cnt_7;
                lblDtlLon_cnt[7] = lblDtlLon_cnt_8;
                lblDtlLon_cnt[8] = lblDtlLon_cnt_9;
                lblDtlLon_cnt[9] = lblDtlLon_cnt_10;
                lblDtlLon_cnt[10] = lblDtlLon_cnt_11;
                lblDtlLon_cnt[11] = lblDtlLon_cnt_12;
                lblDtlLon_cnt[12] = lblDtlLon_cnt_13;
                lblDtlLon_cnt[13] = lblDtlLon_cnt_14;
                lblDtlLon_cnt[14] = lblDtlLon_cnt_15;
                lblDtlLon_cnt[15] = lblDtlLon_cnt_16;

                // The fourth key of the group; a wording change in the language table shows in
                // every slot after this single lookup.
                lblDtlLon_1.Text = STC_GLB.mgo_Dba.Get_Language(110, 1, 2, 4); //Line On/Off 단어 (Line On/Off)
                lblDtlLon_2.Text = lblDtlLon_1.Text;
                lblDtlLon_3.Text = lblDtlLon_1.Text;
                lblDtlLon_4.Text = lblDtlLon_1.Text;
                lblDtlLon_5.Text = lblDtlLon_1.Text;
                lblDtlLon_6.Text = lblDtlLon_1.Text;
                lblDtlLon_7.Text = lblDtlLon_1.Text;
                lblDtlLon_8.Text = lblDtlLon_1.Text;
                lblDtlLon_9.Text = lblDtlLon_1.Text;
                lblDtlLon_10.Text = lblDtlLon_1.Text;
                lblDtlLon_11.Text = lblDtlLon_1.Text;
                lblDtlLon_12.Text = lblDtlLon_1.Text;
                lblDtlLon_13.Text = lblDtlLon_1.Text;
                lblDtlLon_14.Text = lblDtlLon_1.Text;
                lblDtlLon_15.Text = lblDtlLon_1.Text;
                lblDtlLon_16.Text = lblDtlLon_1.Text;
            }
            // A null array here leaves the n:1 Conv captions at their design-time text.
            if (lblDtlNWConv_cnt != null)
            {
                lblDtlNWConv_cnt[0] = lblDtlNWConv_cnt_1;
                lblDtlNWConv_cnt[1] = lblDtlNWConv_cnt_2;
                lblDtlNWConv_cnt[2] = lblDtlNWConv_cnt_3;
                lblDtlNWConv_cnt[3] = lblDtlNWConv_cnt_4;
                lblDtlNWConv_cnt[4] = lblDtlNWConv_cnt_5;
                lblDtlNWConv_cnt[5] = lblDtlNWConv_cnt_6;
                lblDtlNWConv_cnt[6] = lblDtlNWConv_cnt_7;
                lblDtlNWConv_cnt[7] = lblDtlNWConv_cnt_8;
                lblDtlNWConv_cnt[8] = lblDtlNWConv_cnt_9;
                lblDtlNWConv_cnt[9] = lblDtlNWConv_cnt_10;
                lblDtlNWConv_cnt[10] = lblDtlNWConv_cnt_11;
                lblDtlNWConv_cnt[11] = lblDtlNWConv_cnt_12;
                lblDtlNWConv_cnt[12] = lblDtlNWConv_cnt_13;
                lblDtlNWConv_cnt[13] = lblDtlNWConv_cnt_14;
                lblDtlNWConv_cnt[14] = lblDtlNWConv_cnt_15;
                lblDtlNWConv_cnt[15] = lblDtlNWConv_cnt_16;

                // The fifth and last key of the 110, 1, 2 group read in this method.
                lblDtlNWConv_1.Text = STC_GLB.mgo_Dba.Get_Language(110, 1, 2, 5); //n:1 Conv 단어 (n:1 Conv)
                lblDtlNWConv_2.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_3.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_4.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_5.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_6.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_7.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_8.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_9.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_10.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_11.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_12.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_13.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_14.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_15.Text = lblDtlNWConv_1.Text;
                lblDtlNWConv_16.Text = lblDtlNWConv_1.Text;
            }
            if (lblDtlSA_cnt != null)
            {
                // lblDtlSA_cnt[15] becomes lblDtlSA_cnt_16, the last slot of the tenth array.
                lblDtlSA_cnt[0] = lblDtlSA_cnt_1;
                lblDtlSA_cnt[1] = lblDtlSA_cnt_2;
                lblDtlSA_cnt[2] = lblDtlSA_cnt_3;
                lblDtlSA_cnt[3] = lblDtlSA_cnt_4;
                lblDtlSA_cnt[4] = lblDtlSA_cnt_5;
                lblDtlSA_cnt[5] = lblDtlSA_cnt_6;
                lblDtlSA_cnt[6] = lblDtlSA_cnt_7;
                lblDtlSA_cnt[7] = lblDtlSA_cnt_8;
                lblDtlSA_cnt[8] = lblDtlSA_cnt_9;
                lblDtlSA_cnt[9] = lblDtlSA_cnt_10;
                lblDtlSA_cnt[10] = lblDtlSA_cnt_11;
                lblDtlSA_cnt[11] = lblDtlSA_cnt_12;
                lblDtlSA_cnt[12] = lblDtlSA_cnt_13;
                lblDtlSA_cnt[13] = lblDtlSA_cnt_14;
                lblDtlSA_cnt[14] = lblDtlSA_cnt_15;
                lblDtlSA_cnt[15] = lblDtlSA_cnt_16;

                // This caption is built from two separate language entries joined by a single
                // space. It does not come from the 110, 1, 2, n key group used by the other
                // captions, so changing the wording means editing both entries.
                lblDtlSA_1.Text = STC_GLB.mgo_Dba.Get_Language(1603) + " " + STC_GLB.mgo_Dba.Get_Language(1729);
                // The copies start only after the joined caption is built, so every slot shows
                // both words with the single space between them.
                lblDtlSA_2.Text = lblDtlSA_1.Text;
                lblDtlSA_3.Text = lblDtlSA_1.Text;
                lblDtlSA_4.Text = lblDtlSA_1.Text;
                lblDtlSA_5.Text = lblDtlSA_1.Text;
                lblDtlSA_6.Text = lblDtlSA_1.Text;
                lblDtlSA_7.Text = lblDtlSA_1.Text;
                lblDtlSA_8.Text = lblDtlSA_1.Text;
                lblDtlSA_9.Text = lblDtlSA_1.Text;
                lblDtlSA_10.Text = lblDtlSA_1.Text;
                lblDtlSA_11.Text = lblDtlSA_1.Text;
                lblDtlSA_12.Text = lblDtlSA_1.Text;
                lblDtlSA_13.Text = lblDtlSA_1.Text;
                lblDtlSA_14.Text = lblDtlSA_1.Text;
                lblDtlSA_15.Text = lblDtlSA_1.Text;
                lblDtlSA_16.Text = lblDtlSA_1.Text;
            }
        }

        /// <summary>
        /// Opens the outdoor-unit editor modally, then rebuilds this screen from the shared data
        /// set, because the editor may have added or removed systems while it was open.
        /// </summary>
        private void OutdoorBtn_Click(object sender, EventArgs e)
        {
            // A new editor instance is created on every click and disposed right after ShowDialog
            // returns, since a form shown with ShowDialog is not disposed when it closes.
            F11_VRF_System_Outdoor_Form frm = new F11_VRF_System_Outdoor_Form();
            // ShowDialog blocks until the editor closes, so the refresh below always runs
            // afterwards. Its result is ignored, so the screen is rebuilt after OK and Cancel
            // alike.
            frm.ShowDialog();
            frm.Dispose();

            // The system count is re-read from the first table of the shared data set after the
            // editor closes. Any value cached before the dialog opened may be stale once systems
            // are added or deleted.
            g_VRF_Count = Utils._dstVRFsystem.Tables[0].Rows.Count;
            // The unregistered list is refreshed before the system list is redrawn. That way both
            // views reflect the same state of the data set.
            DispUnregistedList();
            // The layout is reset to sixteen rows, one per possible system slot, before the list
            // is redrawn. The slot count matches the sixteen controls wired up per array in
            // SetControllArraySub.
            tableLayoutPanelVRF.RowCount = 16;
            // Drawn last, after the count, the unregistered list and the sixteen-row layout have
            // all been reset.
            Disp_VRF_List();
        }


        /// <summary>
        /// Releases the designer-created components container, if one was created, before handing
        /// off to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not during
            // finalization. At that point other managed objects may already be gone.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not components was created, and on both the explicit
            // and the finalizer path.
            base.Dispose(disposing);
        }

    }
}
