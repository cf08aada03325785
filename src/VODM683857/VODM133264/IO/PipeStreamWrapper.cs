using System.IO.Pipes;

namespace VODM683857.VODM133264.IO
{
    public class PipeStreamWrapper<TReadWrite> : PipeStreamWrapper<TReadWrite, TReadWrite> where TReadWrite : class
    {
        public PipeStreamWrapper(PipeStream stream) : base(stream) { }
    }
}
