using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Mitanor.MelnoRen.XML;

namespace Mitanor.MelnoRen.ToolBox
{
	/// <summary>
	/// TCP helpers. A message is one connection: the text is written and the connection closed,
	/// which IPListener reads to the end.
	/// </summary>
	public static class NetworkTools
	{
		/// <summary>
		/// Addresses of this machine, as IPListener listens on them, as text (the designer's
		/// preferences list them as strings).
		/// </summary>
		public static ArrayList GetIPAdressList()
		{
			ArrayList addresses = new ArrayList();
			foreach (IPAddress address in Dns.GetHostEntry(Environment.MachineName).AddressList)
				addresses.Add(address.ToString());
			return addresses;
		}

		public static bool Send(IPAddress address, int port, string data)
		{
			return Send(new IPEndPoint(address, port), data);
		}

		/// <summary>
		/// False when the connection or the write fails.
		/// </summary>
		public static bool Send(IPEndPoint endPoint, string data)
		{
			try
			{
				using (TcpClient client = new TcpClient(endPoint.AddressFamily))
				{
					client.Connect(endPoint);
					byte[] bytes = Encoding.Default.GetBytes(data);
					NetworkStream stream = client.GetStream();
					stream.Write(bytes, 0, bytes.Length);
					stream.Close();
				}
				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return false;
			}
		}

		/// <summary>
		/// Port the execution engine listens on: parameter ListenPort of the group
		/// PaseoExecutionEngine.
		/// </summary>
		public static int GetPaseoComEnginePort()
		{
			return GetPort("PaseoExecutionEngine");
		}

		/// <summary>
		/// Port the API's scenario listener receives results on: parameter ListenPort of the group
		/// PaseoScenarioExecutor.
		/// </summary>
		public static int GetPaseoScenarioListenerPort()
		{
			return GetPort("PaseoScenarioExecutor");
		}

		private static int GetPort(string groupID)
		{
			Hashtable groups = new ParamManager().GetParameters(groupID);
			return Convert.ToInt32(((XmlGroup)groups[groupID])["ListenPort"].Value);
		}
	}
}
