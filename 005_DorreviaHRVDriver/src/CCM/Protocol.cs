/*
 * Exchanges fixed 63-byte frames with a device over a comm channel to read and write typed
 * parameters, read trend curve entries and send a reset. Each exchange clears both channel buffers
 * and writes an endpoint byte, a command byte and a little-endian number. It then pads with zeros
 * to 63 bytes, flushes and waits for a 63-byte reply, which it decodes by parameter type. The
 * public read, write and trend methods serialize on one lock. They wrap the private
 * implementations in a retry loop that closes, waits and reopens the channel after a failure. When
 * enabled, the request and reply bytes of each read or trend exchange are handed to a logger.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Collections;
using System.Threading;
using SELTEVIA.CommChannel;
using SELTEVIA.Util.Conversion;
using SELTEVIA.Util.Logging;

using Dorrevia.HRV.Driver.CCM.Diagnostic;

namespace Dorrevia.HRV.Driver.CCM
{
    /// <summary>
    /// Communication <c>Protocol</c> for the CCM communication bus.
    /// </summary>
    public sealed class Protocol
    {
        /// <summary>
        /// Byte used to fill every outgoing frame up to its fixed 63-byte length.
        /// </summary>
        private const byte BYTE_PADDING_VALUE = 0;
        /// <summary>
        /// Dates travel with a one-byte year counted from this base, so only years 2000 to 2255 can
        /// be encoded.
        /// </summary>
        private const int BASE_YEAR = 2000;
        /// <summary>
        /// Bit 7 of the hour byte marks daylight saving time; the reader strips it by masking the
        /// hour with 63.
        /// </summary>
        private const byte HOUR_DST_FLAG = 0x80;
        /// <summary>
        /// The day byte holds the day of month in its low five bits, enough for 31, and the day of
        /// week in the bits above.
        /// </summary>
        private const int DOM_BIT_SHIFT_MAX = 5;

        #region Private members

        /// <summary>
        /// Guards whole request-reply exchanges, so frames from different threads never interleave
        /// on the shared writer, reader and channel.
        /// </summary>
        private readonly object m_syncRoot;
        private readonly ILog m_log;

        private readonly ICommChannel m_commChannel;
        /// <summary>
        /// Writer and reader share the channel and both use little-endian order, so multi-byte
        /// values go low byte first.
        /// </summary>
        private readonly CommChannelWriter m_writer;
        private readonly CommChannelReader m_reader;

        /// <summary>
        /// Total tries per call including the first, so a value of 1 disables retrying.
        /// </summary>
        private readonly int m_maxAttempts;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a new <c>Protocol</c> instace.
        /// </summary>
        /// <param name="commChannel">The comm channel to be used for comminication over the CCM communication bus.</param>
        /// <param name="maxAttempts">Max number of attempts, must be at least 1.</param>
        public Protocol(ICommChannel commChannel, int maxAttempts)
        {
            if (commChannel == null) { throw new ArgumentNullException("commChannel"); }
            if (maxAttempts < 1) { throw new ArgumentOutOfRangeException("maxAttempts"); }

            m_syncRoot = new object();
            m_log = LogManager.GetLogger(this);

            m_commChannel = commChannel;
            m_writer = new CommChannelWriter(commChannel, Endianness.LittleEndian);
            m_reader = new CommChannelReader(commChannel, Endianness.LittleEndian);

            m_maxAttempts = maxAttempts;

            // Created in every case but only fed while RequestResponseLoggerEnabled is true.
            m_requestResponseLogger = new RequestResponseLogger();
        }

        #endregion

        /// <summary>
        /// Comm channel used by current <c>Protocol</c> instance.
        /// </summary>
        public ICommChannel CommChannel
        {
            get { return m_commChannel; }
        }

        /// <summary>
        /// Request-Response requestResponseLogger.
        /// </summary>
        private readonly RequestResponseLogger m_requestResponseLogger;

        internal RequestResponseLogger CommunicationLogger
        {
            get { return m_requestResponseLogger; }
        }

        /// <summary>
        /// Enable or disable request-response logging.
        /// </summary>
        internal bool RequestResponseLoggerEnabled { get; set; }

        /// <summary>
        /// Read value for parameter.
        /// </summary>
        public void ReadParameter(IParameter parameter)
        {
            // Counts attempts made so far and is compared against m_maxAttempts after each
            // failure.
            int count = 0;

            if (parameter == null) { throw new ArgumentNullException("parameter"); }

            lock (m_syncRoot)
            {
                while (true)
                {
                    try
                    {
                        count++;
                        ReadParameterImpl(parameter);
                        // Leaves the retry loop once a full exchange has been decoded.
                        break;
                    }
                    catch (ArgumentException) { throw; }
                    catch (NotImplementedException) { throw; }
                    catch (Exception e)
                    {
                        // Every failed attempt is counted, so a call that fails three times
                        // records three read failures.
                        parameter.Statistics.ReadFailed();

                        // With m_maxAttempts 3, failures on tries 1 and 2 reopen the channel and
                        // retry. A failure on try 3 leaves count at 3, which is not below the
                        // limit, so the last branch throws.
                        if (count < m_maxAttempts)
                        {
                            m_log.Warning(String.Format("Error reading parameter {0}/{1}, attempting to re-open connection ({2}).", parameter.Endpoint, parameter.Number, m_commChannel), e);
                            // ReOpenCommChannel reuses e as its out argument, so on a reopen
                            // failure the thrown IOException wraps the reopen error rather than
                            // the read error.
                            if (ReOpenCommChannel(out e))
                            {
                                m_log.Info(String.Format("Connection successfully re-opened ({0}).", m_commChannel));
                            }
                            else
                            {
                                throw new IOException(String.Format("Error re-opening connection after read parameter {0}/{1} error.", parameter.Endpoint, parameter.Number), e);
                            }
                        }
                        else
                        {
                            // Wraps the error of the last attempt, so exhausted retries and failed
                            // reopens both reach the caller as IOException.
                            throw new IOException(String.Format("Error reading parameter {0}/{1}.", parameter.Endpoint, parameter.Number), e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Write value for parameter.
        /// </summary>
        public void WriteParameter(IParameter parameter, object newValue)
        {
            int count = 0;

            if (parameter == null) { throw new ArgumentNullException("parameter"); }
            if (newValue == null) { throw new ArgumentNullException("newValue"); }
            // Checked before the lock and outside the retry loop, so a read-only parameter fails
            // at once without touching the channel.
            if ((parameter.Flags & ParameterFlags.Writeable) != ParameterFlags.Writeable)
            {
                throw new ArgumentException(String.Format("Parameter {0} is NOT writeable.", parameter));
            }

            lock (m_syncRoot)
            {
                while (true)
                {
                    try
                    {
                        count++;
                        // An ArgumentException from a wrongly typed value, or a
                        // NotImplementedException for an unsupported type, escapes the loop at
                        // once, because another attempt would fail the same way.
                        WriteParameterImpl(parameter, newValue);
                        break;
                    }
                    catch (ArgumentException) { throw; }
                    catch (NotImplementedException) { throw; }
                    catch (Exception e)
                    {
                        // Counted for each failed attempt, including attempts later followed by a
                        // successful retry.
                        parameter.Statistics.WriteFailed();

                        if (count < m_maxAttempts)
                        {
                            m_log.Warning(String.Format("Error writing parameter {0}/{1}, attempting to re-open connection ({2}).", parameter.Endpoint, parameter.Number, m_commChannel), e);
                            // After a successful reopen the loop starts a fresh exchange that
                            // rebuilds the whole frame from scratch.
                            if (ReOpenCommChannel(out e))
                            {
                                m_log.Info(String.Format("Connection successfully re-opened ({0}).", m_commChannel));
                            }
                            else
                            {
                                throw new IOException(String.Format("Error re-opening connection after write parameter {0}/{1} error.", parameter.Endpoint, parameter.Number), e);
                            }
                        }
                        else
                        {
                            throw new IOException(String.Format("Error writing parameter {0}/{1}.", parameter.Endpoint, parameter.Number), e);
                        }
                    }
                }
            }
        }

        public TrendCurveEntry ReadTrendCurveEntry(ushort index)
        {
            int count = 0;

            // Trend entries are addressed 0 to 335, giving 336 slots; an out-of-range index is
            // rejected before any traffic.
            if (index > 335) { throw new ArgumentOutOfRangeException("index", index, "Valid range is [0..335]"); }

            lock (m_syncRoot)
            {
                while (true)
                {
                    try
                    {
                        count++;
                        // Returning from inside the try leaves the loop on the first success.
                        return ReadTrendCurveEntryImpl(index);
                    }
                    catch (Exception e)
                    {
                        // Unlike the parameter methods, this catch retries every exception type,
                        // including ArgumentException.
                        if (count < m_maxAttempts)
                        {
                            m_log.Warning(String.Format("Error reading trend curve entry {0}, attempting to re-open connection ({1}).", index, m_commChannel), e);
                            if (ReOpenCommChannel(out e))
                            {
                                m_log.Info(String.Format("Connection successfully re-opened ({0}).", m_commChannel));
                            }
                            else
                            {
                                throw new IOException(String.Format("Error re-opening connection after read trend curve entry {0} error.", index), e);
                            }
                        }
                        else
                        {
                            throw new IOException(String.Format("Error reading trend curve entry {0}.", index), e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Send reset command via the header 01 07 bypass command.
        /// </summary>
        public void ResetARMProcessor()
        {
            // Takes the same lock, so the reset frame cannot land in the middle of another
            // exchange.
            lock (m_syncRoot)
            {
                // Clearing both buffers first keeps leftovers from an earlier exchange out of the
                // reset frame.
                m_commChannel.DiscardReadBuffer();
                m_commChannel.DiscardWriteBuffer();

                // The frame starts with byte 1 and command byte 7 and is then padded to the usual
                // 63 bytes.
                m_writer.Write((byte)1);
                m_writer.Write((byte)7);
                while (m_commChannel.Written < 63) { m_writer.Write(BYTE_PADDING_VALUE); }
                // Flushes and returns without waiting for a reply or retrying, so any channel
                // exception reaches the caller directly.
                m_commChannel.Flush();
            }
        }

        #region Private methods

        private bool ReOpenCommChannel(out Exception error)
        {
            error = null;

            try
            {
                // Close, a three-second pause and Open run in that order; an exception from any
                // step stops the sequence and is returned through error.
                m_commChannel.Close();
                Thread.Sleep(3000);
                m_commChannel.Open();
            }
            catch (Exception e)
            {
                error = e;
            }

            // Reports success only when all three steps completed without throwing.
            return error == null;
        }

        private void ReadParameterImpl(IParameter parameter)
        {
            // Diagnostic tool variables.
            byte[] request = null;

            int nrDiscarded;

            // Stale bytes from an earlier, possibly aborted exchange are dropped and logged so
            // they are not parsed as this reply.
            nrDiscarded = m_commChannel.DiscardReadBuffer();
            if (nrDiscarded > 0) { m_log.Warning(String.Format("Param {0}/{1}: {2} bytes discarded from read buffer.", parameter.Endpoint, parameter.Number, nrDiscarded)); }
            nrDiscarded = m_commChannel.DiscardWriteBuffer();
            if (nrDiscarded > 0) { m_log.Warning(String.Format("Param {0}/{1}: {2} bytes discarded from write buffer.", parameter.Endpoint, parameter.Number, nrDiscarded)); }

            m_writer.Write(parameter.Endpoint);
            // Command byte 4 requests the value of the parameter identified by endpoint and
            // number.
            m_writer.Write((byte)4);
            m_writer.Write(parameter.Number);
            // Pads until the channel reports exactly 63 bytes written for this frame.
            while (m_commChannel.Written < 63) { m_writer.Write(BYTE_PADDING_VALUE); }

            // Test diagnostic tool communication logger.
            if (RequestResponseLoggerEnabled == true)
            {
                // Get buffer before committing datagram, since it might change after commit.
                request = m_commChannel.GetWriteBuffer();
            }

            // The timing covers only the flush and the wait for the reply, not frame building or
            // decoding.
            Stopwatch elapsedTime = Stopwatch.StartNew();

            m_commChannel.Flush();
            m_reader.WaitAvailable(63);
            // Any reply size other than exactly 63 bytes is treated as a failed attempt, which the
            // caller retries after reopening.
            if (m_reader.Available != 63)
            {
                throw new IOException(String.Format("Param {0}/{1}: {2} bytes received in get request which is more than the expected 63 bytes!", parameter.Endpoint, parameter.Number, m_reader.Available));
            }

            elapsedTime.Stop();
            // Recorded before decoding, so the round-trip time is kept even if decoding then
            // fails.
            parameter.Statistics.ReadOk(elapsedTime.Elapsed);

            // Test diagnostic tool communication logger.
            if (RequestResponseLoggerEnabled == true)
            {
                // Get the response and log the information.
                byte[] response = m_commChannel.GetReadBuffer();
                m_requestResponseLogger.Log(request, response);
            }

            // Values are read from the start of the reply in little-endian order; whatever stays
            // unread is discarded at the end.
            switch (parameter.Type)
            {
                // PERCENT shares the one-byte encoding of BYTE.
                case ParameterType.BYTE:
                case ParameterType.PERCENT:
                    ((Parameter<byte>)parameter).SetValue(m_reader.ReadByte());
                    break;
                // Two bytes, low byte first: 0x34 then 0x12 give 0x1234, that is 4660.
                case ParameterType.WORD:
                    ((Parameter<ushort>)parameter).SetValue(m_reader.ReadUInt16());
                    break;
                case ParameterType.DWORD:
                    ((Parameter<uint>)parameter).SetValue(m_reader.ReadUInt32());
                    break;
                case ParameterType.INT16:
                // TEMPERATURE is carried as a signed 16-bit value, like INT16.
                case ParameterType.TEMPERATURE:
                    ((Parameter<short>)parameter).SetValue(m_reader.ReadInt16());
                    break;
                case ParameterType.STRING:
                    // STRING is a length byte followed by that many ASCII bytes; the length is
                    // checked against what is left of the reply so the read cannot run past it.
                    byte nrToRead = m_reader.ReadByte();
                    if (nrToRead > m_reader.Available) { throw new IOException(String.Format("Param {0}/{1}: STRING length ({2}) exceeds number of available ({3}) bytes!", parameter.Endpoint, parameter.Number, nrToRead, m_reader.Available)); }

                    // A zero length yields String.Empty instead of calling ReadBytes with 0.
                    if (nrToRead > 0)
                    {
                        ((Parameter<string>)parameter).SetValue(Encoding.ASCII.GetString(m_reader.ReadBytes(nrToRead)));
                    }
                    else
                    {
                        ((Parameter<string>)parameter).SetValue(String.Empty);
                    }
                    break;
                case ParameterType.BOOL:
                    // Any non-zero byte reads as true, not only 0x01.
                    if (m_reader.ReadByte() != 0x00)
                    {
                        ((Parameter<bool>)parameter).SetValue(true);
                    }
                    else
                    {
                        ((Parameter<bool>)parameter).SetValue(false);
                    }
                    break;
                case ParameterType.BYTEFIELD:
                    // Uses the same length-prefixed layout and bounds check as STRING, but keeps
                    // the raw bytes.
                    byte nrToRead2 = m_reader.ReadByte();
                    if (nrToRead2 > m_reader.Available) { throw new IOException(String.Format("Param {0}/{1}: BYTEFIELD count ({2}) exceeds number of available ({3}) bytes!", parameter.Endpoint, parameter.Number, nrToRead2, m_reader.Available)); }

                    ((Parameter<byte[]>)parameter).SetValue(m_reader.ReadBytes((int)nrToRead2));
                    break;
                // One byte becomes eight bits, with bit 0 of the byte at index 0 of the BitArray.
                case ParameterType.BITFIELD:
                    ((Parameter<BitArray>)parameter).SetValue(new BitArray(m_reader.ReadBytes(1)));
                    break;
                // 32 bytes become 256 bits in the same bit order.
                case ParameterType.BITFIELD256:
                    ((Parameter<BitArray>)parameter).SetValue(new BitArray(m_reader.ReadBytes(32)));
                    break;
                case ParameterType.DATETIME:
                    byte sec, min, hour, day, month, year;
                    sec = m_reader.ReadByte();
                    min = m_reader.ReadByte();
                    // Six bytes come in the order second, minute, hour, day, month, year; an hour
                    // byte of 0x8E carries the DST flag, and masking with 63 yields 14.
                    hour = m_reader.ReadByte();

                    // Separate actual hour from dst flag.
                    byte hourValue = Convert.ToByte(hour & 63);
                    // A day byte of 0x6F holds day of week 3 in its top bits and day of month 15
                    // in its low five bits, so dayValue becomes 15.
                    day = m_reader.ReadByte();
                    // Separate actual day of month from day of week data.
                    byte dayValue = Convert.ToByte(day & 31);
                    month = m_reader.ReadByte();
                    // The year byte is an offset added to BASE_YEAR, so a byte of 0 means 2000.
                    year = m_reader.ReadByte();

                    // An out-of-range hour, day or month yields DateTime.MinValue instead of an
                    // exception. Minute, second and the length of the month are not checked here.
                    // Values such as minute 60, or day 31 in a 30-day month, make the DateTime
                    // constructor throw ArgumentOutOfRangeException, which ReadParameter rethrows
                    // as an ArgumentException without retry.
                    if (hourValue <= 23 && dayValue >= 1 && dayValue <= 31 && month >= 1 && month <= 12)
                    {
                        ((Parameter<DateTime>)parameter).SetValue(new DateTime(BASE_YEAR + year, month, dayValue, hourValue, min, sec, DateTimeKind.Local));
                    }
                    else
                    {
                        ((Parameter<DateTime>)parameter).SetValue(DateTime.MinValue);
                    }
                    break;
                // TIME_HOURS and TIME_MONTH are single raw bytes, decoded like BYTE.
                case ParameterType.TIME_HOURS:
                    ((Parameter<byte>)parameter).SetValue(m_reader.ReadByte());
                    break;
                case ParameterType.TIME_MONTH:
                    ((Parameter<byte>)parameter).SetValue(m_reader.ReadByte());
                    break;
                case ParameterType.BINDINGENTRY:
                    // Seven bytes in order: two-byte address, division, brand, two-byte product
                    // and context, matching the BindingEntry field widths.
                    UInt16 deviceAddress = m_reader.ReadUInt16();
                    byte divisionID = m_reader.ReadByte();
                    byte brandID = m_reader.ReadByte();
                    UInt16 productID = m_reader.ReadUInt16();
                    byte bindingContext = m_reader.ReadByte();
                    ((Parameter<BindingEntry>)parameter).SetValue(new BindingEntry(deviceAddress, divisionID, brandID, productID, bindingContext));
                    break;
                default:
                    // Unknown types throw NotImplementedException, which ReadParameter rethrows
                    // without retrying.
                    throw new NotImplementedException(String.Format("Param {0}/{1}: Handling of type {2} NOT implemeted.", parameter.Endpoint, parameter.Number, parameter.Type));
            }

            // Drops the rest of the reply, mostly padding, so the next exchange starts with an
            // empty read buffer.
            m_commChannel.DiscardReadBuffer();
        }

        private void WriteParameterImpl(IParameter parameter, object newValue)
        {
            int nrDiscarded;

            nrDiscarded = m_commChannel.DiscardReadBuffer();
            if (nrDiscarded > 0) { m_log.Warning(String.Format("Param {0}/{1}: {2} bytes discarded from read buffer.", parameter.Endpoint, parameter.Number, nrDiscarded)); }
            nrDiscarded = m_commChannel.DiscardWriteBuffer();
            if (nrDiscarded > 0) { m_log.Warning(String.Format("Param {0}/{1}: {2} bytes discarded from write buffer.", parameter.Endpoint, parameter.Number, nrDiscarded)); }

            m_writer.Write(parameter.Endpoint);
            // Command byte 6 sets a value; the encoded value follows the number and comes before
            // the padding.
            m_writer.Write((byte)6);
            m_writer.Write(parameter.Number);

            // Each case requires the runtime type of newValue to match exactly, so an int 5 for a
            // BYTE parameter is rejected with ArgumentException rather than converted.
            switch (parameter.Type)
            {
                case ParameterType.BOOL:
                    if (newValue.GetType().Equals(typeof(bool)) == false) { throw new ArgumentException("Must be of type bool.", "newValue"); }
                    // True is sent as 0x01 and false as 0x00.
                    m_writer.Write(Convert.ToByte(Convert.ToBoolean(newValue) ? 0x01 : 0x00));
                    break;
                case ParameterType.BYTE:
                    if (newValue.GetType().Equals(typeof(byte)) == false) { throw new ArgumentException("Must be of type byte.", "newValue"); }
                    m_writer.Write(Convert.ToByte(newValue));
                    break;
                case ParameterType.WORD:
                    if (newValue.GetType().Equals(typeof(ushort)) == false) { throw new ArgumentException("Must be of type ushort.", "newValue"); }
                    m_writer.Write(Convert.ToUInt16(newValue));
                    break;
                case ParameterType.BYTEFIELD:
                    if (newValue.GetType().Equals(typeof(byte[])) == false) { throw new ArgumentException("Must be of type byte[].", "newValue"); }
                    byte[] byteArray = newValue as byte[];
                    // A single length byte precedes the data, so arrays over 255 elements make
                    // Convert.ToByte throw OverflowException.
                    m_writer.Write(Convert.ToByte(byteArray.Length));

                    foreach (byte element in byteArray)
                    {
                        m_writer.Write(element);
                    }
                    break;
                case ParameterType.TIME_HOURS:
                    if (newValue.GetType().Equals(typeof(byte)) == false) { throw new ArgumentException("Must be of type byte.", "newValue"); }
                    m_writer.Write(Convert.ToByte(newValue));
                    break;
                case ParameterType.TEMPERATURE:
                    if (newValue.GetType().Equals(typeof(short)) == false) { throw new ArgumentException("Must be of type short.", "newValue"); }
                    m_writer.Write(Convert.ToInt16(newValue));
                    break;
                case ParameterType.DATETIME:
                    if (newValue.GetType().Equals(typeof(DateTime)) == false) { throw new ArgumentException("Must be of type DateTime.", "newValue"); }

                    DateTime dt = (DateTime)newValue;
                    // Years before 2000 cannot be expressed as a non-negative one-byte offset.
                    if (dt.Year < BASE_YEAR) { throw new ArgumentException("Dates prior to year 2000 NOT supported!", "newValue"); }

                    byte sec = Convert.ToByte(dt.Second);
                    byte min = Convert.ToByte(dt.Minute);

                    // Hour 14 during daylight saving time goes out as 14 | 0x80 = 0x8E.
                    byte hour = Convert.ToByte(dt.Hour);
                    // Set DST flag for hour, as it is expected by firmware.
                    if (dt.IsDaylightSavingTime() == true) { hour |= HOUR_DST_FLAG; }

                    byte dow;
                    // Maps the Sunday-first DayOfWeek to 1 for Monday through 7 for Sunday.
                    switch (dt.DayOfWeek)
                    {
                        case DayOfWeek.Monday: dow = 1; break;
                        case DayOfWeek.Tuesday: dow = 2; break;
                        case DayOfWeek.Wednesday: dow = 3; break;
                        case DayOfWeek.Thursday: dow = 4; break;
                        case DayOfWeek.Friday: dow = 5; break;
                        case DayOfWeek.Saturday: dow = 6; break;
                        case DayOfWeek.Sunday: dow = 7; break;
                        default:
                            throw new ArgumentException("Unexpected DayOfWeek: " + dt.DayOfWeek, "newValue");
                    }
                    // Make room for day of month value.
                    dow <<= DOM_BIT_SHIFT_MAX;
                    // Wednesday the 15th gives (3 << 5) | 15 = 0x6F, the same layout the reader
                    // unpacks with mask 31.
                    dow |= Convert.ToByte(dt.Day);

                    byte month = Convert.ToByte(dt.Month);
                    // Years after 2255 overflow the byte and make Convert.ToByte throw
                    // OverflowException.
                    byte year = Convert.ToByte(dt.Year - BASE_YEAR);
                    // Written in the order the reader expects: second, minute, hour, day, month,
                    // year.
                    m_writer.Write(sec);
                    m_writer.Write(min);
                    m_writer.Write(hour);
                    m_writer.Write(dow);
                    m_writer.Write(month);
                    m_writer.Write(year);
                    break;
                default:
                    throw new NotImplementedException(String.Format("Param {0}/{1}: Handling of type {2} NOT implemeted.", parameter.Endpoint, parameter.Number, parameter.Type));
            }

            // Timing here includes the padding, the flush and the wait for the acknowledgement.
            Stopwatch elapsedTime = Stopwatch.StartNew();

            while (m_commChannel.Written < 63) { m_writer.Write(BYTE_PADDING_VALUE); }
            m_commChannel.Flush();
            m_reader.WaitAvailable(63);
            // The reply's content is not inspected: exactly 63 bytes counts as success, and any
            // other size counts as a failed attempt.
            if (m_reader.Available != 63)
            {
                throw new IOException(String.Format("Param {0}/{1}: {2} bytes received in set request which is more than the expected 63 bytes!", parameter.Endpoint, parameter.Number, m_reader.Available));
            }

            // The acknowledgement is discarded unread and, unlike read replies, is never passed to
            // the request-response logger.
            m_commChannel.DiscardReadBuffer();

            elapsedTime.Stop();
            parameter.Statistics.WriteOk(elapsedTime.Elapsed);
        }

        private TrendCurveEntry ReadTrendCurveEntryImpl(ushort index)
        {
            // Diagnostic tool variables.
            byte[] request = null;

            TrendCurveEntry trendCurveEntry;

            // Nested inside the lock already held by ReadTrendCurveEntry; Monitor locks are
            // reentrant, so the same thread enters without blocking.
            lock (m_syncRoot)
            {
                int nrDiscarded;

                nrDiscarded = m_commChannel.DiscardReadBuffer();
                if (nrDiscarded > 0) { m_log.Warning(String.Format("Trend {0}: {1} bytes discarded from read buffer.", index, nrDiscarded)); }
                nrDiscarded = m_commChannel.DiscardWriteBuffer();
                if (nrDiscarded > 0) { m_log.Warning(String.Format("Trend {0}: {1} bytes discarded from write buffer.", index, nrDiscarded)); }

                // Endpoint byte 0 and command byte 48 request a trend entry, followed by the
                // two-byte index.
                m_writer.Write((byte)0);
                m_writer.Write((byte)48);
                m_writer.Write(index);
                while (m_commChannel.Written < 63) { m_writer.Write(BYTE_PADDING_VALUE); }

                // Test diagnostic tool communication logger.
                if (RequestResponseLoggerEnabled == true)
                {
                    // Get buffer before committing datagram, since it might change after commit.
                    request = m_commChannel.GetWriteBuffer();
                }

                m_commChannel.Flush();
                m_reader.WaitAvailable(63);
                if (m_reader.Available != 63)
                {
                    throw new IOException(String.Format("Trend {0}: {1} bytes received in get request which is more than the expected 63 bytes!", index, m_reader.Available));
                }

                // Test diagnostic tool communication logger.
                if (RequestResponseLoggerEnabled == true)
                {
                    // Get the response and log the information.
                    byte[] response = m_commChannel.GetReadBuffer();
                    m_requestResponseLogger.Log(request, response);
                }

                // The reply holds a version byte, five signed 16-bit readings and a debug byte,
                // using 12 of its 63 bytes.
                byte ccmVersion = m_reader.ReadByte();
                Int16 t1 = m_reader.ReadInt16();
                Int16 t2 = m_reader.ReadInt16();
                Int16 rh1 = m_reader.ReadInt16();
                Int16 rh2 = m_reader.ReadInt16();
                Int16 co2 = m_reader.ReadInt16();
                byte dbg = m_reader.ReadByte();

                // Drops the remaining bytes before building the result, so the next exchange
                // starts clean.
                m_commChannel.DiscardReadBuffer();

                trendCurveEntry = new TrendCurveEntry(index, ccmVersion, t1, t2, rh1, rh2, co2, dbg);
            }

            return trendCurveEntry;
        }

        #endregion
    }
}
