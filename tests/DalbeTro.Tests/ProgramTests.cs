/*
 * Runs the built program in a process of its own against the shared licence server fixture, then
 * checks its exit code and printed output for usage, machine id, refused activation, server errors
 * and unknown purposes. Each test gets a fresh temporary directory, which the constructor fills
 * with a licence file, a key file and an empty key file. Tests that reach the server take this
 * run's line from the fixture's shared log, so another test cannot read it.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace DalbeTro.Tests
{
	public class ProgramTests : IClassFixture<LicenseServer>
	{
		readonly LicenseServer server;
		/// <summary>
		/// This is an instance field and xUnit builds a new instance for each test, so no test sees
		/// another test's files.
		/// </summary>
		readonly string dir = Directory.CreateTempSubdirectory().FullName;
		/// <summary>
		/// Only the first line is read, and it is trimmed, because the tests compare the printed id
		/// with it exactly.
		/// </summary>
		static readonly string MachineId = File.ReadLines("/etc/machine-id").First().Trim();

		public ProgramTests(LicenseServer server)
		{
			this.server = server;
			File.WriteAllText(PathOf("a.lic"), "licence text");
			File.WriteAllText(PathOf("a.key"), "key text");
			File.WriteAllText(PathOf("empty.key"), "");
		}

		string PathOf(string name) => Path.Combine(dir, name);

		[Fact]
		public void QuestionMarkPrintsUsage()
		{
			var (code, output) = Repo.RunProgram(server.Url, "?");

			Assert.Equal(1, code);
			Assert.Contains("-il lic_file_path -ik key_file_path -ap activation_type [-o output_file_path]", output);
			Assert.Contains("-ap activation_type:", output);
			// The usage text must name every purpose value.
			foreach (ActivationPurpose p in ActivationPurpose.Values)
				Assert.Contains(p.ToString(), output);
		}

		[Fact]
		public void NoArgumentsPrintsMachineIdAndLink()
		{
			var (code, output) = Repo.RunProgram(server.Url);

			Assert.Equal(0, code);
			// Any NUL character in the output fails the test, even when the id itself matches.
			Assert.DoesNotContain('\0', output);
			Assert.Equal(MachineId, Regex.Match(output, @"Machine id:\s+(\S+)").Groups[1].Value);
			// The link must end with ?m= followed by the id, right before the line break.
			Assert.Matches(@"https://\S+\?m=" + MachineId + @"\r?\n", output);
		}

		[Fact]
		public void WithoutPurposePrintsMachineIdOnly()
		{
			// No -ap is given, so the run still exits with 0 even though "k" is not an existing
			// key file.
			var (code, output) = Repo.RunProgram(server.Url, "-il", PathOf("a.lic"), "-ik", "k");

			Assert.Equal(0, code);
			Assert.Contains("Machine id:", output);
			Assert.Contains(MachineId, output);
		}

		[Fact]
		public void DirectActivationIsRefused()
		{
			var (code, output) = Repo.RunProgram(server.Url, "-il", PathOf("a.lic"), "-ik", PathOf("a.key"), "-ap", "Test");

			Assert.Equal(1, code);
			Assert.Contains("Activation failed. Please check that parameters are correct.", output);
			// A refused activation must leave the licence file unchanged.
			Assert.Equal("licence text", File.ReadAllText(PathOf("a.lic")));
			Assert.True(server.Log.TryTake(out string line, TimeSpan.FromSeconds(10)));
			// The program passed "Test" with -ap, but the server logs Purpose=QA.
			Assert.Contains($"MachineId={MachineId} Purpose=QA", line);
		}

		[Fact]
		public void EmptyKeyReportsServerMessage()
		{
			var (code, output) = Repo.RunProgram(server.Url, "-il", PathOf("a.lic"), "-ik", PathOf("empty.key"), "-ap", "Production");

			Assert.Equal(1, code);
			Assert.Contains("Error:Key is required", output);
			// Takes this run's log line, so that it is not read as another test's.
			server.Log.TryTake(out _, TimeSpan.FromSeconds(10));
		}

		[Fact]
		public void UnknownPurposePrintsUsageBeforeReadingFiles()
		{
			// Lower-case "production" does not match, and usage is printed with no "Error:", even
			// though missing.lic does not exist.
			var (code, output) = Repo.RunProgram(server.Url, "-il", PathOf("missing.lic"), "-ik", "k", "-ap", "production");

			Assert.Equal(1, code);
			Assert.Contains("Usage:", output);
			Assert.DoesNotContain("Error:", output);
		}
	}
}
