/*
 * Decodes the body of a SetGet response that follows the PDU header, using the request that was
 * sent as its schema. Read turns away response-side input and dispatches on the request's command,
 * where only SetGet is handled. ReadResponse then checks the status byte and reads one value per
 * entry in the request's Get-list, in that list's order, because the response carries no parameter
 * numbers or types of its own. Each decoded value is wrapped in a ParameterValue that copies the
 * number and data type from the matching request parameter.
 */
using System;
using System.Collections;
using System.Text;
using SELTEVIA.CommChannel;

namespace Dorrevia.HECTArch.AppLayer
{
    #region CommandDataReader
    internal static class CommandDataReader
    {
        /// <exception cref="NotImplementedException">If <paramref name="txCommandData"/> is a response or otherwise not implemented.</exception>
        internal static CommandData Read(CommChannelReader reader, CommandData txCommandData)
        {
            // A response passed as txCommandData means the caller is the answering side, which
            // this reader does not support; the check runs before the command switch, so every
            // command gets the same error.
            if(txCommandData.IsResponse)
            {
                throw new NotImplementedException("Server only - No support for reading a request!");
            }

            switch(txCommandData.Command)
            {
                case AppLayerCommand.SetGet:
                    return ReadResponse(reader, txCommandData as SetGet.SetGetRequestCommandData);
                default:
                    throw new NotImplementedException(string.Format("Reading {0} not implemented!", txCommandData.Command));
            }
        }

        private static SetGet.SetGetResponseCommandData ReadResponse(CommChannelReader reader, SetGet.SetGetRequestCommandData reqCmdData)
        {
            // The first byte is a status byte: the high nibble is the failed parameter number and
            // the low nibble is the completion code. For 0x23, failedParameterNumber is 2 and
            // completionCode is 3, so the read throws. For 0x05 the number is 0 and reading goes
            // on, because the completion code is not checked on its own.
            byte responseHeaderByte = reader.ReadByte();
            int failedParameterNumber = (responseHeaderByte >> 4) & 0x0F;
            int completionCode = responseHeaderByte & 0x0F;

            if(failedParameterNumber != 0)
            {
                throw new Exception(string.Format("SetGet request failed: failedParamNo={0}, completionCode={1}.", failedParameterNumber, completionCode));
            }

            SetGet.SetGetResponseCommandData result = new SetGet.SetGetResponseCommandData(reqCmdData);
            // Each case consumes a fixed or length-prefixed run of bytes, so the data types must
            // match the peer's reply entry by entry; one wrong type misaligns every value after
            // it.
            foreach(SetGet.Parameter parameter in reqCmdData.GetParameters)
            {
                switch(parameter.DataType)
                {
                    case SetGet.ParameterDataType.BOOL:
                        // Only 0 and 1 are accepted; any other byte ends the whole read with an
                        // exception.
                        byte boolValue = reader.ReadByte();
                        switch(boolValue)
                        {
                            case 0: result.AddGetValue(new SetGet.ParameterValue<bool>(parameter, false)); break;
                            case 1: result.AddGetValue(new SetGet.ParameterValue<bool>(parameter, true)); break;
                            default: throw new Exception(string.Format("Invalid BOOL value received: {0}.", boolValue));
                        }
                        break;
                    case SetGet.ParameterDataType.BYTE:
                        result.AddGetValue(new SetGet.ParameterValue<byte>(parameter, reader.ReadByte()));
                        break;
                    case SetGet.ParameterDataType.WORD:
                        result.AddGetValue(new SetGet.ParameterValue<ushort>(parameter, reader.ReadUInt16()));
                        break;
                    case SetGet.ParameterDataType.DWORD:
                        result.AddGetValue(new SetGet.ParameterValue<uint>(parameter, reader.ReadUInt32()));
                        break;
                    case SetGet.ParameterDataType.INT16:
                    // TEMPERATURE shares the signed 16-bit encoding of INT16.
                    case SetGet.ParameterDataType.TEMPERATURE:
                        result.AddGetValue(new SetGet.ParameterValue<short>(parameter, reader.ReadInt16()));
                        break;
                    case SetGet.ParameterDataType.LONG:
                        result.AddGetValue(new SetGet.ParameterValue<int>(parameter, reader.ReadInt32()));
                        break;
                    case SetGet.ParameterDataType.STRING:
                        // One length byte comes before the text, so a string is at most 255 bytes;
                        // a zero length reads nothing and gives an empty string.
                        byte lenAscii = reader.ReadByte();
                        string asciiStr = string.Empty;
                        if(lenAscii > 0)
                        {
                            asciiStr = System.Text.Encoding.ASCII.GetString(reader.ReadBytes(lenAscii));
                        }
                        result.AddGetValue(new SetGet.ParameterValue<string>(parameter, asciiStr));
                        break;
                    case SetGet.ParameterDataType.UTF8STRING:
                        byte lenUTF8 = reader.ReadByte();
                        string utf8Str = string.Empty;
                        if(lenUTF8 > 0)
                        {
                            utf8Str = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(lenUTF8));
                        }
                        result.AddGetValue(new SetGet.ParameterValue<string>(parameter, utf8Str));
                        break;
                    case SetGet.ParameterDataType.BINDINGENTRY:
                        result.AddGetValue(new SetGet.ParameterValue<SetGet.BindingEntry>(parameter,
                            new SetGet.BindingEntry(
                                reader.ReadUInt16(), reader.ReadByte(), reader.ReadByte(), reader.ReadUInt16(), reader.ReadByte())));
                        break;
                    case SetGet.ParameterDataType.BYTEFIELD:
                        // The inner ReadByte runs first and supplies the count for ReadBytes, so
                        // the field is a length byte followed by that many bytes.
                        result.AddGetValue(new SetGet.ParameterValue<byte[]>(parameter, reader.ReadBytes(reader.ReadByte())));
                        break;
                    case SetGet.ParameterDataType.BITFIELD:
                        // One byte becomes an 8-bit BitArray; BITFIELD256 below reads 32 bytes for
                        // 256 bits.
                        result.AddGetValue(new SetGet.ParameterValue<BitArray>(parameter, new BitArray(reader.ReadBytes(1))));
                        break;
                    case SetGet.ParameterDataType.BITFIELD256:
                        result.AddGetValue(new SetGet.ParameterValue<BitArray>(parameter, new BitArray(reader.ReadBytes(32))));
                        break;
                    default:
                        // Data types with no case here, such as DEVICEADDRESS, end the read with
                        // NotImplementedException.
                        throw new NotImplementedException(string.Format("Read of parameter data type {0} not implemented.", parameter.DataType));
                }
            }

            return result;
        }
    }
    #endregion
}
