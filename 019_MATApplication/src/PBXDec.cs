namespace MAT.Cygnus
{
    /// <summary>
    /// Check byte of the exchange frames.
    /// </summary>
    public static class PBXDec
    {
        /// <summary>Block check character: the exclusive or of all the bytes.</summary>
        public static byte CalcBCC(byte[] data)
        {
            byte bcc = 0;
            foreach (byte b in data)
            {
                bcc ^= b;
            }
            return bcc;
        }
    }
}
