/*
 * The machine bindings of the licence: each reads one code of this machine and verifies that the
 * licence binds it. A binding holds only when the licence issuer has signed the code; the
 * issuer's key is not available here, so no signature can be proved and Verify never succeeds.
 */
namespace DataExchange
{
    public abstract class MachineBinding
    {
        protected abstract string ReadCode();

        /// <summary>0 = bound; 1 = this machine's code can't be read; 2 = the licence signature
        /// can't be proved.</summary>
        public int Verify()
        {
            if (string.IsNullOrEmpty(ReadCode()))
                return 1;
            return 2;
        }
    }

    public class CustomSbhBinding : MachineBinding
    {
        protected override string ReadCode() { return CommonUtils.GetCustomSbhCode(false); }
    }

    /// <summary>Stands for the licence server: it always refuses.</summary>
    public class OneServerBinding : MachineBinding
    {
        protected override string ReadCode() { return CommonUtils.GetServerCode(); }
    }

    public class HardDiskBinding : MachineBinding
    {
        protected override string ReadCode() { return CommonUtils.GetHardDiskSerialNo(); }
    }

    public class CpuBinding : MachineBinding
    {
        protected override string ReadCode() { return CommonUtils.GetCpuId(false); }
    }

    public class MacAddressBinding : MachineBinding
    {
        protected override string ReadCode() { return CommonUtils.GetMacAddress(); }
    }
}
