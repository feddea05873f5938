// Stand-in launcher: installs SerialPortPatch, then runs the program whose exe is args[0]
// with the remaining arguments. Assemblies the program needs are taken from its folder, whatever
// version is asked for (its .exe.config redirects do not apply here).
//   LD_PRELOAD=$PWD/stubs/ptyioctl.so mono stubs/SerialLauncher/bin/Debug/net48/SerialLauncher.exe src/bin/Debug/net48/EmeterV2Suite.exe [args]
using System;
using System.IO;
using System.Reflection;

namespace SerialLauncher
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			SerialPortPatch.Install();
			string folder = Path.GetDirectoryName(Path.GetFullPath(args[0]));
			AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
			{
				string file = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
				return File.Exists(file) ? Assembly.LoadFrom(file) : null;
			};
			MethodInfo entryPoint = Assembly.LoadFrom(args[0]).EntryPoint;
			string[] rest = new string[args.Length - 1];
			Array.Copy(args, 1, rest, 0, rest.Length);
			entryPoint.Invoke(null, new object[] { rest });
		}
	}
}
