/*
 * Declares the shared state and the small enumerations of the CheckPipingWiring partial class,
 * with no logic of its own. Every field of Machine is static, so one set of values (current model,
 * source tables, row lists, errors) is shared by all code in the class and persists between checks
 * until reassigned. The enums give names to check targets, categories, kinds, functions, wiring
 * routes and results.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Inst_Draw.Module;

namespace Inst_Draw.Module
{
    public partial class CheckPipingWiring
    {
        /// <summary>
        /// Private and static, so only CheckPipingWiring can reach these fields; nothing here
        /// resets them, so earlier values remain until overwritten.
        /// </summary>
        private static class Machine
        {
            // ==============================
            // プロジェクトで使う公開メンバ
            // ==============================

            // VRFのインデックス終端
            public static Int32 VRF_Index;

            // 大文字の機種名
            public static String series_top;

            // 機種名
            public static String series;

            // 機種名一覧
            public static List<string> seriesAll;

            // 機種タイプ
            public static String type;

            // 機種位置
            public static Int32 position;

            // 温度帯
            public static Int32 temperature;

            // 室外機を特定するインデックス番号
            // アイテムリストでのみ使っている
            public static Int32 outdoorIndex;

            // 室外機台数
            public static Int32 count_Outdoor;

            public static Int32 HrFlag;

            // 機種が室外機グループの何番目にあたるか
            // （S,SADD,ADDが来ることもあり得る）
            public static Int32 groupNo;


            public static Boolean transmission;

            // アイテムリストの元データ
            public static DataTable itemList;

            // チェック項目リストの元データ
            public static DataTable checkList;

            // 全アイテム。エラーなど
            public static DataTable ItemListAll;

            // 冷媒配管と電気配線を分けて管理する機種順リスト
            public static List<WiringOrder> wiringOrderList;

            // 電気配線から戻った行を順に格納する
            public static List<DataRow> wiringList;


            public static Int32 OutdrPosition;

            // 機種間のロジック違いなどセグメントごとの違いを保持する
            public static List<Int32> segmentList;

            public static Boolean bGoal;

            // エラーを格納する
            public static List<DataRow> error_itemList;

            // 機種ごとに分けられたアイテムリストを保持
            public static List<DataRow>[] itemListArray;

            public static List<DataRow> itemListWork;


            public static List<Boolean> MsgList;
        }

        /// <summary>
        /// Public, unlike Machine, so code outside the class can read or set Kind and OutdoorIndex
        /// directly.
        /// </summary>
        public static class UnitCount
        {
            public static enum_Draw_Kind Kind;
            public static Int32 OutdoorIndex;  // 室外機の何番目
        }

        /// <summary>
        /// None = 0 is also the default value of an unassigned target field.
        /// </summary>
        private enum target
        {
            None = 0,
            ItemFrom = 1,
            ItemTo = 2,
        }

        /// <summary>
        /// No member is 0, so an unassigned field of this type holds a value matching no name.
        /// </summary>
        private enum checkCategory
        {
            Piping = 1,
            WiringT = 2,
            WiringP = 3,
        }

        private enum checkKind
        {
            Connection = 1,
            Length = 2,
            Height = 3,
        }

        private enum checkFunction
        {
            MaxLength = 1,
            SegCountLength = 2,
        }

        private enum wiringRoot
        {
            Normal = 1, SA_Outdoor = 2
        }

        /// <summary>
        /// Values rise with severity, OK 0, WARN 1, NG 2, and OK is the default.
        /// </summary>
        private enum status { OK = 0, WARN = 1, NG = 2 };
    }
}
