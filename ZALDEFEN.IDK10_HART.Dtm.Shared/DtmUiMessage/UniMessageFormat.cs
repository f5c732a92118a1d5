/*
 * Generic request, response and event envelopes that carry a DtmLogicId and an object payload. A
 * UniRequest gets a new RequestId, and a UniResponse built from it copies that id so a callback
 * stored in UniResponseHandlersMap can be found; Extract hands each stored handler out once.
 * Parameter payloads are lists of id and value pairs in MultipleParamsData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Fdt;
using Fdt.Dtm;
using MmSoftware.DtmManager.DtmUiMessages;

namespace ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage
{
    [DataContract]
    public class ParamIds
    {
        /// <summary>
        /// A public field rather than a property, null until assigned; DataMember serializes it
        /// either way.
        /// </summary>
        [DataMember]
        public List<string> Ids;
    }

    [DataContract]
    public class SingleParamData
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public object Value { get; set; }

        public SingleParamData()
        {
        }

        public SingleParamData(string paramId, object value)
        {
            Id = paramId;
            Value = value;
        }

    }

    [DataContract]
    public class MultipleParamsData : System.Collections.Generic.List<SingleParamData>
    {
        public MultipleParamsData()
        {

        }

        public MultipleParamsData(params SingleParamData[] args)
            : base(args)
        {

        }

        public object GetValue(string paramId)
        {
            // Find returns the first entry whose Id equals paramId by ordinal string comparison,
            // so with duplicate Ids the earliest wins; a missing Id and a stored null both give
            // null.
            SingleParamData param = Find(parameter => parameter.Id == paramId);
            return param == null ? null : param.Value;
        }

        public Dictionary<string, object> ToDictionary()
        {
            var outDic = new Dictionary<string, object>();
            foreach (var singleParamData in this)
            {
                // Dictionary.Add throws on a repeated or null Id, so a list holding two entries
                // with Id "A" makes this fail where GetValue would return the first.
                outDic.Add(singleParamData.Id, singleParamData.Value);
            }
            return outDic;
        }

        public List<string> ParamIds()
        {
            // Keeps list order and duplicates.
            return this.ConvertAll(p => p.Id);
        }
    }

    [DataContract]
    public class UniRequest : RequestBase
    {
        [DataMember]
        public Guid RequestId { get; private set; }

        [DataMember]
        public DtmLogicId LogicId { get; private set; }

        [DataMember]
        public object Obj { get; set; }


        public UniRequest(Guid invokeId, DtmLogicId logicId, object obj)
            : base(invokeId)
        {
            LogicId = logicId;
            Obj = obj;
            // A fresh random Guid per request, separate from the invokeId passed to the base;
            // responses and UniResponseHandlersMap key on this value.
            RequestId = MakeNewRequestId();
        }
        public UniRequest(Guid invokeId, DtmLogicId logicId)
            : this(invokeId, logicId, null)
        {

        }

        public static FdtList<DtmRequestMessage> Make(Guid invokeId, DtmLogicId logicId, object obj)
        {
            FdtList<DtmRequestMessage> outList = new FdtList<DtmRequestMessage>();
            outList.Add(new UniRequest(invokeId, logicId, obj));
            return outList;
        }

        private static Guid MakeNewRequestId()
        {
            return Guid.NewGuid();
        }
    }

    [DataContract]
    public class UniResponse : DtmResponseMessage
    {
        [DataMember]
        public Guid RequestId { get; private set; }

        [DataMember]
        public DtmLogicId LogicId { get; set; }

        [DataMember]
        public object Obj { get; set; }


        public UniResponse(Guid requestGuid, DtmLogicId logicId, object obj)
        {
            RequestId = requestGuid;
            LogicId = logicId;
            Obj = obj;
        }

        public UniResponse(Guid requestGuid, DtmLogicId logicId)
            : this(requestGuid, logicId, null)
        {
            
        }

        
        /// <summary>
        /// Copies RequestId and LogicId from the request so the response matches it.
        /// </summary>
        public UniResponse(UniRequest request)
            : this(request.RequestId, request.LogicId)
        {

        }

        public UniResponse(UniRequest request, object obj)
            : this(request.RequestId, request.LogicId, obj)
        {

        }
        
    }

    [DataContract]
    public class UniEvent : DtmEventMessage
    {
        [DataMember]
        public DtmLogicId LogicId { get; set; }

        [DataMember]
        public int Code { get; set; }

        [DataMember]
        public object Obj { get; set; }
        

        /// <summary>
        /// Both constructors are private; the parameterless one yields LogicId Unknown, Code 0 and
        /// Obj null.
        /// </summary>
        private UniEvent(DtmLogicId logicId, int code = 0, object obj = null)
        {
            LogicId = logicId;
            Code = code;
            Obj = obj;
        }

        private UniEvent() : this(DtmLogicId.Unknown) { }
    }

    public class UniResponseHandlersMap
    {
        private Dictionary<Guid, Action<object>> _map = new Dictionary<System.Guid, Action<object>>();

        public void Add(Guid id, Action<object> handler)
        {
            // The indexer replaces an existing handler for the same id instead of throwing.
            _map[id] = handler;
        }

        public Action<object> Extract(Guid id)
        {
            Action<object> handler = null;

            // Because the entry is removed on read, a second Extract for the same id, or one for
            // an unknown id, returns null.
            if (_map.ContainsKey(id))
            {
                handler = _map[id];
                _map.Remove(id);
            }
            return handler;
        }
    }
}
