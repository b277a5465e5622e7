// Plain stand-in, built twice: as GUI.exe (the product's main program, which the launcher starts
// with "zmstart") and as iexplore.exe (the browser that the Health Check window hands http://
// links to). It does none of their work: it appends one line with its arguments to <name>.log
// beside itself (GUI.log, iexplore.log) and prints it.
using System;
using System.IO;
using System.Reflection;

class StandIn
{
	static void Main(string[] args)
	{
		string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + string.Join(" ", args);
		File.AppendAllText(Path.ChangeExtension(Assembly.GetEntryAssembly().Location, ".log"), line + Environment.NewLine);
		Console.WriteLine(line);
	}
}
