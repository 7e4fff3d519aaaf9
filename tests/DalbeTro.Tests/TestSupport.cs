using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;

namespace DalbeTro.Tests
{
	static class Repo
	{
		public static readonly string Root = FindRoot();

		static string FindRoot()
		{
			string dir = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "license_server.py")))
				dir = Path.GetDirectoryName(dir);
			return dir;
		}

		/// <summary>
		/// Starts the built program as a user does, in a process of its own with its own TMPDIR
		/// and the kernel library stand-in on LD_LIBRARY_PATH.
		/// </summary>
		public static (int Code, string Output) RunProgram(string serviceUrl, params string[] args)
		{
			var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "DalbeTro.dll"));
			foreach (string arg in args)
				start.ArgumentList.Add(arg);
			start.Environment["TMPDIR"] = Directory.CreateTempSubdirectory().FullName;
			start.Environment["LD_LIBRARY_PATH"] = Path.Combine(Root, "stubs", "ltkrn");
			start.Environment["ACTIVATION_SERVICE_URL"] = serviceUrl;
			using Process process = Process.Start(start);
			string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
			process.WaitForExit();
			return (process.ExitCode, output);
		}
	}

	/// <summary>The licence server stand-in, started on a free port; its log lines are kept in Log.</summary>
	public sealed class LicenseServer : IDisposable
	{
		readonly Process process;
		public readonly string Url;
		public readonly BlockingCollection<string> Log = new BlockingCollection<string>();

		public LicenseServer()
		{
			var start = new ProcessStartInfo("python3") { RedirectStandardOutput = true };
			start.ArgumentList.Add(Path.Combine(Repo.Root, "stubs", "license_server.py"));
			start.ArgumentList.Add("0");
			process = Process.Start(start);
			Url = "http://" + process.StandardOutput.ReadLine().Split(' ')[^1];
			_ = System.Threading.Tasks.Task.Run(() =>
			{
				for (string line; (line = process.StandardOutput.ReadLine()) != null;)
					Log.Add(line);
			});
		}

		public void Dispose()
		{
			process.Kill();
			process.Dispose();
		}
	}
}
