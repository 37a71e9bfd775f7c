using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit.Sdk;

namespace davy_jones_dice_of_doom.Tests
{
    /// <summary>
    /// Runs the built game in a pseudo-terminal (util-linux script), types into it as a player
    /// does and reads what it prints. A wait fails once the session's time limit has passed, or
    /// once the game has printed nothing for half a minute.
    /// </summary>
    sealed class GameTerminal : IDisposable
    {
        static readonly Regex Escapes = new Regex(@"\x1b(\[[0-?]*[ -/]*[@-~]|\][^\x07]*\x07|[=>])");

        readonly Process script;
        readonly StringBuilder output = new StringBuilder();
        readonly DateTime deadline;
        DateTime lastOutput = DateTime.UtcNow;
        int cursor;

        public GameTerminal(TimeSpan limit)
        {
            deadline = DateTime.UtcNow + limit;
            string game = Path.Combine(AppContext.BaseDirectory, "davy_jones_dice_of_doom.dll");
            var start = new ProcessStartInfo("script", new[] { "-qec", $"dotnet \"{game}\"", "/dev/null" })
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.Environment["TERM"] = "xterm";
            script = Process.Start(start);
            new Thread(ReadOutput) { IsBackground = true }.Start();
        }

        /// <summary>All that the terminal received, escape sequences included.</summary>
        public string Raw
        {
            get { lock (output) return output.ToString(); }
        }

        /// <summary>What the terminal received as text: no escape sequences, no carriage returns.</summary>
        public string Text => Escapes.Replace(Raw, "").Replace("\r", "");

        public void Type(string keys)
        {
            script.StandardInput.Write(keys);
            script.StandardInput.Flush();
        }

        public void Line(string line) => Type(line + "\r");

        /// <summary>
        /// Waits until the text shows after what earlier waits read, and returns all from there
        /// to the end of it.
        /// </summary>
        public string Expect(string text) => Wait(new Regex(Regex.Escape(text)), false, out _);

        public Match Expect(Regex pattern)
        {
            Wait(pattern, false, out Match match);
            return match;
        }

        /// <summary>
        /// Like Expect, but presses a key at each pause on the way: when a line has been printed
        /// and nothing more follows.
        /// </summary>
        public string PressKeysUntil(string text) => Wait(new Regex(Regex.Escape(text)), true, out _);

        public int ExitCode()
        {
            if (!script.WaitForExit((int)Math.Max(0, (deadline - DateTime.UtcNow).TotalMilliseconds)))
                throw new XunitException("The game did not end.\n" + Text);
            return script.ExitCode;
        }

        public void Dispose()
        {
            if (!script.HasExited)
                script.Kill(true);
            script.Dispose();
        }

        string Wait(Regex pattern, bool pressKeys, out Match match)
        {
            int start = cursor, pressedAt = -1;
            while (true)
            {
                string seen = Text;
                match = pattern.Match(seen, start);
                if (match.Success)
                {
                    cursor = match.Index + match.Length;
                    return seen.Substring(start, cursor - start);
                }
                if (DateTime.UtcNow > deadline || Quiet(TimeSpan.FromSeconds(30)))
                    throw new XunitException($"Waited in vain for: {pattern}\nThe terminal showed:\n{seen.Substring(start)}");
                if (pressKeys && seen.Length != pressedAt && seen.EndsWith("\n") && Quiet(TimeSpan.FromMilliseconds(400)))
                {
                    pressedAt = seen.Length;
                    Type("k");
                }
                Thread.Sleep(50);
            }
        }

        bool Quiet(TimeSpan time)
        {
            lock (output)
                return DateTime.UtcNow - lastOutput > time;
        }

        void ReadOutput()
        {
            var buffer = new char[4096];
            int count;
            while ((count = script.StandardOutput.Read(buffer, 0, buffer.Length)) > 0)
            {
                lock (output)
                {
                    output.Append(buffer, 0, count);
                    lastOutput = DateTime.UtcNow;
                }
            }
        }
    }
}
