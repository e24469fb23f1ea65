using ClosedXML.Excel;
using NewVRF.Forms;
using System.Windows.Forms;

namespace NewVRF.Estimate
{
}
