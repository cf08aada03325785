using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Runtime.Serialization.Formatters.Binary;

namespace NamedPipeWrapper.IO
{
    /// <summary>
    /// Writes objects to a pipe as a 4-byte length in network byte order followed by the
    /// BinaryFormatter bytes, the layout PipeStreamReader reads.
    /// </summary>
    public class PipeStreamWriter<T> where T : class
    {
        private readonly PipeStream baseStream;
        private readonly BinaryFormatter binFormatter = new BinaryFormatter();

        public PipeStreamWriter(PipeStream stream)
        {
            baseStream = stream;
        }

        public void WriteObject(T obj)
        {
            byte[] data;
            using (MemoryStream memoryStream = new MemoryStream())
            {
                binFormatter.Serialize(memoryStream, obj);
                data = memoryStream.ToArray();
            }
            byte[] lenBuf = System.BitConverter.GetBytes(IPAddress.HostToNetworkOrder(data.Length));
            baseStream.Write(lenBuf, 0, lenBuf.Length);
            baseStream.Write(data, 0, data.Length);
            baseStream.Flush();
        }
    }
}
