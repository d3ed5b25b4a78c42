// Stand-in for the MRC Control device, the flying machine's controller, which is not part of this
// project. It lets the panel's sensor thread (TSensData) run: it accepts the panel's connection on
// the loopback address and sends it each line of its standard input, unchanged, as one set of
// readings (Temp;Height;GyroX;GyroY;GyroZ;AccX;AccY;AccZ). When its input ends, it closes the
// connection and exits.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace MRCControl
{
	class Program
	{
		/// <summary>
		/// Listens on the port of MRCControlPort in src/App.config, or on the port given as the one argument.
		/// </summary>
		static void Main(string[] args)
		{
			int port = args.Length == 1 ? int.Parse(args[0]) : 4711;
			TcpListener listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Console.Error.WriteLine("MRC Control stand-in: waiting for the panel on " + listener.LocalEndpoint + " ...");
			TcpClient panel = listener.AcceptTcpClient();
			listener.Stop();
			Console.Error.WriteLine("Panel connected. Each line typed here goes to the panel; end of input closes the connection.");
			
			StreamWriter writer = new StreamWriter(panel.GetStream());
			writer.AutoFlush = true;
			string? line;
			try
			{
				while ((line = Console.ReadLine()) != null)
				{
					writer.WriteLine(line);
				}
				writer.Close();
			}
			catch (IOException)
			{
				// The panel has closed the connection, so nothing is left to send to.
			}
			panel.Close();
		}
	}
}
