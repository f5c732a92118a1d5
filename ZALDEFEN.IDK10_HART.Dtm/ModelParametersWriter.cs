/*
 * Resolves parameter ids through the injected DeviceParameterAccess, puts new values into the
 * resolved parameter objects, sends them to the device, and reads values back as
 * MultipleParamsData or SingleParamData. The public overloads and the Process dispatcher all lead
 * to the same private implementations. _getParams resolves the ids, writes are type-checked and
 * then sent either as one batch or one parameter per call, and every read ends in
 * _ReadValuesFromDevice. DeviceParameterAccess must be assigned before any read or write, because
 * the constructor only stores the model. Errors are raised as ArgumentException, with messages
 * prefixed by the runtime class name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;
using MmSoftware.DtmManager.Parameter.Types;

namespace ZALDEFEN.IDK10_HART.Dtm
{
    internal class ModelParametersWriter
    {
        private const string ClassName1 = "ModelParametersWriter";
        private readonly DeviceModel DeviceModel;

        // Property (Injection): Inject 'IDeviceParameterAccess' (which actually accesses the target device).
        internal IDeviceParameterAccess DeviceParameterAccess
        { get; set; }

        /// <summary>
        /// Only stores the model; the device access is supplied separately through the
        /// DeviceParameterAccess property.
        /// </summary>
        public ModelParametersWriter(DeviceModel model)
        {
            this.DeviceModel = model;
        }

        /// <summary>
        /// A string[] is an IList&lt;string&gt;, so the ids go straight through; for example,
        /// ReadParams("A", "B") resolves both ids and then does one device read for the pair.
        /// </summary>
        public MultipleParamsData ReadParams(params string[] paramIds)
        {
            return _ReadParamsImpl(paramIds);
        }

        public MultipleParamsData ReadParams(IList<string> paramIds)
        {
            return _ReadParamsImpl(paramIds);
        }

        public MultipleParamsData ReadParams(ParamIds paramIds)
        {
            return _ReadParamsImpl(paramIds.Ids);
        }

        /// <summary>
        /// Only the ids of the input are used; any values it carries are ignored and replaced by
        /// what the device returns.
        /// </summary>
        public MultipleParamsData ReadParams(MultipleParamsData input)
        {
            return _ReadParamsImpl(input.ParamIds());
        }

        /// <summary>
        /// Returns the same input object that was passed in, not values read back from the device.
        /// </summary>
        public MultipleParamsData WriteParams(MultipleParamsData input)
        {
            return _WriteParamsImpl(input);
        }

        /// <summary>
        /// Sends all values in one batch, then reads the same parameters again, so the result shows
        /// what the device reports and may differ from the input.
        /// </summary>
        public MultipleParamsData WriteAndReadParams(MultipleParamsData input)
        {
            return _WriteAndReadParamsImpl(input);
        }

        /// <summary>
        /// Sends one WriteParams call per parameter, in the order of the input, instead of a single
        /// batch.
        /// </summary>
        public MultipleParamsData WriteParams1by1(MultipleParamsData input)
        {
            return _WriteParams1by1Impl(input);
        }

        public MultipleParamsData WriteAndReadParams1by1(MultipleParamsData input)
        {
            return _WriteAndReadParams1by1Impl(input);
        }

        // Command & Control

        public SingleParamData ReadParam(string paramId)
        {
            // Wraps the id in a one-element list and returns the only entry of the result.
            return _ReadParamImpl(paramId);
        }

        public SingleParamData ReadParam(SingleParamData input)
        {
            return _ReadParamImpl(input.Id);
        }

        public SingleParamData WriteParam(SingleParamData input)
        {
            return _WriteParamImpl(input);
        }

        public SingleParamData WriteAndReadParam(SingleParamData input)
        {
            return _WriteAndReadParamImpl(input);
        }

        /// <summary>
        /// Unknown logic ids fall through the switch and end in an ArgumentException rather than a
        /// null result.
        /// </summary>
        public object Process(DtmLogicId logicId, object obj)
        {
            switch (logicId)
            {
                case DtmLogicId.ReadParams: return _ProcessReadParams(obj);
                case DtmLogicId.WriteParams: return _ProcessWriteParams(obj);
                case DtmLogicId.WriteAndReadParams: return _ProcessWriteAndReadParams(obj);
                case DtmLogicId.WriteParams1by1: return _ProcessWriteParams1by1(obj);
                case DtmLogicId.WriteAndReadParams1by1: return _ProcessWriteAndReadParams1by1(obj);
            }

            throw MakeException("Process", string.Format("Unexpected DtmLogicId: {0}", logicId));
        }

        /// <summary>
        /// The type tests run in order, and ParamIds is tested before IList&lt;string&gt;. Single
        /// inputs (SingleParamData, string) return a SingleParamData, while list inputs return a
        /// MultipleParamsData, so callers must handle both result types.
        /// </summary>
        private object _ProcessReadParams(object input)
        {
            if (input is MultipleParamsData) return _ReadParamsImpl((input as MultipleParamsData).ParamIds());
            if (input is ParamIds) return _ReadParamsImpl((input as ParamIds).Ids);
            if (input is IList<string>) return _ReadParamsImpl(input as IList<string>);
            if (input is SingleParamData) return _ReadParamImpl((input as SingleParamData).Id);
            if (input is string) return _ReadParamImpl(input as string);

            throw MakeException("_ProcessReadParams", string.Format("'input' is not '{0}' nor '{1}' nor '{2}' nor '{3}' nor '{4}'",
                typeof(MultipleParamsData).Name, typeof(ParamIds).Name, typeof(IList<string>).Name, typeof(SingleParamData).Name, typeof(string).Name));
        }

        /// <summary>
        /// Only inputs that carry values are accepted here; plain ids or strings are rejected.
        /// </summary>
        private object _ProcessWriteParams(object input)
        {
            if (input is MultipleParamsData) return _WriteParamsImpl(input as MultipleParamsData);
            if (input is SingleParamData) return _WriteParamImpl(input as SingleParamData);

            throw MakeException("_ProcessWriteParams", string.Format("'input' is not '{0}' nor '{1}'",
                typeof(MultipleParamsData).Name, typeof(SingleParamData).Name));
        }

        private object _ProcessWriteAndReadParams(object input)
        {
            if (input is MultipleParamsData) return _WriteAndReadParamsImpl(input as MultipleParamsData);
            if (input is SingleParamData) return _WriteAndReadParamImpl(input as SingleParamData);

            throw MakeException("_ProcessWriteAndReadParams", string.Format("'input' is not '{0}' nor '{1}'",
                typeof(MultipleParamsData).Name, typeof(SingleParamData).Name));
        }

        /// <summary>
        /// The one-by-one path exists only for MultipleParamsData, so single parameters are
        /// rejected even though a single write would be equivalent.
        /// </summary>
        private object _ProcessWriteParams1by1(object input)
        {
            if (input is MultipleParamsData) return _WriteParams1by1Impl(input as MultipleParamsData);

            throw MakeException("_ProcessWriteParams1by1", string.Format("'input' is not '{0}'",
                typeof(MultipleParamsData).Name));
        }

        private object _ProcessWriteAndReadParams1by1(object input)
        {
            if (input is MultipleParamsData) return _WriteAndReadParams1by1Impl(input as MultipleParamsData);

            throw MakeException("_ProcessWriteAndReadParams1by1", string.Format("'input' is not '{0}''",
                typeof(MultipleParamsData).Name));
        }

        // ----------------------------------------------------------------------------

        private MultipleParamsData _ReadParamsImpl(IList<string> paramIds)
        {
            // Throws before any device access if even one id is unknown, so a partly valid list
            // reads nothing.
            var parameters = _getParams(paramIds);

            return _ReadValuesFromDevice(parameters);
        }

        private MultipleParamsData _WriteParamsImpl(MultipleParamsData input)
        {
            var paramIds = input.ParamIds();
            var parameters = _getParams(paramIds);

            _WriteValuesToDevice(input, parameters);

            return input;
        }

        private MultipleParamsData _WriteAndReadParamsImpl(MultipleParamsData input)
        {
            var paramIds = input.ParamIds();
            var parameters = _getParams(paramIds);

            _WriteValuesToDevice(input, parameters);

            // The same parameter objects are reused, so the read follows the write in the same id
            // order.
            return _ReadValuesFromDevice(parameters);
        }

        private MultipleParamsData _WriteParams1by1Impl(MultipleParamsData input)
        {
            var paramIds = input.ParamIds();
            var parameters = _getParams(paramIds);

            _WriteValuesToDevice1by1(input, parameters);

            return input;
        }

        private MultipleParamsData _WriteAndReadParams1by1Impl(MultipleParamsData input)
        {
            var paramIds = input.ParamIds();
            var parameters = _getParams(paramIds);

            _WriteValuesToDevice1by1(input, parameters);

            return _ReadValuesFromDevice(parameters);
        }

        // ----------------------------------------------------------------------------

        // Command & Control
        private SingleParamData _ReadParamImpl(string paramId)
        {
            // First() is safe here because _getParams either returns one parameter for the one id
            // or throws.
            var result = _ReadParamsImpl(new List<string> { paramId });

            return result.First();
        }

        private SingleParamData _WriteParamImpl(SingleParamData input)
        {
            // Wraps the single item so that it takes the same checked batch-write path as multiple
            // parameters.
            var result = _WriteParamsImpl(new MultipleParamsData(input));

            return result.First();
        }

        private SingleParamData _WriteAndReadParamImpl(SingleParamData input)
        {
            var result = _WriteAndReadParamsImpl(new MultipleParamsData(input));

            return result.First();
        }

        // ----------------------------------------------------------------------------

        // Damit nicht für die einzelnen ParamIds in der DeviceDll nachgeschlagen wird, sondern nur 1x pro Methode = Effizienz

        // Caution: This is the only physical read method which actually accesses the device!
        private MultipleParamsData _ReadValuesFromDevice(IList<MmSoftware.DtmManager.Parameter.Types.IParameter> parameters)
        {
            // The read fills the parameter objects in place; the values are then collected from
            // those objects rather than from a return value.
            DeviceParameterAccess.ReadParams(parameters, "ReadParameter");
            return _ReadValuesFromParams(parameters);
        }

        private MultipleParamsData _ReadValuesFromParams(IList<MmSoftware.DtmManager.Parameter.Types.IParameter> parameters)
        {
            var output = new MultipleParamsData();

            // The output keeps the order of the parameters, which matches the order of the
            // requested ids.
            foreach (var p in parameters)
            {
                var v = p.GetValue<object>();

                output.Add(new SingleParamData(p.Id, v));
            }

            return output;
        }

        private void _WriteValuesToDevice(MultipleParamsData input, IList<MmSoftware.DtmManager.Parameter.Types.IParameter> parameters)
        {
            // The check runs before any SetValue, so a type mismatch throws while no parameter
            // object has been changed and nothing has been sent.
            _checkValueAndParamCompability(input, parameters);

            // Values are paired by position: input[i] belongs to parameters[i]. This relies on
            // _getParams keeping the order of the ids.
            for (int i = 0; i < parameters.Count; i++)
            {
                parameters[i].SetValue(input[i].Value);
            }

            // All changed parameters go to the device in one call after every value has been set.
            DeviceParameterAccess.WriteParams(parameters, "WriteParameter");
        }

        private void _WriteValuesToDevice1by1(MultipleParamsData input, IList<MmSoftware.DtmManager.Parameter.Types.IParameter> parameters)
        {
            _checkValueAndParamCompability(input, parameters);

            // One list is reused for every call. The null entry only creates slot 0, which is
            // overwritten with the current parameter before each write.
            var singleParamList = new List<MmSoftware.DtmManager.Parameter.Types.IParameter>();
            singleParamList.Add(null);

            for (int i = 0; i < parameters.Count; i++)
            {
                parameters[i].SetValue(input[i].Value);

                singleParamList[0] = parameters[i];

                // Each parameter is written on its own. If a call throws, the earlier parameters
                // have already been sent, and later ones have not even had their values set.
                DeviceParameterAccess.WriteParams(singleParamList, "WriteParameter");
            }
        }

        // -------------------------------------------------------------------------

        private IList<MmSoftware.DtmManager.Parameter.Types.IParameter> _getParams(IList<string> paramIds)
        {
            // Missing ids are collected instead of thrown at once, so one exception lists every
            // unknown id; for example, ids A, X and Y with X and Y unknown give two lines.
            var errorList = new ErrorList();

            var parameters = new List<MmSoftware.DtmManager.Parameter.Types.IParameter>();

            MmSoftware.DtmManager.Parameter.Types.IParameter p;
            foreach (var paramId in paramIds)
            {
                p = DeviceParameterAccess.GetParameter(paramId);
                if (p != null) parameters.Add(p);
                else errorList.AddFormat("Parameter '{0}' not found.", paramId);
            }

            if (errorList.Count > 0)
                throw MakeException("_getParams", errorList);

            return parameters;
        }

        private void _checkValueAndParamCompability(MultipleParamsData input, IList<MmSoftware.DtmManager.Parameter.Types.IParameter> parameters)
        {
            // From the paths in this class the counts match whenever _getParams has returned,
            // because it throws on any missing id. The check guards the positional pairing in the
            // loops that follow.
            if (parameters.Count != input.Count)
            {
                throw MakeException("_CheckValueAndParamCompability", "Assert 'parameters.Count == input.Params.Count' failed!");
            }

            var errorList = new ErrorList();

            for (int i = 0; i < parameters.Count; i++)
            {
                var p = parameters[i];
                // The comparison uses exact Type equality with no conversion, so an int value for
                // a double parameter, or a derived type, is reported as a mismatch.
                var valueOfParamType = p.GetValueType();
                var tn = input[i].Value.GetType();
                if (!valueOfParamType.Equals(tn))
                    errorList.AddFormat("New value type '{0}' do not match type '{1}' of Parameter '{2}'", tn.Name, valueOfParamType.Name, p.Id);
            }

            // This overload has no method name, so the message starts with only the class name.
            if (errorList.Count > 0)
                throw MakeException(errorList);
        }

        // -------------------------------------------------------------------------
        // class ErrorList

        private class ErrorList : List<string>
        {
            /// <summary>
            /// Formats with string.Format before adding, so the placeholders must match the args or
            /// string.Format throws a FormatException.
            /// </summary>
            public void AddFormat(string format, params object[] args)
            {
                Add(string.Format(format, args));
            }

            public override string ToString()
            {
                // Joins the entries with CRLF; with one entry the result is that entry alone, and
                // with none it is empty.
                return string.Join("\r\n", this);
            }
        }

        // -------------------------------------------------------------------------
        // MakeException

        private string ClassName
        {
            // Uses the runtime type name, so a subclass would show its own name in messages.
            get { return this.GetType().Name; }
        }

        private ArgumentException MakeException(string method, string errorString)
        {
            var msg = ClassName + "." + method + ": " + errorString;
            return new ArgumentException(msg);
        }

        private ArgumentException MakeException(string method, ErrorList errorList)
        {
            // With zero or one error the message stays on one line, for example
            // "ModelParametersWriter._getParams: Parameter 'X' not found."; with two or more, the
            // header is followed by a line break and one error per line.
            if (errorList.Count < 2)
                return MakeException(method, errorList.ToString());

            var msg = ClassName + "." + method + ":\r\n" + errorList.ToString();
            return new ArgumentException(msg);
        }

        /// <summary>
        /// Same format as the method variant, but without the method name.
        /// </summary>
        private ArgumentException MakeException(string errorString)
        {
            var msg = ClassName + ": " + errorString;
            return new ArgumentException(msg);
        }

        private ArgumentException MakeException(ErrorList errorList)
        {
            // Same one-line versus multi-line rule as the overload that takes a method name,
            // applied without the method name.
            if (errorList.Count < 2)
                return MakeException(errorList.ToString());

            var msg = ClassName + ":\r\n" + errorList.ToString();
            return new ArgumentException(msg);
        }
    }
}
