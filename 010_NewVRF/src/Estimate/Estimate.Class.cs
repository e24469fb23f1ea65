using ClosedXML.Excel;
using NewVRF.Forms;
using System.Windows.Forms;
using NewVRF.Models;

namespace NewVRF.Estimate
{
}
