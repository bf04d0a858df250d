// Stand-in for Smart API: answers each request on UDP 127.0.0.1:5556 with the
// lines of the file named by its argument, then the end mark "#".
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SmartApi
{
	class Program
	{
		static void Send(UdpClient server, string msg, IPEndPoint sender)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(msg);
			server.Send(bytes, bytes.Length, sender);
		}

		static void Main(string[] args)
		{
			UdpClient server = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.1"), 5556));
			while (true)
			{
				IPEndPoint sender = null;
				server.Receive(ref sender);
				if (args.Length == 0)
				{
					Send(server, "Not Ready", sender);
					continue;
				}
				foreach (string line in File.ReadAllLines(args[0]))
					Send(server, line + "\n", sender);
				Send(server, "#", sender);
			}
		}
	}
}
