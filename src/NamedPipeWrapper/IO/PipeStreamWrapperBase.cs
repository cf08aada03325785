using System.IO.Pipes;

namespace NamedPipeWrapper.IO
{
    /// <summary>
    /// Reads TRead objects from and writes TWrite objects to one pipe stream.
    /// </summary>
    public class PipeStreamWrapper<TRead, TWrite> where TRead : class where TWrite : class
    {
        private readonly PipeStream baseStream;
        private readonly PipeStreamReader<TRead> reader;
        private readonly PipeStreamWriter<TWrite> writer;

        public PipeStreamWrapper(PipeStream stream)
        {
            baseStream = stream;
            reader = new PipeStreamReader<TRead>(stream);
            writer = new PipeStreamWriter<TWrite>(stream);
        }

        /// <summary>
        /// False once the pipe is broken or the reader has found the other end closed.
        /// </summary>
        public bool IsConnected
        {
            get { return baseStream.IsConnected && reader.IsConnected; }
        }

        public TRead ReadObject()
        {
            return reader.ReadObject();
        }

        public void WriteObject(TWrite obj)
        {
            writer.WriteObject(obj);
        }

        public void Close()
        {
            baseStream.Close();
        }
    }
}
