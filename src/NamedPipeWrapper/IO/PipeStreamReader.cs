/*
 * Reads length-prefixed objects from a pipe, where each message is a 4-byte big-endian length
 * followed by that many bytes of BinaryFormatter data. ReadObject reads the length with NextSize
 * and then the body with NextObject. IsConnected starts from the stream's state and turns false
 * when fewer than four length bytes arrive.
 */
using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;

namespace NamedPipeWrapper.IO
{
    public class PipeStreamReader<T> where T : class
    {
        private PipeStream baseStream;
        private bool isConnected;
        private readonly BinaryFormatter binFormatter;

        public PipeStream BaseStream
        {
            get
            {
                return baseStream;
            }

            private set
            {
                baseStream = value;
            }
        }

        public bool IsConnected
        {
            get
            {
                return isConnected;
            }

            private set
            {
                isConnected = value;
            }
        }

        public PipeStreamReader(PipeStream stream)
        {
            BaseStream = stream;
            IsConnected = stream.IsConnected;
            binFormatter = new BinaryFormatter();
        }

        /// <summary>
        /// Reads the 4-byte length in network byte order; 0 when the other end has closed.
        /// </summary>
        private int NextSize()
        {
            byte[] lenBuf = new byte[4];
            int nRead = 0, n;
            while (nRead < 4 && (n = BaseStream.Read(lenBuf, nRead, 4 - nRead)) > 0) nRead += n;
            if (nRead < 4)
            {
                IsConnected = false;
                return 0;
            }
            // The bytes come in network order, so 00 00 01 00 is read as 256 on a little-endian
            // host.
            return System.Net.IPAddress.NetworkToHostOrder(System.BitConverter.ToInt32(lenBuf, 0));
        }

        private T NextObject(int size)
        {
            byte[] data = new byte[size];
            int nRead = 0, n;
            while (nRead < size && (n = BaseStream.Read(data, nRead, size - nRead)) > 0) nRead += n;
            using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(data, 0, nRead))
            {
                return (T)binFormatter.Deserialize(memoryStream);
            }
        }

        /// <summary>
        /// Null once the other end has closed.
        /// </summary>
        public T ReadObject()
        {
            int size = NextSize();
            // A length of 0 also returns null without reading a body.
            return size == 0 ? null : NextObject(size);
        }
    }
}
