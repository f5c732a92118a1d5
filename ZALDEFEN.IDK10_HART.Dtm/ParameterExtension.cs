using System;
using MmSoftware.DtmManager.Parameter.Types;

namespace ZALDEFEN.IDK10_HART.Dtm
{
    /// <summary>
    ///  Extension methods for parameters.
    /// </summary>
    internal static class ParameterExtension
    {
        /// <summary>
        /// Set value of parameter.
        /// </summary>
        /// <param name="val">Value to be set.</param>
        /// <typeparam name="T">Expected type of set value.</typeparam>
        public static void SetValue<T>(this IParameter param, T val)
        {
            // Writes the Value property only; other property members stay unchanged.
            param.SetProperty<T>((ushort)PropertyMemberId.Value, val);
        }

        /// <summary>
        /// Get value of parameter.
        /// </summary>
        /// <typeparam name="T">Expected type of parameter value.</typeparam>
        /// <returns>Requested value in its type or default(T) if there is no such value available in the parameter instance.</returns>
        public static T GetValue<T>(this IParameter param)
        {
            // Returns default(T) when no value is present, so 0 or null can mean "absent".
            return param.GetProperty<T>((ushort)PropertyMemberId.Value);
        }

        /// <summary>
        /// Get type of parameter.
        /// </summary>
        /// <returns>Type of value.</returns>
        public static Type GetValueType(this IParameter param)
        {
            return param.GetPropertyType((ushort)PropertyMemberId.Value);
        }

        /// <summary>
        /// Set value of parameter providing additional type check.
        /// </summary>
        /// <param name="val">Value to be set.</param>
        /// <typeparam name="T">Expected type of set value.</typeparam>
        /// <exception cref="ArgumentException">Exception is raised when value type in parameter did not much the expected type.</exception>
        public static void SetValueChecked<T>(this IParameter param, T val)
        {
            // Needs an exact type match. An int value for a ushort parameter throws here, even
            // though it would convert.
            Type expectedType = param.GetValueType();
            Type tType = typeof(T);

            if (!expectedType.Equals(tType))
            {
                throw new ArgumentException(String.Format("New value type '{0}' do not match type '{1}' of Parameter '{2}'", tType.Name, expectedType.Name, param.Id));
            }

            param.SetValue<T>(val);
        }

        /// <summary>
        /// Get value of parameter providing additional type check.
        /// </summary>
        /// <typeparam name="T">Expected type of parameter value.</typeparam>
        /// <returns>Requested value in its type or default(T) if there is no such value available in the parameter instance.</returns>
        /// <exception cref="ArgumentException">Exception is raised when value type in parameter did not much the expected type.</exception>
        public static T GetValueChecked<T>(this IParameter param)
        {
            // Same exact-type rule applies on read: asking for long from an int parameter throws.
            Type expectedType = param.GetValueType();
            Type tType = typeof(T);

            if (!expectedType.Equals(tType))
            {
                throw new ArgumentException(String.Format("Result type '{0}' do not match type '{1}' of Parameter '{2}'", tType.Name, expectedType.Name, param.Id));
            }

            return param.GetValue<T>();
        }
    }
}
