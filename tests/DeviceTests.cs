using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JalvaVia.Ports;
using Xunit;

namespace GarviRenEditor.Tests
{
    public class DeviceTests
    {
        /// <summary>A socat pty pair: the near end for the editor, the far end for the device</summary>
        sealed class PtyPair : IDisposable
        {
            readonly Process socat;
            public readonly string Near, Far;

            public PtyPair()
            {
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(dir);
                Near = Path.Combine(dir, "near");
                Far = Path.Combine(dir, "far");
                socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Near + " pty,raw,echo=0,link=" + Far) { UseShellExecute = false });
                EditorTests.PumpUntil(() => File.Exists(Near) && File.Exists(Far));
            }

            public void Dispose()
            {
                if (socat.HasExited)
                    return;
                socat.Kill();
                socat.WaitForExit();
            }
        }

        [Fact]
        public void SendStoresTheArchiveOnTheDevice()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string exe = Path.Combine(Path.GetDirectoryName(typeof(DeviceTests).Assembly.Location), "GarviRenDevice.exe");
            using (PtyPair pty = new PtyPair())
            using (Process device = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + pty.Far + " " + folder) { UseShellExecute = false, RedirectStandardOutput = true }))
            using (frmResource form = EditorTests.Limited(new frmResource()))
            {
                Assert.StartsWith("Listening", device.StandardOutput.ReadLine());
                form.Show();
                form.AddItem(EditorTests.Image(90, 60, Color.Red));
                form.AddItem(EditorTests.Image(8, 9, Color.Green));

                Packet packet = new Packet();
                packet.PortName = pty.Near;
                using (frmSendData dlg = new frmSendData(new Form[] { form }, ref packet))
                    dlg.ShowDialog();
                device.Kill();

                Assert.Equal(form.GetArchive(false), File.ReadAllBytes(Path.Combine(folder, "block7.mcfbin")));
            }
        }

        [Fact]
        public void PacketFramesChecksAndHandsOnPackets()
        {
            using (PtyPair pty = new PtyPair())
            using (FileStream far = new FileStream(pty.Far, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1))
            {
                Packet packet = new Packet();
                packet.PortName = pty.Near;
                packet.Open();
                try
                {
                    int progress = 0;
                    packet.SendUpdate += (s, e) => progress = packet.SendProgress;
                    Assert.True(packet.SendPacket(Command.UpdateMode, new byte[] { 1, 2 }));
                    byte[] sent = new byte[9];
                    for (int n = 0; n < sent.Length; )
                        n += far.Read(sent, n, sent.Length - n);
                    Assert.Equal(new byte[] { 0xAA, 0x10, 2, 0, 0, 0, 1, 2, 0x15 }, sent);
                    Assert.Equal(100, progress);

                    byte[] reply = { 0xAA, 0x20, 1, 0, 0, 0, 0x42, 0x62 };
                    reply[7]++;
                    far.Write(reply, 0, reply.Length);
                    Assert.Throws<TimeoutException>(() => packet.ReadPacket(500));

                    PacketReceivedEventArgs received = null;
                    packet.PacketReceived += (s, e) => received = e;
                    reply[7]--;
                    far.Write(reply, 0, reply.Length);
                    EditorTests.PumpUntil(() => received != null);
                    Assert.Equal(Command.VersionInfo, received.Command);
                    Assert.Equal(new byte[] { 0x42 }, received.Data);
                    Assert.Throws<TimeoutException>(() => packet.ReadPacket(300));

                    far.Dispose();
                    pty.Dispose();
                    Assert.False(packet.SendPacket(Command.UpdateExit));
                }
                finally
                {
                    packet.Close();
                }
            }
        }
    }
}
