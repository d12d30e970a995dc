namespace DorraVia.ProtocolTranslator
{
    /// <summary>
    /// CRC-16/CCITT-FALSE: polynomial 0x1021, initial value 0xFFFF, no reflection, no final xor.
    /// </summary>
    public static class Crc16Ccitt
    {
        private const ushort POLYNOMIAL = 0x1021;
        private const ushort INITIAL_VALUE = 0xFFFF;

        /// <summary>
        /// Returns the CRC as two bytes: [0] the low byte and [1] the high byte.
        /// </summary>
        public static byte[] ComputeCCITT(byte[] bytes)
        {
            ushort crc = INITIAL_VALUE;
            foreach (byte b in bytes)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 0x8000) != 0)
                        crc = (ushort)((crc << 1) ^ POLYNOMIAL);
                    else
                        crc = (ushort)(crc << 1);
                }
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }
    }
}
