using DataAccess_Class = NewVRF.Modure.DataAccess_Class;

namespace Inst_Draw.Module
{
    public partial class Outdoor_Capa_Class
    {
        /// <summary>Catalogue access of the capacity calculations.</summary>
        private DataAccess_Class DA = new DataAccess_Class();
    }
}
