/*
 * Command-line entry point for license activation. Main parses flag/value pairs, extracts four
 * embedded native DLLs into a temp folder and initializes Platform there so the machine ID can be
 * read. If license, key and purpose are not all given, it only prints the machine ID and an
 * activation link. Otherwise it sends the license, key, machine ID and purpose code to an
 * activation service, unzips the reply and writes the license text to the output path.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace DalbeTro
{
	class Program
	{
		private const string COMMANDS_OUTPUT = "-o";
		private const string COMMANDS_INPUT_LICENSE = "-il";
		private const string COMMANDS_INPUT_KEY = "-ik";
		private const string COMMANDS_PURPOSE = "-ap";

		private static void PrintInfo(string message)
		{
			Console.WriteLine(message);
		}

		private static void PrintError(string message)
		{
			Console.WriteLine(message);
		}

		private static void PrintUsage()
		{
			PrintInfo("Usage:");
			PrintInfo($"{COMMANDS_INPUT_LICENSE} lic_file_path {COMMANDS_INPUT_KEY} key_file_path {COMMANDS_PURPOSE} activation_type [{COMMANDS_OUTPUT} output_file_path]");
			PrintInfo("For example:");
			PrintInfo($"{COMMANDS_INPUT_LICENSE} \"LEADTOOLS.lic\" {COMMANDS_INPUT_KEY} \"LEADTOOLS.lic.key\" {COMMANDS_PURPOSE} Production");
			PrintInfo("");
			PrintInfo($"{COMMANDS_PURPOSE} activation_type:");
			foreach (ActivationPurpose p in ActivationPurpose.Values)
			{
				PrintInfo($"{p}");
			}
			PrintInfo("");
		}

		/// <summary>
		/// Valid is false only when the first argument is "?". DirectActivate also requires
		/// non-empty License, Key and Purpose.
		/// </summary>
		class CommandData
		{
			public bool Valid;
			public string License;
			public string Key;
			public string Output;
			public string Purpose;

			public bool DirectActivate
			{
				get
				{
					return (Valid && !string.IsNullOrEmpty(License) && !string.IsNullOrEmpty(Key) && !string.IsNullOrEmpty(Purpose));
				}
			}
		}

		/// <summary>
		/// Reads arguments two at a time as flag and value. Unknown flags are skipped together with
		/// their value, a trailing flag gets "", surrounding quotes are trimmed, and a repeated
		/// flag keeps its last value. For example, "-ap Test -o out" sets Purpose to "Test" and
		/// Output to "out".
		/// </summary>
		private static CommandData ParseCommandLine(string[] args)
		{
			if (args == null || args.Length == 0)
			{
				return new CommandData() { Valid = true };
			}

			if (args[0].Equals("?"))
			{
				return new CommandData() { Valid = false };
			}

			CommandData data = new CommandData() { Valid = true };
			for (int i = 0; i < args.Length; i += 2)
			{
				string command = args[i];
				string value = (i < args.Length - 1 ? args[i + 1].Trim('\"') : "");

				switch (command)
				{
					case COMMANDS_INPUT_LICENSE:
						data.License = value;
						break;
					case COMMANDS_INPUT_KEY:
						data.Key = value;
						break;
					case COMMANDS_OUTPUT:
						data.Output = value;
						break;
					case COMMANDS_PURPOSE:
						data.Purpose = value;
						break;
				}
			}

			return data;
		}

		/// <summary>
		/// Reads every entry, and if several share an extension the last one read wins. Names
		/// ending ".lic.key" do not end in ".lic", so they reach the key branch. Anything missing
		/// stays an empty string.
		/// </summary>
		private static (string, string) LicenseFromZip(Stream zipStream)
		{
			string lic = string.Empty;
			string key = string.Empty;

			using (ZipArchive archive = new ZipArchive(zipStream, ZipArchiveMode.Read))
			{
				foreach (var entry in archive.Entries)
				{
					if (entry.FullName.EndsWith(".lic", StringComparison.OrdinalIgnoreCase))
					{
						using (Stream stm = entry.Open())
						{
							lic = ReadText(stm);
						}
					}
					else if (entry.FullName.EndsWith(".lic.key", StringComparison.OrdinalIgnoreCase))
					{
						using (Stream stm = entry.Open())
						{
							key = ReadText(stm);
						}
					}
					else if (entry.FullName.EndsWith(".txt", StringComparison.OrdinalIgnoreCase))
					{
						using (Stream stm = entry.Open())
						{
							ReadText(stm);
						}
					}
				}

				return (lic, key);
			}
		}

		private static string ReadText(Stream stm)
		{
			using (StreamReader reader = new StreamReader(stm))
			{
				return reader.ReadToEnd();
			}
		}

		/// <summary>
		/// Sends basic-auth credentials to the URL taken from ACTIVATION_SERVICE_URL, or to the
		/// default URL. Only a reply holding "_buffer", a base64-encoded zip, counts as success.
		/// The result becomes the process exit code: 0 for success, 1 otherwise.
		/// </summary>
		private async static Task<int> ActivateDirectly(string lic, string key, string machineId, string purpose, string output)
		{
			HttpClient client = new HttpClient(new HttpClientHandler());

			string user = "YOUR_USER_NAME";
			string password = "YOUR_PASSWORD";

			var basicAuthString = "Basic " + Convert.ToBase64String(
				System.Text.Encoding.ASCII.GetBytes(user + ":" + password));

			client.DefaultRequestHeaders.Authorization = AuthenticationHeaderValue.Parse(basicAuthString);

			LicenseActivationClient activationClient = new LicenseActivationClient(Environment.GetEnvironmentVariable("ACTIVATION_SERVICE_URL") ?? "https://webapi-test.example/", client);

			var dict = await activationClient.Activate(lic, key, machineId, purpose);

			if (dict.ContainsKey("_buffer"))
			{
				using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(dict["_buffer"])))
				{
					string outputDir = Path.GetDirectoryName(output);
					if (!string.IsNullOrEmpty(outputDir))
						Directory.CreateDirectory(outputDir);
					// The extension is always forced to .lic, so "out/result.txt" becomes
					// "out/result.lic". Only the license text (Item1) is written.
					output = Path.ChangeExtension(output, "lic");

					(string, string) tup = LicenseFromZip(ms);
					File.WriteAllText(output, tup.Item1);
					return 0;
				}
			}
			else
			{
				Console.WriteLine($"Activation failed. Please check that parameters are correct.");
				return 1;
			}
		}

		/// <summary>
		/// Overwrites the four library files from embedded resources on every run.
		/// </summary>
		static void WriteResourceToFile(string path)
		{
			File.WriteAllBytes(Path.Combine(path, "LtKrnx.dll"), JalneRen.Properties.Resources.LtKrnx);
			File.WriteAllBytes(Path.Combine(path, "vcruntime140.dll"), JalneRen.Properties.Resources.vcruntime140);
			File.WriteAllBytes(Path.Combine(path, "mfc140u.dll"), JalneRen.Properties.Resources.mfc140u);
			File.WriteAllBytes(Path.Combine(path, "msvcp140.dll"), JalneRen.Properties.Resources.msvcp140);
		}

        static int Main(string[] args)
        {
			CommandData data = ParseCommandLine(args);
			ActivationPurpose purpose = ActivationPurpose.Parse(data.Purpose);
			// An unknown purpose blocks the run only when direct activation is requested, so "-ap
			// Foo" on its own still prints the machine ID.
			if (!data.Valid || (data.DirectActivate && purpose == null))
			{
				PrintUsage();
				return 1;
			}

			try
			{
				string path = Path.Combine(Path.GetTempPath(), "Leadtools");

				Directory.CreateDirectory(path);
				WriteResourceToFile(path);
				// Must come after the DLLs are written, because the import resolver loads them
				// from this folder.
				Platform.Initialize(path);
				if (!data.DirectActivate)
				{
					string machineId = Platform.GetMachineId();
					string url = "https://activation.example/support/activate-server-license?m=" + machineId;


					Console.WriteLine($"\r\nPlease go to this web link:\r\n\r\n{url}\r\n");
					Console.WriteLine($"\r\nMachine id:\r\n\r\n{machineId}\r\n");

					return 0;
				}
				else
				{
					string machineId = Platform.GetMachineId();
					string lic = File.ReadAllText(data.License);
					string key = data.Key;
					// -ik accepts either a key file path or the key text itself, and an existing
					// file is read.
					if (File.Exists(key))
					{
						key = File.ReadAllText(key);
					}
					// With no -o, the output defaults to the license path, so activating
					// "LEADTOOLS.lic" overwrites that same file.
					string output = (data.Output != null ? data.Output : data.License);

					// Blocks on the async call, so its exceptions reach the catch below and exit
					// with 1.
					return ActivateDirectly(lic, key, machineId, purpose.InternalName, output).GetAwaiter().GetResult();
				}
			}
			catch (Exception ex)
			{
				PrintError("Error:" + ex.Message);
				return 1;
			}
		}
    }
}
