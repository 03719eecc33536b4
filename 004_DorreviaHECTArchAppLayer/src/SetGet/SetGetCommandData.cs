using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Dorrevia.HECTArch.AppLayer.SetGet
{
    #region Documentation
    /// <summary>
    /// Compile-time-only class for giving the namespace some high-level documentation.
    /// </summary>
    /// <remarks>
    /// This class is only used to give the namespace a place to hold high-level documentation.
    /// It is not used anywhere, and is completely unnecessary for the actual execution of the code in the namespace.
    /// </remarks>
    internal class NamespaceDoc
    {
        /// <summary>Don't create instances of <see cref="NamespaceDoc"/>.</summary>
        public NamespaceDoc()
        { 
        }
    }
    #endregion

    #region SetGetRequestCommandData
    /// <summary>
    /// This class implements <see cref="CommandData"/> for <see cref="AppLayerCommand.SetGet"/> requests.
    /// </summary>
    public class SetGetRequestCommandData : RequestCommandData
    {
        private readonly byte m_endpoint;
        private readonly List<IParameter> m_getList;
        private readonly List<IParameterValue> m_setList;

        /// <summary>Constructor.</summary>
        /// <param name="endpoint">The endpoint to communicate with.</param>
        public SetGetRequestCommandData(byte endpoint)
            : base(AppLayerCommand.SetGet)
        {
            m_endpoint = endpoint;
            m_getList = new List<IParameter>();
            m_setList = new List<IParameterValue>();
        }

        /// <summary>Gets the endpoint to communicate with.</summary>
        public byte Endpoint
        {
            get { return m_endpoint; }
        }

        /// <summary>Gets the number of parameters registered in the Get-list.</summary>
        public int GetParameterCount
        {
            get { return m_getList.Count; }
        }

        /// <summary>Gets the number of parameters registered in the Set-list.</summary>
        public int SetParameterCount
        {
            get { return m_setList.Count; }
        }

        /// <summary>Registers a parameter, whose value will be returned in the response from the peer.</summary>
        /// <param name="number"></param>
        /// <param name="dataType"></param>
        public void Get(ushort number, ParameterDataType dataType)
        {
            if(m_getList.Count >= 15)
            {
                throw new InvalidOperationException("Max. number of parameters is 15.");
            }

            m_getList.Add(new Parameter(number, dataType));
        }

        /// <summary>Registers a parameter whose value will be set in the peer.</summary>
        /// <param name="number"></param>
        /// <param name="dataType"></param>
        /// <param name="value"><see cref="object"/> holding the value according to <paramref name="dataType"/>.</param>
        public void Set(ushort number, ParameterDataType dataType, object value)
        {
            switch(dataType)
            {
                case ParameterDataType.BOOL:
                    m_setList.Add(new ParameterValue<bool>(number, dataType, Convert.ToBoolean(value)));
                    break;
                case ParameterDataType.INT16:
                case ParameterDataType.TEMPERATURE:
                    m_setList.Add(new ParameterValue<short>(number, dataType, Convert.ToInt16(value)));
                    break;
                case ParameterDataType.UTF8STRING:
                    m_setList.Add(new ParameterValue<string>(number, dataType, value.ToString()));
                    break;
                default:
                    throw new NotImplementedException(string.Format("Set for data type {0} not implemented. Number is {1} and value is {2}.",
                        dataType, number, value));
            }
        }

        /// <summary>Gets the list of parameters registered in the Get-list.</summary>
        public IList<IParameter> GetParameters
        {
            get { return m_getList; }
        }

        /// <summary>Gets the list of parameters and values registered in the Set-list.</summary>
        public IList<IParameterValue> SetParameterValues
        {
            get { return m_setList; }
        }

        /// <summary>Clears the Set and Get lists.</summary>
        public void Clear()
        {
            m_getList.Clear();
            m_setList.Clear();
        }

        /// <summary>Gets a textual representation of the instance.</summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendFormat("Endpoint={0}", Endpoint);
            builder.Append(", Get=[");
            for(int i = 0; i < m_getList.Count; i++)
            {
                if(i == 0)
                {
                    builder.AppendFormat("0x{0:X4}", m_getList[i].Number);
                }
                else
                {
                    builder.AppendFormat(", 0x{0:X4}", m_getList[i].Number);
                }
            }

            builder.Append("], Set=[");
            for(int i = 0; i < m_setList.Count; i++)
            {
                if(i == 0)
                {
                    builder.AppendFormat("0x{0:X4}", m_setList[i].Number);
                }
                else
                {
                    builder.AppendFormat(", 0x{0:X4}", m_setList[i].Number);
                }
            }
            builder.Append("]");

            return builder.ToString();
        }
    }
    #endregion

    #region SetGetResponseCommandData
    /// <summary>This class implements <see cref="CommandData"/> for <see cref="AppLayerCommand.SetGet"/> responses.</summary>
    public class SetGetResponseCommandData : ResponseCommandData<SetGetRequestCommandData>
    {
        private readonly List<IParameterValue> m_getList;

        internal SetGetResponseCommandData(SetGetRequestCommandData request)
            : base(request)
        {
            m_getList = new List<IParameterValue>();
        }

        /// <summary>Gets the read parameters.</summary>
        public IList<IParameterValue> GetParametersValues
        {
            get { return m_getList; }
        }

        /// <summary>Gets a value.</summary>
        /// <typeparam name="TValue"></typeparam>
        /// <param name="number"></param>
        /// <returns></returns>
        public TValue GetValue<TValue>(ushort number)
        {
            foreach(Parameter parameter in m_getList)
            {
                if(parameter.Number == number)
                {
                    return ((ParameterValue<TValue>)parameter).Value;
                }
            }

            throw new ArgumentException(string.Format("Parameter number 0x{0:X4} not found", number), "number");
        }

        internal void AddGetValue(IParameterValue parameterValue)
        {
            m_getList.Add(parameterValue);
        }

        /// <summary>Gets a textual representation of the instance.</summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append("Get=[");
            for (int i = 0; i < m_getList.Count; i++)
            {
                if (i == 0)
                {
                    builder.AppendFormat("0x{0:X4}", m_getList[i].Number);
                }
                else
                {
                    builder.AppendFormat(", 0x{0:X4}", m_getList[i].Number);
                }
            }
            builder.Append("]");
            
            return builder.ToString();
        }
    }
    #endregion
}
