/*
 * Serializes the body of a SetGet request, which AppLayerPDU.Write sends after its header byte.
 * Write turns away responses and dispatches on the command, where only SetGet has an encoder. The
 * private overload writes the endpoint, a count byte, all Set parameter numbers, all Get parameter
 * numbers, and finally the Set values. CommandDataReader later decodes the reply by walking the
 * same Get-list, so the order of both lists is part of the wire format.
 */
using SELTEVIA.CommChannel;
using System;

namespace Dorrevia.HECTArch.AppLayer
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

    #region CommandDataWriter
    internal static class CommandDataWriter
    {
        internal static void Write(CommChannelWriter writer, CommandData commandData)
        {
            if(commandData.IsResponse)
            {
                throw new NotImplementedException("Server only - No support for writing a response!");
            }

            switch(commandData.Command)
            {
                case AppLayerCommand.SetGet:
                    Write(writer, commandData as SetGet.SetGetRequestCommandData);
                    break;
                default:
                    throw new NotImplementedException(string.Format("Writing {0} not implemented!", commandData.Command));
            }
        }

        private static void Write(CommChannelWriter writer, SetGet.SetGetRequestCommandData commandData)
        {
            writer.Write(commandData.Endpoint);
            // The Get count goes in the high nibble and the Set count in the low one, so 2 Gets
            // and 1 Set give 0x21. Convert.ToByte throws OverflowException if the combined value
            // exceeds 255.
            writer.Write(Convert.ToByte(((commandData.GetParameterCount) << 4) | (commandData.SetParameterCount)));

            foreach(SetGet.IParameterValue paramValue in commandData.SetParameterValues)
            {
                // Number is a ushort, so each parameter number uses the two-byte Write overload.
                writer.Write(paramValue.Number);
            }

            foreach(SetGet.Parameter parameter in commandData.GetParameters)
            {
                writer.Write(parameter.Number);
            }

            // Values come after all the numbers instead of being interleaved with them. The cast
            // in each case must match the generic type that Set chose for that data type, or an
            // InvalidCastException results.
            foreach(SetGet.IParameterValue paramValue in commandData.SetParameterValues)
            {
                switch(paramValue.DataType)
                {
                    case SetGet.ParameterDataType.BOOL:
                        writer.Write(Convert.ToByte(((SetGet.ParameterValue<bool>)paramValue).Value ? 1 : 0));
                        break;
                    case SetGet.ParameterDataType.BYTE:
                        writer.Write(((SetGet.ParameterValue<byte>)paramValue).Value);
                        break;
                    case SetGet.ParameterDataType.WORD:
                        writer.Write(((SetGet.ParameterValue<ushort>)paramValue).Value);
                        break;
                    case SetGet.ParameterDataType.DWORD:
                        writer.Write(((SetGet.ParameterValue<uint>)paramValue).Value);
                        break;
                    case SetGet.ParameterDataType.INT16:
                    // TEMPERATURE is written as a short, the same type Set stores for it and
                    // INT16.
                    case SetGet.ParameterDataType.TEMPERATURE:
                        writer.Write(((SetGet.ParameterValue<short>)paramValue).Value);
                        break;
                    case SetGet.ParameterDataType.UTF8STRING:
                        byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(((SetGet.ParameterValue<string>)paramValue).Value);
                        // The length counts bytes, not characters. A string over 255 UTF-8 bytes
                        // makes Convert.ToByte throw, and an empty string writes only a zero
                        // length byte.
                        writer.Write(Convert.ToByte(utf8Bytes.Length));
                        if(utf8Bytes.Length > 0)
                        {
                            writer.Write(utf8Bytes, 0, utf8Bytes.Length);
                        }
                        break;
                    default:
                        throw new NotImplementedException(string.Format("Write of parameter data type {0} not implemented.", paramValue.DataType));
                }
            }
        }
    }
    #endregion

}
