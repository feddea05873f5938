// Stand-in for SerialPort.DataReceived, which Mono on Linux never raises: a Harmony postfix on
// SerialPort.Open starts a thread that raises the event whenever bytes are waiting.
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using HarmonyLib;

namespace SerialLauncher
{
	public static class SerialPortPatch
	{
		private static readonly MethodInfo m_onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived",
			BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);
		private static readonly object m_eventArgs = Activator.CreateInstance(typeof(SerialDataReceivedEventArgs),
			BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { SerialData.Chars }, null);

		public static void Install()
		{
			new Harmony("serial-launcher").Patch(AccessTools.Method(typeof(SerialPort), "Open"),
				postfix: new HarmonyMethod(typeof(SerialPortPatch), nameof(OpenPostfix)));
		}

		private static void OpenPostfix(SerialPort __instance)
		{
			Thread t = new Thread(() => Poll(__instance));
			t.IsBackground = true;
			t.Start();
		}

		private static void Poll(SerialPort port)
		{
			try
			{
				while (port.IsOpen)
				{
					if (port.BytesToRead > 0)
						m_onDataReceived.Invoke(port, new object[] { m_eventArgs });
					else
						Thread.Sleep(5);
				}
			}
			catch (Exception e)
			{
				// A port closed under the loop ends it quietly.
				if (port.IsOpen)
					Console.Error.WriteLine(e);
			}
		}
	}
}
