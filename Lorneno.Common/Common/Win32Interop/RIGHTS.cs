namespace Lorneno.Common.Win32Interop
{
    /// <summary>
    /// The generic access rights of Win32, to be combined with |.
    /// </summary>
    public sealed class RIGHTS
    {
        private RIGHTS()
        {
        }

        public const uint GENERIC_READ = 0x80000000;
        public const uint GENERIC_WRITE = 0x40000000;
    }
}
