using System.Runtime.InteropServices;

namespace JalvaVia.Ports
{
    /// <summary>
    /// Data of a Progress packet: the steps the device has done so far.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ProgressData
    {
        public short Current;
    }
}
