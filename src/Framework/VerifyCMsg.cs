namespace Framework
{
    /// <summary>
    /// The verify message a session queues first on every new connection: id 1 and no body.
    /// </summary>
    public class VerifyCMsg
    {
        public ushort PacketId { get { return 1; } }

        public StreamBuffer Buffer { get; private set; }

        public void Write()
        {
            Buffer = new StreamBuffer();
            Buffer.WriteData(PacketId);
        }
    }
}
