/*
 * Declares types shared by the forms: a sender/EventArgs delegate, a parameterless delegate, a
 * two-value Room enum, and two plain structs, one of per-room area, charge and safety flags and
 * one of an indoor entry tied to a ListView item.
 */
using NewVRF.CustomTool;
using NewVRF.Modure;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq.Expressions;


namespace NewVRF.Forms
{
    //############################################################################################
    #region delegate class & structure
    //############################################################################################
    public delegate void PrefarenceEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Takes no arguments and returns nothing, unlike the sender/EventArgs delegates.
    /// </summary>
    public delegate void Request_SetUnit();

    /// <summary>
    /// Has no access modifier, so it is internal; _ is 0 and All is 1.
    /// </summary>
    enum Room
    {
        _,
        All
    }

    public struct IECpara
    {
        public string RoomName;
        public double Area;
        public double Volume;
        public double Space;
        public double H0;
        public double RefCharge;
        public double RefLimitSystem;
        public bool LowUnder;
        public bool Circ;
        public bool NoneAT;
        
        /// <summary>
        /// A list reference, so copies of the struct share one list, and default(IECpara) leaves it
        /// null.
        /// </summary>
        internal List<Modure.RoomIndrModel> RoomIndrModels;
        internal string Outdr_Indexes;
        internal double ShutoffDeviceHeight;
        internal double Room_H;
    }
    public struct RB_IndoorUnit
    {
        public int index;
        public string name;
        public string model_code;
        /// <summary>
        /// Copying the struct copies these control references, not the ListView or its item.
        /// </summary>
        public ListView list_in;
        public ListViewItem item_in;
    }

    #endregion
}
