/*
 * Shared constants: two function ids marked with ExecutableFunctionId (5 for the offline and 6 for
 * the online parameter UI), a Hart6 value of 6, and a fixed protocol GUID.
 */
using MmSoftware.DtmManager.Gui;
// ReSharper disable CheckNamespace
// ReSharper disable ArrangeThisQualifier

namespace ZALDEFEN.IDK10_HART.Dtm.Shared
{
    [ExecutableFunctionIdConstants]
    public class Constants
    {
        [ExecutableFunctionId] public const int OfflineParameterUiFunctionId = 5;
        [ExecutableFunctionId] public const int OnlineParameterUiFunctionId = 6;

        
        public const int Hart6 = 6;

        public static readonly System.Guid HartBasicFskProtocolId = new System.Guid("{036d1498-387b-11d4-86e1-00e0987270b9}");
    }
}
