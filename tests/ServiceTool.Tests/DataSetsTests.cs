using ServiceTool.Core;
using ServiceTool.Util;
using Xunit;

namespace ServiceTool.Tests
{
    public class DataSetsTests
    {
        private static DataSets Tables(PumpEnums.CommunicationsInterfaces link)
        {
            return new DataSets
            {
                CommInterface = link,
                corePump = new CorePump { CommunicationInterface = link },
                Pumpentyp = PumpEnums.Pumptype.Singlepump,
                CANPumptype = PumpEnums.CANPumptype.SinglePumpe
            };
        }

        [Theory]
        [InlineData((int)PumpEnums.PumpenFamilie.Stratos)]
        [InlineData((int)PumpEnums.PumpenFamilie.TOPE)]
        public void AFastFamilyLoadsItsStatusRowsUnderTheirFolder(int family)
        {
            DataSets ds = Tables(PumpEnums.CommunicationsInterfaces.IRFast);

            Assert.True(ds.LoadDataTable(family, false, 1, false) > 0);
            Parameter[] status = ds.GetTableParameter(0, 0, 0);
            Assert.NotEmpty(status);
            Assert.All(status, p => Assert.Equal(0, p.GUIFolderID));
        }

        [Fact]
        public void AnUnknownFamilyLoadsNothingSoTheCallerCanFallBack()
        {
            DataSets ds = Tables(PumpEnums.CommunicationsInterfaces.IRFast);

            Assert.Equal(0, ds.LoadDataTable((int)PumpEnums.PumpenFamilie.None, false, 1, false));
        }

        [Fact]
        public void TheSlowLinkLoadsItsOwnTablesForAnyFamily()
        {
            DataSets ds = Tables(PumpEnums.CommunicationsInterfaces.IRLow);

            Assert.True(ds.LoadDataTable((int)PumpEnums.PumpenFamilie.None, false, 1, false) > 0);
        }
    }
}
