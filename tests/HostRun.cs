using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Tests
{
    /// <summary>Runs the host as the player would be run: its own process and working folder,
    /// commands on standard input, everything it prints returned.</summary>
    public sealed class HostRun : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));

        public HostRun() { Directory.CreateDirectory(Folder); }

        public string Play(string commands, string scene = null)
        {
            string dll = typeof(Host.Program).Assembly.Location;
            ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + dll + "\"" + (scene == null ? "" : " " + scene))
            {
                WorkingDirectory = Folder,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            using (Process p = Process.Start(info))
            {
                p.StandardInput.Write(commands.Replace(";", "\n") + "\n");
                p.StandardInput.Close();
                string output = p.StandardOutput.ReadToEnd();
                string errors = p.StandardError.ReadToEnd();
                if (!p.WaitForExit(120000)) p.Kill();
                return output + errors;
            }
        }

        /// <summary>The part of the output after the echo of the given command.</summary>
        public static string After(string output, string command)
        {
            int at = output.IndexOf("> " + command, StringComparison.Ordinal);
            return at < 0 ? "" : output.Substring(at);
        }

        /// <summary>The line that `show NAME` printed last.</summary>
        public static string Shown(string output, string name)
        {
            return output.Split('\n').LastOrDefault(l => l.StartsWith(name + ": ") || l.StartsWith(name + " = ")) ?? "";
        }

        /// <summary>The first line about NAME printed after the echo of the given command.</summary>
        public static string Next(string output, string command, string name)
        {
            return After(output, command).Split('\n').FirstOrDefault(l => l.StartsWith(name + ": ") || l.StartsWith(name + " = ")) ?? "";
        }

        public void Prefs(string contents) { File.WriteAllText(Path.Combine(Folder, "PlayerPrefs.txt"), contents.Replace(";", "\n").Replace("=", "\t")); }

        public void Dispose() { try { Directory.Delete(Folder, true); } catch (IOException) { } }
    }
}
