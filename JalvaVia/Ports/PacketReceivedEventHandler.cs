/*
 * Callback signature for subscribers notified of a received packet.
 */
namespace JalvaVia.Ports
{
	public delegate void PacketReceivedEventHandler(object sender, PacketReceivedEventArgs e);
}
