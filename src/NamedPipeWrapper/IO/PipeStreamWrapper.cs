/*
 * Uses one object type for both reading and writing over a pipe.
 */
using System.IO.Pipes;

namespace NamedPipeWrapper.IO
{
    public class PipeStreamWrapper<TReadWrite> : PipeStreamWrapper<TReadWrite, TReadWrite> where TReadWrite : class
    {
        public PipeStreamWrapper(PipeStream stream) : base(stream) { }
    }
}
