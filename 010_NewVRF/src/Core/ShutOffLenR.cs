using System.Drawing;

namespace NewVRF.Modure
{
    /// <summary>
    /// Where a shut-off valve length is shown on the piping drawing: the indoor index it belongs
    /// to (id) and the rectangle of its text (rct), so a click on the drawing can be matched to it.
    /// </summary>
    public struct ShutOffLenR
    {
        public int id;
        public Rectangle rct;
    }
}
