using System;
using System.Drawing;	// For color
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using ClosedXML.Excel;				// Excel Library
using GalraTra;
using iTextSharp.text;				// For PDF Library -Addition For PDF Export.
using iTextSharp.text.pdf;			// For PDF Library -Addition For PDF Export.
using iTextSharp.text.pdf.draw;		// For PDF Library -Addition For PDF Export.
using System.Net.Security;
using Ionic.Zip;
using WINFORM = System.Windows.Forms;


namespace Inst_Draw
{
    public partial class FormMain : System.Windows.Forms.Form
    {
        private delegate void ButtonMethodDelegate(object sender, EventArgs e);

        /// <summary>
        /// Plain value record for one drawn item; as a struct it is copied on assignment, so
        /// changing a copy taken from a collection leaves the stored item unchanged.
        /// </summary>
        private struct ItemInfo
		{
			public int ViewIndex;
			public int Kind;
			/// <summary>
			/// Start and end points are stored separately from Width and Height, so both must be
			/// kept in step when an item is moved or resized.
			/// </summary>
			public int X_St;
			public int Y_St;
			public int X_Ed;
			public int Y_Ed;
			public int Width;
			public int Height;
        }
    }
}
