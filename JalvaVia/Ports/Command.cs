using System;

namespace JalvaVia.Ports
{
    /// <summary>
    /// ICD Part 2.2.
    /// </summary>
    public enum Command : byte
    {
        Null = 0x00,

        UpdateMode = 0x10,
        UpdateExit = 0x11,
        Reset = 0x12,
        Progress = 0x15,

        VersionInfo = 0x20,

        SetDateTime = 0x54,

        ResourceEraseBlock = 0x30,
        ResourceWriteBlock = 0x31,

        SetTemperature = 0x80,
        SetHumidity = 0x81,

        //---------------------------
        // CM8127P dedicated commands
        //---------------------------
        CM8x_UpdateMode = 0x55, // 'U'
        /// <summary>
        /// The CM8127P codes are ASCII letters, so they sit among the general codes and must not be
        /// reused.
        /// </summary>
        CM8x_UpdateExit = 0x45, // 'E'
        CM8x_FirmwareBinary = 0x66, // 'f'
        CM8x_ResourceBinary = 0x72, // 'r'
        CM8x_FontBinary = 0x74, // 't'
        CM8x_WriteBinary = 0x44, // 'D'

        //=== Below are internal commands in this library.
        Timeout = 0xFB,
        /// <summary>
        /// Values from here down are library-internal results, chosen from 0xFB upward so they stay
        /// apart from the device codes listed above.
        /// </summary>
        ACK = 0xFC,
        NAK = 0xFD,
        Unknown = 0xFE,
    }
}
