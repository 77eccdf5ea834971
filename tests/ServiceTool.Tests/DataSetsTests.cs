/*
 * Tests how DataSets loads parameter tables. The checks cover the communication link, the pump
 * family and the CAN control mode. Each test builds a fresh DataSets with Tables and loads a
 * family with LoadDataTable. It checks the returned row count, then reads rows back with
 * GetTableParameter. A count of zero is the signal that nothing matched.
 */
using System.Linq;
using ServiceTool.Core;
using ServiceTool.Util;
using Xunit;

namespace ServiceTool.Tests
{
    public class DataSetsTests
    {
        /// <summary>
        /// Sets the same link on the DataSets and on its CorePump, so both agree on the interface.
        /// The pump is fixed to the single-pump type for both the plain and the CAN type.
        /// </summary>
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

            // LoadDataTable returns the number of rows it loaded, so anything above zero means the
            // family was recognised on this link.
            Assert.True(ds.LoadDataTable(family, false, 1, false) > 0);
            Parameter[] status = ds.GetTableParameter(0, 0, 0);
            Assert.NotEmpty(status);
            // Every status row must belong to GUI folder 0, for both fast-link families in the
            // theory.
            Assert.All(status, p => Assert.Equal(0, p.GUIFolderID));
        }

        [Fact]
        public void AConstantSpeedPumpSavesItsSpeedInPlaceOfHead()
        {
            DataSets ds = Tables(PumpEnums.CommunicationsInterfaces.IRFast);
            // The control mode is set before loading, because it changes which rows the load
            // produces.
            ds.CANRegelart = PumpEnums.CANRegelarten.Steller;

            Assert.True(ds.LoadDataTable((int)PumpEnums.PumpenFamilie.Stratos, false, 100, false) > 0);
            // GetTableParameter can return null entries, so they are filtered out before the
            // checks.
            Parameter[] rows = ds.GetTableParameter(25, 0, 0).Where(p => p != null).ToArray();
            // Rows for CAN parameter 0x2048 must carry XName "86". 0x2083 must be present and
            // 0x208B absent in this mode.
            Assert.All(rows.Where(p => p.CanParameter == 0x2048), p => Assert.Equal("86", p.XName));
            Assert.Contains(rows, p => p.CanParameter == 0x2083);
            Assert.DoesNotContain(rows, p => p.CanParameter == 0x208B);
        }

        [Fact]
        public void AnUnknownFamilyLoadsNothingSoTheCallerCanFallBack()
        {
            DataSets ds = Tables(PumpEnums.CommunicationsInterfaces.IRFast);

            // On the fast link, family None matches no table and returns 0 rows.
            Assert.Equal(0, ds.LoadDataTable((int)PumpEnums.PumpenFamilie.None, false, 1, false));

            // The fall-back clears the tables before it loads again, also when rows were loaded.
            int loaded = ds.LoadDataTable((int)PumpEnums.PumpenFamilie.Stratos, false, 1, false);
            ds.ClearAll();
            // Reloading after ClearAll must return exactly the first count, so the count reflects
            // only the current load.
            Assert.Equal(loaded, ds.LoadDataTable((int)PumpEnums.PumpenFamilie.Stratos, false, 1, false));
        }

        [Fact]
        public void TheSlowLinkLoadsItsOwnTablesForAnyFamily()
        {
            DataSets ds = Tables(PumpEnums.CommunicationsInterfaces.IRLow);

            // Unlike the fast link, the slow link loads rows even for family None, so its tables
            // do not depend on the family.
            Assert.True(ds.LoadDataTable((int)PumpEnums.PumpenFamilie.None, false, 1, false) > 0);
        }
    }
}
