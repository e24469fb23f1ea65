/*
 * Declares the value structs of the NewVRF namespace that carry pipe sizes, header images,
 * capacity ranges, indoor entries and pipe lengths. They hold fields only, with no methods or
 * checks, so a caller has to fill every field. Assignment copies the fields, but reference-type
 * members such as arrays and images are still shared between the copies.
 */
using System.Windows.Forms;
using NewVRF.CustomTool;

namespace NewVRF
{
    public struct _DxKitInfo
    {
        public int IndrIdx;
        public int SPInfo;
        /// <summary>
        /// An array, so copies of _DxKitInfo share the same _PipeDia elements, and
        /// default(_DxKitInfo) leaves it null.
        /// </summary>
        public _PipeDia[] PipeDia;
        /// <summary>
        /// A nested struct, so it is copied along with the outer struct rather than shared.
        /// </summary>
        public _TtlIndrModelCD TtlModelCD;
        /// <summary>
        /// A length held as a string, not as a number.
        /// </summary>
        public string PCLength;
    }
    public struct _HeaderPosInfo
    {
        /// <summary>
        /// A reference to the image, so every copy of the struct points to the same Image;
        /// disposing it through one copy disposes it for all of them.
        /// </summary>
        public System.Drawing.Image HdrImg;
        public float X;
        public float Y;
        public float width;
        public float height;
    }
    public struct _HexCapa
    {
        public int Outdr_Index;
        public double HtExchng_Min;
        public double HtExchng_Max;
    }
    public struct _IndrInfo
    {
        public int index;
        public string INDR_Index;
        public string text;
        public string IndoorName;
        public string Commen;
        public string INDR_Model;
    }
    public struct _PPLength
    {
        public int Order;
        public double MainPP;
        public double CrntPP;
        public double INDR_ModelCD;
    }
    public struct _PipeDia
    {
        public string SP_Model;
        public string Dia_Liquid;
        public string Dia_Gas;
        public string Dia_Discharge;
        public int X;
        public int Y;
        public string PpType;
        public double Th_Magnification;
    }
    public struct _PipingBitMap
    {
        public int Outdr_Index;
        public string Series;
        public string Outdr_UName;
        public string FileName;
        public int Status;
        public bool SlmSuccess;
        public string Msg;
    }
    public struct _TtlIndrModelCD
    {
        public double Ver;
        public double Hol;
        public int Ver_piping;
        public int Hol_piping;
        public int NosV;
        public int NosH;
        public int NosRV;
        public int NosRH;
    }
}
