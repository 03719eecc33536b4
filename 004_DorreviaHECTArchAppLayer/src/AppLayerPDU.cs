using System;
using SELTEVIA.CommChannel;
using System.Diagnostics.CodeAnalysis;

namespace Dorrevia.HECTArch.AppLayer
{
    /// <summary>
    /// Application layer PDU.
    /// </summary>
    public sealed class AppLayerPDU
    {
        private readonly AppLayerVersion m_version;
        
        private readonly bool m_isRequest;

        private CommandData m_commandData;

        internal AppLayerPDU(AppLayerVersion version, CommandData commandData)
        {
            if(commandData == null)
            {
                throw new ArgumentNullException("commandData");
            }

            m_version = version;
            m_isRequest = commandData.IsRequest;
            m_commandData = commandData;
        }

        /// <summary>
        /// Gets the version of this application layer PDU.
        /// </summary>
        public AppLayerVersion Version
        {
            get { return m_version; }
        }

        /// <summary>
        /// Gets whether this PDU is a request or likewise a response.
        /// </summary>
        public bool IsRequest
        {
            get { return m_isRequest; }
        }

        /// <summary>
        /// Gets whether this PDU is a response or likewise a request.
        /// </summary>
        public bool IsResponse
        {
            get { return !m_isRequest; }
        }

        /// <summary>
        /// Gets the command of this PDU.
        /// </summary>
        public AppLayerCommand Command
        {
            get { return m_commandData.Command; }
        }

        /// <summary>
        /// Gets the <see cref="CommandData"/> that encapsulates the request/response contained in this PDU.
        /// </summary>
        public CommandData CommandData
        {
            get { return m_commandData; }
        }

        /// <summary>
        /// Writes a request to a <see cref="CommChannelWriter"/>.
        /// </summary>
        /// <exception cref="NotImplementedException">If <paramref name="commandData"/> is a response.</exception>
        /// <param name="writer"></param>
        /// <param name="commandData"></param>
        /// <returns></returns>
        public static AppLayerPDU Write(CommChannelWriter writer, CommandData commandData)
        {
            if(commandData.IsResponse)
            {
                throw new NotImplementedException("Server only - No support for writing a response!");
            }

            AppLayerPDU pdu = new AppLayerPDU(AppLayerVersion.Version1_2, commandData);

            writer.Write(Convert.ToByte(((byte)pdu.Version << 6) | ((byte)pdu.Command << 1) | (pdu.IsResponse ? 0x01 : 0x00)));
            CommandDataWriter.Write(writer, commandData);

            return pdu;
        }

        /// <summary>
        /// Reads a response from a <see cref="CommChannelReader"/>.
        /// </summary>
        /// <exception cref="NotImplementedException">If <paramref name="txPDU"/> is not a request.</exception>
        /// <param name="reader"></param>
        /// <param name="txPDU"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly", Justification = "We only allow NotImplementedException to propagate further up without wrapping it like we generally do.")]
        public static AppLayerPDU Read(CommChannelReader reader, AppLayerPDU txPDU)
        {
            byte pduHeaderByte = reader.ReadByte();
            int versionValue = (pduHeaderByte >> 6) & 0x03;
            int commandValue = (pduHeaderByte >> 1) & 0x1F;
            bool isRequest = (pduHeaderByte & 0x01) == 0x00;

            if(txPDU.IsResponse)
            {
                throw new NotImplementedException("Server only - No support for reading a request!");
            }

            AppLayerVersion rxVersion;
            switch(versionValue)
            {
                case (int)AppLayerVersion.Version1_2:
                    rxVersion = AppLayerVersion.Version1_2;
                    break;
                default:
                    throw new Exception(string.Format("Unknown PDU version value received: {0}.", versionValue));
            }

            AppLayerCommand rxCommand;
            switch(commandValue)
            {
                case (int)AppLayerCommand.Ping:
                    rxCommand = AppLayerCommand.Ping;
                    break;
                case (int)AppLayerCommand.Bind:
                    rxCommand = AppLayerCommand.Bind;
                    break;
                case (int)AppLayerCommand.UnBind:
                    rxCommand = AppLayerCommand.UnBind;
                    break;
                case (int)AppLayerCommand.ReBind:
                    rxCommand = AppLayerCommand.ReBind;
                    break;
                case (int)AppLayerCommand.SetGet:
                    rxCommand = AppLayerCommand.SetGet;
                    break;
                case (int)AppLayerCommand.AllocateEndpoint:
                    rxCommand = AppLayerCommand.AllocateEndpoint;
                    break;
                case (int)AppLayerCommand.FreeAllocatedEndpoint:
                    rxCommand = AppLayerCommand.FreeAllocatedEndpoint;
                    break;
                default:
                    throw new Exception(string.Format("Unknown PDU command value received: {0}.", commandValue));
            }

            if(txPDU.Version != rxVersion)
            {
                throw new Exception(string.Format("PDU version mismatch (TX/RX): {0}/{1}", txPDU.Version, rxVersion));
            }

            if(txPDU.Command != rxCommand)
            {
                throw new Exception(string.Format("PDU command mismatch (TX/RX): {0}/{1}", txPDU.Command, rxCommand));
            }

            if(txPDU.IsRequest == isRequest)
            {
                throw new Exception(string.Format("PDU request/response bit mismatch (TX/RX): {0}/{1}", txPDU.IsRequest, isRequest));
            }
            
            CommandData commandData = CommandDataReader.Read(reader, txPDU.CommandData);

            return new AppLayerPDU(rxVersion, commandData);
        }

        /// <summary>
        /// Gets the contents in a textual form.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("Command={0}, Data: {1}.", Command, CommandData);
        }
    }
}
