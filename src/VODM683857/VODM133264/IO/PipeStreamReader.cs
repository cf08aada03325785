using System.IO.Pipes;
using System.Runtime.Serialization.Formatters.Binary;

namespace VODM683857.VODM133264.IO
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
                return null;
            }

            private set
            {
            }
        }

        public bool IsConnected
        {
            get
            {
                return true;
            }

            private set
            {
            }
        }

        public PipeStreamReader(PipeStream stream) { }

        private int NextSize()
        {
            return 0;
        }

        private T NextObject(int size)
        {
            return null;
        }

        public T ReadObject()
        {
            return null;
        }
    }
}
