/*
 * Byte-packed structs that lay out a version record for marshaling: a four-byte date, fixed-length
 * identification arrays, a version number and one value per memory block.
 */
using System.Linq;
using System.Runtime.InteropServices;

namespace JalvaVia.Resource
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct YMD
	{
		public byte Y;
		public byte M;
		public byte D;
		public byte W;
	};

	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct GarviRenVersion
	{
		public uint cbsize;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
		public ushort[] manufacture;

		public YMD dom;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
		public byte[] oem;

		public ushort patch;
		public byte minor;
		public byte major;

		/// <summary>
		/// Length follows GarviRenMemoryBlock.Max (14), so adding a block changes the marshaled
		/// size.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = (int)GarviRenMemoryBlock.Max)]
		public uint[] rsrc;

		//(v7.0.0 and the below)
		public byte row;
		public byte column;

		//(v5.4.11 and the below)
		public ushort rsv0;
	};
}
