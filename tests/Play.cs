using System;
using System.Diagnostics;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Garsara.Tests {
    /// <summary>
    /// Runs the example as its own process, with its own data folder, a seed and a command script.
    /// </summary>
    public sealed class Play {
        public string Data { get; } = Path.Combine(Path.GetTempPath(), "garsara-" + Guid.NewGuid().ToString("N"));

        public string Run(string script, int seed = 1) {
            var info = new ProcessStartInfo("dotnet") {
                RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
                UseShellExecute = false
            };
            foreach (string arg in new[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), "--data", Data, "--seed", seed.ToString() })
                info.ArgumentList.Add(arg);
            using var process = Process.Start(info);
            process.StandardInput.Write(script.Replace("; ", "\n"));
            process.StandardInput.Close();
            var error = process.StandardError.ReadToEndAsync();
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal("", error.Result);
            Assert.Equal(0, process.ExitCode);
            Assert.DoesNotContain("Exception", output);
            return output;
        }

        public string Saved(string file) => File.ReadAllText(Path.Combine(Data, file));

        /// <summary>
        /// For in-process tests: a reset engine saving into a fresh folder (Reset puts the path back,
        /// so the folder is set after it).
        /// </summary>
        public static void Fresh() {
            UnityEngine.Host.Reset();
            UnityEngine.Application.persistentDataPath = Directory.CreateTempSubdirectory("garsara-").FullName;
        }
    }
}
