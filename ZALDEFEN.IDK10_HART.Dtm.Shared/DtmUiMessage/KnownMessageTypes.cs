/*
 * One shared static list of the three envelope types; readonly fixes only the reference, so code
 * can still add to the list.
 */
using System;
using System.Collections.Generic;

namespace ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage
{
    public static class KnownMessageTypes
    {
        public static readonly List<Type> List = new List<System.Type>
        {
            typeof (UniRequest),
            typeof (UniResponse),
            typeof (UniEvent),
        };
    }
}
