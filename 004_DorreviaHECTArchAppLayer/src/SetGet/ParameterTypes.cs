using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;

namespace Dorrevia.HECTArch.AppLayer.SetGet
{
    #region IParameter
    /// <summary>
    /// Interface for <see cref="AppLayerCommand.SetGet"/>-parameters.
    /// </summary>
    public interface IParameter
    {
        /// <summary>
        /// Gets the number of the parameter.
        /// </summary>
        UInt16 Number { get; }

        /// <summary>
        /// Gets the <see cref="ParameterDataType"/> of the parameter.
        /// </summary>
        ParameterDataType DataType { get; }
    }
    #endregion

    #region IParameterValue
    /// <summary>
    /// Combined interface for <see cref="AppLayerCommand.SetGet"/>-parameters and contextual values.
    /// </summary>
    public interface IParameterValue : IParameter
    {
        /// <summary>
        /// Gets a textual representation of the value of the parameter.
        /// </summary>
        string FormattedValue { get; }
    }
    #endregion

    #region Parameter
    /// <summary>
    /// Implementation of <see cref="IParameter"/>.
    /// </summary>
    public class Parameter : IParameter
    {
        private readonly UInt16 m_number;
        private readonly ParameterDataType m_dataType;

        internal Parameter(ushort number, ParameterDataType dataType)
        {
            m_number = number;
            m_dataType = dataType;
        }

        internal Parameter(Parameter parameter)
        {
            m_number = parameter.Number;
            m_dataType = parameter.DataType;
        }

        /// <summary>
        /// Gets the number of the parameter.
        /// </summary>
        public UInt16 Number
        {
            get { return m_number; }
        }

        /// <summary>
        /// Gets the <see cref="ParameterDataType"/> of the parameter.
        /// </summary>
        public ParameterDataType DataType
        {
            get { return m_dataType; }
        }

        /// <summary>
        /// Determines whether this instance equals another instance.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            Parameter param = obj as Parameter;
            if(param == null)
            {
                return false;
            }

            return this.Number == param.Number && this.DataType == param.DataType;
        }

        /// <summary>
        /// Gets the hash code of the instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return string.Format("{0}_{1}", Number, DataType).GetHashCode();
        }

        /// <summary>
        /// Gets the instance in a textual form.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Parameter: number={0}, dataType={1}", m_number, m_dataType);
        }
    }
    #endregion

    #region ParameterValue
    /// <summary>
    /// Combined implementation of <see cref="IParameter"/> and <see cref="IParameterValue"/>.
    /// </summary>
    /// <typeparam name="TValue">Type of the contextual value.</typeparam>
    public class ParameterValue<TValue> : Parameter, IParameterValue
    {
        private readonly TValue m_value;

        internal ParameterValue(Parameter parameter, TValue value)
            : base(parameter.Number, parameter.DataType)
        {
            m_value = value;
        }

        internal ParameterValue(ushort number, ParameterDataType dataType, TValue value)
            : base(number, dataType)
        {
            m_value = value;
        }

        /// <summary>
        /// Gets a textual representation of the value of the parameter.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "We don't need to throw an ArgumentNullException.")]
        public string FormattedValue
        {
            get
            {
                if(m_value == null)
                {
                    return "<null>";
                }

                if(m_value is byte[])
                {
                    byte[] bytes = m_value as byte[];
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.Append("[");
                    for(int i = 0; i < bytes.Length; i++)
                    {
                        if(i == 0)
                        {
                            builder.Append(bytes[i]);
                        }
                        else
                        {
                            builder.AppendFormat(", {0}", bytes[i]);
                        }
                    }
                    builder.Append("] / [");
                    for(int i = 0; i < bytes.Length; i++)
                    {
                        if(i == 0)
                        {
                            builder.AppendFormat("0x{0:X2}", bytes[i]);
                        }
                        else
                        {
                            builder.AppendFormat(", 0x{0:X2}", bytes[i]);
                        }
                    }
                    builder.Append("]");

                    return builder.ToString();
                }

                if(m_value is BitArray)
                {
                    BitArray bitArray = m_value as BitArray;
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.AppendFormat("Bit {0}->0: ", bitArray.Count - 1);
                    for(int i = 0; i < bitArray.Count; i++)
                    {
                        if(i > 0 && (i % 8) == 0)
                        {
                            builder.Append(" ");
                        }
                        if(bitArray.Get(bitArray.Count - i - 1))
                        {
                            builder.Append("1");
                        }
                        else
                        {
                            builder.Append("0");
                        }
                    }

                    return builder.ToString();
                }

                if(m_value is IFormattable)
                {
                    return string.Format("{0} / 0x{1:X}", m_value, m_value);
                }

                return m_value.ToString();
            }
        }

        /// <summary>
        /// Gets the contextual value.
        /// </summary>
        public TValue Value
        {
            get { return m_value; }
        }

        /// <summary>
        /// Gets the instance in a textual form.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("ParameterValue: number={0}, dataType={1}, value={2}", Number, DataType, m_value);
        }
    }
    #endregion
}
