/*
 * Runs the same count-rule checks on SN_ControllerUnit, showing that it inherits the
 * ML_ControllerUnit rule unchanged.
 */
using System.Reflection;
using VRF_ML;
using VRF_SN;
using Xunit;

namespace VRFSN.Tests
{
    public class ControllerUnitTests
    {
        private static int CalcControllerNos(SN_ControllerUnit unit, EM_CTR id)
        {
            // Both members are private to ML_ControllerUnit, so they are looked up on that type;
            // reflection on the derived type would not return private members of its base.
            typeof(ML_ControllerUnit).GetField("gi_CntrllrID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(unit, (int)id);
            object[] args = new object[] { 0 };
            int nos = (int)typeof(ML_ControllerUnit).GetMethod("CalcControllerNos", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(unit, args);
            Assert.Equal(-99, (int)args[0]);
            return nos;
        }

        [Fact]
        public void TheIndoorKitIsCountedOnePerHundredIndoorUnitsRoundedUp()
        {
            SN_ControllerUnit unit = new SN_ControllerUnit();
            unit.IndoorNos = 250;
            // The same rounding as the base class holds: 250 gives 3 and 0 gives 0.
            Assert.Equal(3, CalcControllerNos(unit, EM_CTR.M_D3NET_KIT));
            unit.IndoorNos = 0;
            Assert.Equal(0, CalcControllerNos(unit, EM_CTR.M_D3NET_KIT));
        }

        [Fact]
        public void ControllersWithoutARuleGetNoCount()
        {
            SN_ControllerUnit unit = new SN_ControllerUnit();
            unit.IndoorNos = 250;
            // Even with 250 indoor units this controller's count is expected to stay 0.
            Assert.Equal(0, CalcControllerNos(unit, EM_CTR.M_NETWORK_GaIF));
        }
    }
}
