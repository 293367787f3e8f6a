namespace Framework
{
    /// <summary>
    /// Field types of a network message. Each value is the field's width in bytes, as
    /// NetworkManager passes them to StreamBuffer.Read; the four unsigned ones are also its
    /// type codes (1, 2, 4, 8).
    /// </summary>
    public static class DataTypeDef
    {
        public const int UINT8 = 1;
        public const int UINT16 = 2;
        public const int UINT32 = 4;
        public const int UINT64 = 8;
        public const int INT16 = 2;
        public const int INT32 = 4;
        public const int INT64 = 8;
        public const int BOOL = 1;
        public const int FLOAT = 4;
        public const int DOUBLE = 8;
        public const int CHAR = 2;
    }
}
