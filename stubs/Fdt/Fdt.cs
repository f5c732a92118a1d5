// Stand-in for the FDT library's basic types (namespaces Fdt, Fdt.Datatypes, Fdt.Hart):
// plain data holders written from the DTM's calls.
using System;
using System.Collections.Generic;

namespace Fdt
{
    public class FdtList<T> : List<T>
    {
        public FdtList() { }

        public FdtList(params T[] items) : base(items) { }

        public FdtList(IEnumerable<T> items) : base(items) { }
    }

    public delegate void ProgressCallback(ProgressInfo progressInfo, object asyncState);

    public delegate void ProgressCallback<T>(T partialResult, ProgressInfo progressInfo, object asyncState);

    public class ProgressInfo
    {
        public ProgressInfo(int percentComplete)
        {
            PercentComplete = percentComplete;
        }

        public int PercentComplete { get; }

        public string Message { get; set; }
    }

    public class FdtOperationFailedException : Exception
    {
        public FdtOperationFailedException(string message) : base(message) { }
    }
}

namespace Fdt.Datatypes
{
    public enum IECDatatype { IECFloat }
}

namespace Fdt.Hart
{
    public static class HartBasicInfo
    {
        public static readonly Guid ProtocolId = new Guid("{036d1498-387b-11d4-86e1-00e0987270b9}");
    }
}
