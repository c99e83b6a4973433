/*
 * Modal progress dialog that pushes each resource form's archive to a device over a Packet
 * connection and closes itself when done or cancelled. Once shown, it starts a background thread
 * running SendProcess and pumps window messages until that thread ends. The worker pings the
 * device, reads its version, then for each non-empty form sends a write command and follows the
 * erase and write progress replies. It updates the two bars only through Invoke. The packet, the
 * form list, the thread and the parsed version are fields shared between the UI thread and the
 * worker.
 */
#region Import namespaces

using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using JalvaVia.Ports;
using JalvaVia.Resource;

#endregion Import namespaces

namespace GarviRenEditor
{
    public partial class frmSendData : DevComponents.DotNetBar.Office2007Form
    {
        #region Constructor

        public frmSendData(Form[] frmRsrc, ref Packet port)
        {
            InitializeComponent();

            try
            {
                this.send_forms = frmRsrc;
                this.packet = port;

                // Set progressbar
                this.pbWork.Minimum = 0;
                // pbWork counts forms, one step per form in the array; the step is taken only
                // after a form's write phase completes.
                this.pbWork.Maximum = frmRsrc.Length;
                this.pbWork.Step = 1;
                this.pbWork.Value = 0;

                this.pbStep.Minimum = 0;
                // Zero maximum leaves pbStep empty until the first erase or send update sets a
                // real range.
                this.pbStep.Maximum = 0;
                this.pbStep.Step = 1;
                this.pbStep.Value = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion Constructor

        #region Etc Function

        /// <summary>
        /// Created in frmSendData_Shown; CloseForm relies on it already existing.
        /// </summary>
        protected Thread thBkgnd;
        protected Form[] send_forms;
        protected Packet packet;
        /// <summary>
        /// Passed to every ReadPacket call in SendProcess; a read that exceeds it raises
        /// TimeoutException, which ends the whole send.
        /// </summary>
        public int ReadTimeout = 3000;
        protected GarviRenVersion version;

        #endregion Etc Function

        #region Main Function

        private void CloseForm()
        {
            // Hiding first removes the dialog from view while the port closes and the thread is
            // stopped.
            this.Hide();

            // Closing the port before aborting the worker can make a blocked read in the worker
            // fail instead of waiting out its timeout.
            if (this.packet.IsOpen) { this.packet.Close(); };

            if (this.thBkgnd.IsAlive)
            {
                // 쓰레드가 살아 있으면
                this.thBkgnd.Abort();
                // Waits at most one second for the aborted thread before the form closes.
                this.thBkgnd.Join(1000);
            }

            this.Close();
        }

        private void frmSendData_Shown(object sender, EventArgs e)
        {
            // To sequence until thread closing
            this.btnCancel.Enabled = false;

            this.thBkgnd = new Thread(delegate()
            {
                // Trick for thread start fail
                Thread.Sleep(10);
                this.SendProcess();
                return;
            });

            this.thBkgnd.Name = "SendResourceThread";
            this.thBkgnd.Start();

            // Invoke from the worker blocks until the UI thread runs the delegate, so this loop
            // must keep pumping messages with DoEvents or every progress update would stall the
            // worker.
            while (this.thBkgnd.IsAlive) { Application.DoEvents(); }

            // Reached after normal completion or any early exit of SendProcess, so the dialog
            // always closes itself after the worker finishes.
            this.CloseForm();
        }

        private void ShowVersion()
        {
            if (this.version.cbsize != 0)
            {
                var rsrc3 = this.version.rsrc[3];
                var rsrc4 = this.version.rsrc[4];
                var rsrc5 = this.version.rsrc[5];
                var rsrc6 = this.version.rsrc[6];
                var rsrc7 = this.version.rsrc[7];
                var rsrc8 = this.version.rsrc[8];

                var rsrc9 = this.version.rsrc[9];
                var rsrc10 = this.version.rsrc[10];
                var rsrc11 = this.version.rsrc[11];
                var rsrc12 = this.version.rsrc[12];
            }
        }

        private void EnableCancel(bool bEnable)
        {
            this.Invoke((MethodInvoker)delegate
            {
                this.btnCancel.Enabled = bEnable;
            });
        }

        /// <summary>
        /// Handler for the packet's SendUpdate event, attached only while SendProcess runs. It
        /// switches pbStep to a 0 to 100 scale and clamps the reported value, so a SendProgress of
        /// 130 shows as "Send data 100%".
        /// </summary>
        private void SendUpdate(object sender, EventArgs e)
        {
            // Skip until the window handle exists
            if (this.IsHandleCreated == false) { return; }

            this.Invoke((MethodInvoker)delegate
            {
                this.pbStep.Maximum = 100;

                if (this.packet.SendProgress > 100)
                    this.pbStep.Value = 100;
                else
                    this.pbStep.Value = this.packet.SendProgress;

                this.pbStep.Text = string.Format("Send data {0}%", this.pbStep.Value);
            });
        }

        /// <summary>
        /// Maps the block enum to the label shown on pbWork; unlisted values show "Unknown". With
        /// bPerformStep true it also advances pbWork by one form.
        /// </summary>
        private void UpdateWorker(GarviRenMemoryBlock memBlock, bool bPerformStep = false)
        {
            this.Invoke((MethodInvoker)delegate
            {
                string strType;
                switch (memBlock)
                {
                    case GarviRenMemoryBlock.Boot: strType = "Boot Loader"; break;
                    case GarviRenMemoryBlock.Info: strType = "Information"; break;
                    case GarviRenMemoryBlock.Main: strType = "Firmware"; break;
                    case GarviRenMemoryBlock.Tables: strType = "Resource Table"; break;

                    case GarviRenMemoryBlock.Font_R1: strType = "Font R1"; break;
                    case GarviRenMemoryBlock.Font_R2: strType = "Font R2"; break;
                    case GarviRenMemoryBlock.Effect: strType = "Effect"; break;
                    case GarviRenMemoryBlock.Image: strType = "Image"; break;
                    case GarviRenMemoryBlock.Movie: strType = "Movie"; break;
                    case GarviRenMemoryBlock.Icon: strType = "Icon"; break;

                    case GarviRenMemoryBlock.FC_Image: strType = "FullColor Image"; break;
                    case GarviRenMemoryBlock.FC_Bkgnd: strType = "FullColor Background"; break;
                    case GarviRenMemoryBlock.FC_Watch: strType = "FullColor Watch Background"; break;

                    case GarviRenMemoryBlock.Status: strType = "Status"; break;

                    default: strType = "Unknown"; break;
                }
                pbWork.Text = strType;

                if (bPerformStep) { this.pbWork.PerformStep(); }
            });
        }

        private void UpdateStep(string strText, int iCurrent, int iMaximum)
        {
            this.Invoke((MethodInvoker)delegate
            {
                // Maximum is assigned before Value so the new value is checked against the new
                // range, not the previous one.
                this.pbStep.Maximum = iMaximum;
                this.pbStep.Value = iCurrent;

                // With both values zero the format string is empty, so the bar text is cleared
                // whatever strText holds; otherwise "Erase", 5, 20 gives "Erase 5/20".
                if (iCurrent == 0 && iMaximum == 0)
                    this.pbStep.Text = string.Format("", strText, this.pbStep.Value, this.pbStep.Maximum);
                else
                    this.pbStep.Text = string.Format("{0} {1}/{2}", strText, this.pbStep.Value, this.pbStep.Maximum);
            });
        }

        /// <summary>
        /// Runs on the background thread. Order per resource set: send ResourceWriteBlock, expect
        /// ResourceEraseBlock with a total, read progress until done, then expect ResourceWriteBlock with a
        /// write total, read progress until done. Any unexpected reply stops the whole loop with
        /// break, not just the current set.
        /// </summary>
        private void SendProcess()
        {
            try
            {
                // One buffer reused for every form's command payload and cleared before each use.
                List<byte> lData = new List<byte>();

                int nCount = 0;
                int nMaximum = 0;

                PacketData pkData;
                ProgressData progress;

                // Add progress routine
                this.packet.SendUpdate += new EventHandler(SendUpdate);

                // PreparPort
                this.packet.Open();

                // If the port did not open the worker returns at once; the finally block still
                // detaches the progress handler.
                if (this.packet.IsOpen == false) { return; }

                // Ping
                this.packet.SendPacket(Command.UpdateMode, null);
                // The reply to the update-mode ping is read to consume it but is not inspected.
                pkData = this.packet.ReadPacket(this.ReadTimeout);

                // GetVersion
                this.packet.SendPacket(Command.VersionInfo, null);
                pkData = this.packet.ReadPacket(this.ReadTimeout);

                // Display Version Infomation
                this.version = JalvaVia.Convert.ByteToStruct<GarviRenVersion>(pkData.Data);
                // The version structure comes from the data of the VersionInfo reply.
                this.ShowVersion();

                // Work routine
                foreach (Form send_form in this.send_forms)
                {
                    // Every entry in send_forms must be a frmResource; any other form raises
                    // InvalidCastException, which the general catch reports.
                    frmResource frm = (frmResource)send_form;
                    // Forms with no list items are skipped without stepping pbWork, so that bar
                    // can stop short of its maximum.
                    if (frm.lvResource.Items.Count == 0) { continue; }

                    // Update progress bar
                    this.UpdateWorker(frm.ResourceBlock);

                    this.UpdateStep("", 0, 0);
                    this.UpdateStep("Preparing resource data", 0, 0);

                    // Send Erase & Write Command
                    lData.Clear();
                    lData.Add((byte)frm.ResourceBlock);
                    // The payload is one byte holding the memory block id followed by the form's
                    // archive bytes.
                    lData.AddRange(frm.GetArchive(false));

                    this.packet.SendPacket(Command.ResourceWriteBlock, lData.ToArray());

                    // Response erase
                    pkData = this.packet.ReadPacket(this.ReadTimeout);

                    // OK, resource erase start
                    if (pkData.Command != Command.ResourceEraseBlock) { break; }
                    // The erase total is a signed 16-bit value read from data offset 1; a total of
                    // zero or less skips the progress loop entirely.
                    nMaximum = BitConverter.ToInt16(pkData.Data, 1);

                    // Update progress until complete
                    nCount = 0;
                    // Exits only once the device reports Current at or above the total; replies
                    // other than Progress leave nCount unchanged and just read again,
                    // bounded by the read timeout.
                    while (nCount < nMaximum)
                    {
                        pkData = this.packet.ReadPacket(this.ReadTimeout);
                        if (pkData.Command == Command.Progress)
                        {
                            progress = JalvaVia.Convert.ByteToStruct<ProgressData>(pkData.Data);
                            nCount = progress.Current;
                        }

                        this.UpdateStep("Erase", nCount, nMaximum);
                    }

                    // Wait for work done
                    pkData = this.packet.ReadPacket(this.ReadTimeout);

                    // OK, resource write start
                    if (pkData.Command != Command.ResourceWriteBlock) { break; }
                    // The write total is read the same way as the erase total, from data offset 1
                    // as a signed 16-bit value.
                    nMaximum = BitConverter.ToInt16(pkData.Data, 1);

                    // Resource not found
                    if (nMaximum == -1) { break; }

                    // Update progress until complete
                    nCount = 0;
                    while (nCount < nMaximum)
                    {
                        pkData = this.packet.ReadPacket(this.ReadTimeout);
                        if (pkData.Command == Command.Progress)
                        {
                            progress = JalvaVia.Convert.ByteToStruct<ProgressData>(pkData.Data);
                            nCount = progress.Current;
                        }

                        this.UpdateStep("Write", nCount, nMaximum);
                    }

                    // Update progress bar
                    this.UpdateWorker(frm.ResourceBlock, true);

                } // End foreach

                // Ping end
                this.packet.SendPacket(Command.UpdateExit, null);

                // Wait for Saved
                pkData = this.packet.ReadPacket(this.ReadTimeout);
            }
            catch (TimeoutException ex)
            {
                // Timeouts and other errors end all remaining forms and are reported in a message
                // box shown from the worker thread.
                MessageBox.Show(ex.Message);
            }
            catch (ThreadAbortException)
            {
                // Complete of Thread. Thread will dispose
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Remove progress routine
                this.packet.SendUpdate -= new EventHandler(SendUpdate);
            }
        }

        #endregion Main Function

        #region Command Function

        /// <summary>
        /// Cancel uses the same shutdown path as normal completion: hide, close the port, abort the
        /// worker if it is still running, then close.
        /// </summary>
        private void bnCancel_Click(object sender, EventArgs e) { this.CloseForm(); }

        #endregion Command Function
    }
}
