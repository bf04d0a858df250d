/*
 * Polls a local UDP service by sending "FutureRights" and printing each reply datagram until one
 * starts with '#', which ends the program. A "Not Ready" reply, a receive timeout or error, or any
 * other exception sends the request again after a 10 ms pause.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ConsoleApplication4
{
	class Program
	{
		static int Main(string[] args)
		{
			IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 5556);
			UdpClient client = new UdpClient();
			client.Client.ReceiveTimeout = 5000;
			bool QuoteReady = false;

			while (!QuoteReady)
			{
				try
				{
					string cmd = "FutureRights";
					byte[] sendbytes = Encoding.UTF8.GetBytes(cmd);
					client.Send(sendbytes, sendbytes.Length, endPoint);

					string msg = null;
					do
					{
						try
						{
							// Receive overwrites endPoint with the sender's address, so the next
							// request goes to whoever replied last.
							byte[] recv = client.Receive(ref endPoint);
							msg = Encoding.UTF8.GetString(recv);
							if (msg[0] != '#')
								Console.Write(msg);
						}
						catch (SocketException e)
						{
							// TimedOut is raised after the 5000 ms
							// ReceiveTimeout.
							if (e.SocketErrorCode == SocketError.TimedOut)
								Console.WriteLine("Timeout");
							else
								Console.WriteLine("請開啟Smart API");
							break;
						}
					} while (msg[0] != '#' && msg != "Not Ready");

					// Only the end mark stops the retries; "Not Ready" and receive errors ask again.
					QuoteReady = msg != null && msg[0] == '#';
				}
				catch (Exception)
				{
					Console.WriteLine("請開啟Smart API");
				}
				Thread.Sleep(10);
			}
			return 0;
		}
	}
}
