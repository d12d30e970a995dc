/*
 * Frames, checks and decodes the byte messages exchanged with a serial device. Outgoing, each
 * GetMsg overload lays out Id, SubId, any value with its most significant byte first, and a
 * two-byte CRC, then escapes bytes that collide with the framing markers and wraps the result in
 * MSG_START and MSG_END. Incoming, ProcessData collects bytes between the markers in the device's
 * RawBuffer, evaluateMsg unescapes, checks the CRC and sorts the frame by its first bytes, and
 * TryProcessEventMsg turns a value frame into a timestamped sample for a matching event feature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.Concurrent;



namespace DorraVia.ProtocolTranslator
{
    using DorraVia.Drasavan.Features;
    using EllaVan.SerialConnection;


    public static class ProtocolXmlTranslator
    {

        /// <summary>
        /// START and END mark a frame, and ESCAPE followed by one of the three ESCAPE_* bytes
        /// stands for START, END or ESCAPE inside it, so a payload byte is never taken for a
        /// marker.
        /// </summary>
        private static byte MSG_START = 0xAA;
        private static byte MSG_END = 0xBB;
        private static byte MSG_ESCAPE = 0xCC;
        private static byte MSG_ESCAPE_START = 0xDD;
        private static byte MSG_ESCAPE_END = 0xEE;
        private static byte MSG_ESCAPE_ESCAPE = 0xFF;

        /// <summary>
        /// Outcome of one ProcessData call; the first three carry a payload stripped of header and
        /// CRC, VALUE_EVENT carries the whole unescaped frame.
        /// </summary>
        public enum RESULT
        {

            FEATURE_XML_SPEC,
            FEATURE_LIST_CHANGED,
            TARGET_INFO_XML,
            VALUE_EVENT,
            NOT_COMPLETE,
            UNKNOWN_MSG,
            ERROR
        }

        /// <summary>
        /// Returns at most one frame per call; bytes queued after that frame's END stay for the
        /// next call, so callers repeat until NOT_COMPLETE. Frame state lives on the device in
        /// RawBuffer and IsStartByteAccepted, so a frame split across calls continues where it
        /// stopped.
        /// </summary>
        public static RESULT ProcessData(SerialDevice device, out List<byte> msg)
        {
            msg = null;
            while (!device.QueueFromDevice.IsEmpty)
            {
                byte b;
                if (device.QueueFromDevice.TryDequeue(out b))
                {
                    if (b == MSG_START)
                    {
                        // A START always begins a new frame, discarding any partial frame or stray
                        // bytes collected before it.
                        device.RawBuffer.Clear();
                        device.IsStartByteAccepted = true;
                    }
                    else if (b == MSG_END)
                    {
                        // An END without a START is dropped. The flag is cleared before a frame is
                        // returned, so a second END before a new START does not return it again.
                        if (device.IsStartByteAccepted)
                        {
                            device.IsStartByteAccepted = false;
                            return evaluateMsg(device, out msg);
                        }
                        device.IsStartByteAccepted = false;
                    }
                    else
                    {
                        // Data bytes are buffered even before a START is seen; the next START
                        // clears them. Raw START and END bytes never reach RawBuffer, which is why
                        // they must be escaped inside a frame.
                        device.RawBuffer.Add(b);
                    }
                }
            }

            return RESULT.NOT_COMPLETE;
        }

        /// <summary>
        /// Unescaping or CRC failure gives ERROR. Frames starting with 0x77 are sorted by their
        /// second byte, a first byte up to 0x70 marks a value event, and anything else is
        /// UNKNOWN_MSG.
        /// </summary>
        private static RESULT evaluateMsg(SerialDevice device, out List<byte> msg)
        {
            msg = null;
            List<byte> unescapedBuffer;
            if (unescape(device, out unescapedBuffer))
            {
                if (crcOk(unescapedBuffer))
                {
                    if (unescapedBuffer[0] == 0x77 && unescapedBuffer[1] == 0x02)
                    {
                        // GetRange(2, Count - 4) drops the two header bytes and the two CRC bytes:
                        // a 10-byte frame yields the 6 bytes at positions 2 to 7.
                        msg = unescapedBuffer.GetRange(2, unescapedBuffer.Count - 4);
                        return RESULT.FEATURE_XML_SPEC;
                    }
                    else if (unescapedBuffer[0] == 0x77 && unescapedBuffer[1] == 0x03)
                    {
                        msg = unescapedBuffer.GetRange(2, unescapedBuffer.Count - 4);
                        return RESULT.TARGET_INFO_XML;
                    }
                    else if (unescapedBuffer[0] == 0x77 && unescapedBuffer[1] == 0x04)
                    {
                        msg = unescapedBuffer.GetRange(2, unescapedBuffer.Count - 4);
                        return RESULT.FEATURE_LIST_CHANGED;
                    }
                    else if (unescapedBuffer[0] <= 0x70)
                    {
                        // Value frames keep Id, SubId and the trailing CRC; TryProcessEventMsg
                        // reads from offset 2 and, for text, leaves the last two bytes out.
                        msg = unescapedBuffer;
                        return RESULT.VALUE_EVENT;
                    }
                    else
                    {
                        return RESULT.UNKNOWN_MSG;
                    }
                }
            }
            return RESULT.ERROR;
        }

        /// <summary>
        /// The last two bytes are the CRC of everything before them, stored as crc[1] then crc[0],
        /// the order GetMsg writes them. Fewer than two bytes fail.
        /// </summary>
        private static bool crcOk(List<byte> buffer)
        {
            //CRC
            if (buffer != null && buffer.Count >= 2)
            {
                byte[] crc = Crc16Ccitt.ComputeCCITT((buffer.GetRange(0,buffer.Count-2)).ToArray());
                if (crc[0] == buffer.ElementAt(buffer.Count-1) && crc[1] == buffer.ElementAt(buffer.Count-2))
                {
                    return true;
                }
                else
                {
                    //Crc error
                    return false;
                }
            }
            else
            {
                //Not ok, because buffer is too small
                return false;
            }

        }

        /// <summary>
        /// Turns each ESCAPE pair in RawBuffer back into the byte it stands for: CC DD becomes AA,
        /// CC EE becomes BB, CC FF becomes CC. ESCAPE followed by any other byte rejects the frame;
        /// an ESCAPE as the very last byte is dropped without error.
        /// </summary>
        private static bool unescape(SerialDevice device, out List<byte> unescapedBuffer)
        {
            unescapedBuffer = new List<byte>();
            bool nextIsEscaped = false;
            foreach (byte b in device.RawBuffer)
            {
                if (nextIsEscaped)
                {
                    nextIsEscaped = false;
                    if (b == MSG_ESCAPE_START)
                    {
                        unescapedBuffer.Add(MSG_START);
                        continue;
                    }
                    else if (b == MSG_ESCAPE_END)
                    {
                        unescapedBuffer.Add(MSG_END);
                        continue;
                    }
                    else if (b == MSG_ESCAPE_ESCAPE)
                    {
                        unescapedBuffer.Add(MSG_ESCAPE);
                        continue;
                    }
                    else
                    {
                        //Invalid escaping
                        unescapedBuffer.Clear();
                        return false;
                    }
                }
                if (b == MSG_ESCAPE)
                {
                    nextIsEscaped = true;
                    continue;
                }
                else
                {
                    unescapedBuffer.Add(b);
                    continue;
                }

            }
            return true;
        }

        /// <summary>
        /// Inverse of unescape: payload 77 AA goes out as 77 CC DD; bytes other than the three
        /// markers pass unchanged.
        /// </summary>
        private static List<byte> escape(List<byte> msg)
        {
            List<byte> escapedBuffer = new List<byte>();
            foreach (byte b in msg)
            {
                if (b == MSG_START)
                {
                    escapedBuffer.Add(MSG_ESCAPE);
                    escapedBuffer.Add(MSG_ESCAPE_START);
                }
                else if (b == MSG_END)
                {
                    escapedBuffer.Add(MSG_ESCAPE);
                    escapedBuffer.Add(MSG_ESCAPE_END);
                }
                else if (b == MSG_ESCAPE)
                {
                    escapedBuffer.Add(MSG_ESCAPE);
                    escapedBuffer.Add(MSG_ESCAPE_ESCAPE);
                }
                else
                {
                    escapedBuffer.Add(b);
                }

            }
            return escapedBuffer;

        }

        /// <summary>
        /// A ready-framed message built from literal bytes without ComputeCCITT or escape; none of
        /// its inner bytes equals a framing byte, so it needs no escaping.
        /// </summary>
        public static List<byte> GetDiscoveryMsg()
        {
            List<byte> bytes = new List<byte>();
            bytes.Add(MSG_START);
            bytes.Add(0x77);
            bytes.Add(0x01);
            bytes.Add(0x9C);
            bytes.Add(0xE0);
            bytes.Add(MSG_END);
            return bytes;
        }


        /// <summary>
        /// Frame for a command with no value: Id, SubId and their CRC.
        /// </summary>
        public static List<byte> GetMsg(Command cmd)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(cmd.Id);
            buffer.Add(cmd.SubId);
            // The CRC covers the unescaped bytes, which is also what crcOk sees after unescape;
            // its bytes go in as crc[1] then crc[0].
            byte[] crc = Crc16Ccitt.ComputeCCITT(buffer.ToArray());
            buffer.Add(crc[1]);
            buffer.Add(crc[0]);
            //escape if necessary
            List<byte> framedMsg = escape(buffer);
            //Add message delimiters
            framedMsg.Insert(0, MSG_START);
            framedMsg.Add(MSG_END);
            return framedMsg;
        }

        /// <summary>
        /// The text follows SubId as UTF-8 bytes with no length field; the frame end marks where it
        /// stops. A null text throws from GetBytes.
        /// </summary>
        public static List<byte> GetMsg(CommandText cmd, string text)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(cmd.Id);
            buffer.Add(cmd.SubId);
            foreach (byte c in Encoding.UTF8.GetBytes(text))
            {
                buffer.Add(c);
            }
            byte[] crc = Crc16Ccitt.ComputeCCITT(buffer.ToArray());
            buffer.Add(crc[1]);
            buffer.Add(crc[0]);
            //escape if necessary
            List<byte> framedMsg = escape(buffer);
            //Add message delimiters
            framedMsg.Insert(0, MSG_START);
            framedMsg.Add(MSG_END);
            return framedMsg;
        }

        /// <summary>
        /// Sends the value as four bytes: 258 goes out as 00 00 01 02.
        /// </summary>
        public static List<byte> GetMsg(CommandInt32 cmd, Int32 value)
        {
            List<byte> buffer = new List<byte>();
            byte[] bytes = BitConverter.GetBytes(value);
            buffer.Add(cmd.Id);
            buffer.Add(cmd.SubId);
            // BitConverter follows the host byte order, so little-endian hosts reverse the bytes
            // to put the most significant one first.
            if (BitConverter.IsLittleEndian)
            {
                buffer.AddRange(bytes.Reverse<byte>().ToArray());
            }
            else
            {
                buffer.AddRange(bytes);
            }
            byte[] crc = Crc16Ccitt.ComputeCCITT(buffer.ToArray());
            buffer.Add(crc[1]);
            buffer.Add(crc[0]);
            //escape if necessary
            List<byte> framedMsg = escape(buffer);
            //Add message delimiters
            framedMsg.Insert(0, MSG_START);
            framedMsg.Add(MSG_END);
            return framedMsg;
        }

        /// <summary>
        /// Same four-byte, most-significant-first layout as the Int32 overload.
        /// </summary>
        public static List<byte> GetMsg(CommandEnum cmd, Int32 value)
        {
            List<byte> buffer = new List<byte>();
            byte[] bytes = BitConverter.GetBytes(value);
            buffer.Add(cmd.Id);
            buffer.Add(cmd.SubId);
            if (BitConverter.IsLittleEndian)
            {
                buffer.AddRange(bytes.Reverse<byte>().ToArray());
            }
            else
            {
                buffer.AddRange(bytes);
            }
            byte[] crc = Crc16Ccitt.ComputeCCITT(buffer.ToArray());
            buffer.Add(crc[1]);
            buffer.Add(crc[0]);
            //escape if necessary
            List<byte> framedMsg = escape(buffer);
            //Add message delimiters
            framedMsg.Insert(0, MSG_START);
            framedMsg.Add(MSG_END);
            return framedMsg;
        }

        /// <summary>
        /// Sends the IEEE 754 double as eight bytes, most significant first: 1.0 goes out as 3F F0
        /// 00 00 00 00 00 00.
        /// </summary>
        public static List<byte> GetMsg(CommandDouble cmd, Double value)
        {
            List<byte> buffer = new List<byte>();
            byte[] bytes = BitConverter.GetBytes(value);
            buffer.Add(cmd.Id);
            buffer.Add(cmd.SubId);

            if (BitConverter.IsLittleEndian)
            {
                buffer.AddRange(bytes.Reverse<byte>().ToArray());
            }
            else
            {
                buffer.AddRange(bytes);
            }

            byte[] crc = Crc16Ccitt.ComputeCCITT(buffer.ToArray());
            buffer.Add(crc[1]);
            buffer.Add(crc[0]);
            //escape if necessary
            List<byte> framedMsg = escape(buffer);
            //Add message delimiters
            framedMsg.Insert(0, MSG_START);
            framedMsg.Add(MSG_END);
            return framedMsg;
        }

        /// <summary>
        /// The value takes a single byte, 1 for true and 0 for false.
        /// </summary>
        public static List<byte> GetMsg(CommandBool cmd, bool value)
        {
            List<byte> buffer = new List<byte>();
            buffer.Add(cmd.Id);
            buffer.Add(cmd.SubId);
            if (value)
            {
                buffer.Add(1);
            }
            else
            {
                buffer.Add(0);
            }
            byte[] crc = Crc16Ccitt.ComputeCCITT(buffer.ToArray());
            buffer.Add(crc[1]);
            buffer.Add(crc[0]);
            //escape if necessary
            List<byte> framedMsg = escape(buffer);
            //Add message delimiters
            framedMsg.Insert(0, MSG_START);
            framedMsg.Add(MSG_END);
            return framedMsg;
        }




        /// <summary>
        /// Returns true with a sample stamped with local time when msg's Id and SubId match the
        /// feature and it is one of the four event types with enough bytes; otherwise false and a
        /// null sample.
        /// </summary>
        public static bool TryProcessEventMsg(List<byte> msg, Feature feature, out FeatureSample sample)
        {
            sample = null;
            if (feature.IdMatch(msg[0], msg[1])) //First byte is Id, Second SubId
            {
                if (feature is Event)
                {
                    if (feature is EventBool)
                    {
                        if (msg.Count >= (2 + 1))
                        {
                            bool value;
                            // Any nonzero byte reads as true, so 1 and 0xFF both give true.
                            if (msg[2] > 0)
                            {
                                value = true;
                            }
                            else
                            {
                                value = false;
                            }
                            sample = new FeatureSampleBool(DateTime.Now, value);
                            return true;
                        }
                    }
                    else if (feature is EventInt32)
                    {
                        if (msg.Count >= (2 + 4))
                        {

                            Int32 value;
                            // Reads four bytes from offset 2 as a most-significant-first integer,
                            // reversing them on little-endian hosts: 00 00 01 02 gives 258.
                            var bytesSelected = msg.GetRange(2, 4).ToArray();
                            if (BitConverter.IsLittleEndian)
                            {
                                value = BitConverter.ToInt32(bytesSelected.Reverse<Byte>().ToArray(), 0);
                            }
                            else
                            {
                                value = BitConverter.ToInt32(bytesSelected, 0);
                            }
                            sample = new FeatureSampleInt(DateTime.Now, value);
                            return true;
                        }
                    }
                    else if (feature is EventDouble)
                    {
                        if (msg.Count >= (2 + 8))
                        {
                            Double value;
                            // Eight bytes from offset 2, most significant first, read as an IEEE
                            // 754 double.
                            var bytesSelected = msg.GetRange(2, 8).ToArray();
                            if (BitConverter.IsLittleEndian)
                            {
                                value = BitConverter.ToDouble(bytesSelected.Reverse<Byte>().ToArray(), 0);
                            }
                            else
                            {
                                value = BitConverter.ToDouble(bytesSelected, 0);
                            }
                            sample = new FeatureSampleDouble(DateTime.Now, value);
                            return true;
                        }
                    }
                    else if (feature is EventText)
                    {
                        if (msg.Count >= (2 + 1))
                        {
                            // The text runs from offset 2 to just before the last two CRC bytes: a
                            // 9-byte frame gives 5 text bytes.
                            var txt = Encoding.UTF8.GetString(msg.GetRange(2, msg.Count-2-2).ToArray());
                            sample = new FeatureSampleText(DateTime.Now, txt);
                            return true;

                        }
                    }

                }

            }
            return false;
        }

    }
}
