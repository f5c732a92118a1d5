/*
 * Tracks which of the DTM's two functions, 5 and 6, are enabled, and which one is the default, as
 * the DTM connects, disconnects and opens and closes them. States takes a snapshot of
 * FunctionItems as an id-to-enabled map, so each step compares the whole set at once.
 */
using System.Collections.Generic;
using System.Linq;
using Fdt.Dtm.CommonComponent.Contract.Configuration;
using Fdt.Dtm.Functions;
using Xunit;

namespace Tests
{
    public class DtmStartTests
    {
        private static Dictionary<int, bool> States(Rig rig) => rig.Dtm.FunctionInfo.FunctionItems.ToDictionary(f => f.FunctionId, f => f.Enabled);

        [Fact]
        public void FunctionStatesFollowConnectionAndOpenFunctions()
        {
            var rig = new Rig();

            // Offline, function 5 is enabled and default, while function 6, the online parameter
            // editor, is disabled.
            Assert.Equal(new Dictionary<int, bool> { { 5, true }, { 6, false } }, States(rig));
            Assert.Equal(5, rig.Dtm.FunctionInfo.DefaultFunctionId);
            Assert.Equal(ApplicationId.OnlineParameterEditor, rig.Dtm.FunctionInfo.FunctionItems.OfType<UiFunction>().Single(f => f.FunctionId == 6).ApplicationId);
            Assert.Equal(SupportedAuditTrail.None, rig.Dtm.SupportedAuditTrail);

            // A function that is open is shown as disabled.
            rig.Dtm.UserInterfaceAdapter.OpenUiFunction(5);
            Assert.False(States(rig)[5]);

            rig.Dtm.CommunicationProvider.Connect();
            // Function 5 is still open here, so this check alone cannot tell whether its false
            // comes from the connection or from being open.
            Assert.Equal(new Dictionary<int, bool> { { 5, false }, { 6, true } }, States(rig));
            Assert.Equal(6, rig.Dtm.FunctionInfo.DefaultFunctionId);

            rig.Dtm.UserInterfaceAdapter.OpenUiFunction(6);
            Assert.False(States(rig)[6]);
            rig.Dtm.UserInterfaceAdapter.CloseUiFunction(5);
            // Both functions are closed before disconnecting, so the last check sees the plain
            // offline state again.
            rig.Dtm.UserInterfaceAdapter.CloseUiFunction(6);
            rig.Dtm.CommunicationProvider.Disconnect();
            Assert.Equal(new Dictionary<int, bool> { { 5, true }, { 6, false } }, States(rig));
            Assert.Equal(5, rig.Dtm.FunctionInfo.DefaultFunctionId);
        }
    }
}
