/*
 * Builds a fresh catalogue beside the test exe for each test and gives the tests their helpers.
 * The catalogue is Games.xml, one-colour PNG screenshots, a background and two shell scripts in
 * Emu that append their arguments to Emu/args.txt. The helpers read that log back, reach private
 * fields and methods by reflection, pump window messages until a condition holds, and act on forms
 * a modal call opens. WriteCatalogue must run before anything else reads these files, because it
 * deletes what an earlier test left.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Kennedy.ManagedHooks;
using Xunit;

namespace Arcade.Tests
{
    /// <summary>
    /// The catalogue the programs read beside the exe, and reach into the forms' own members.
    /// </summary>
    static class Fixture
    {
        public static string Dir { get { return Application.StartupPath; } }

        public static string ArgsFile { get { return Path.Combine(Dir, "Emu", "args.txt"); } }

        /// <summary>
        /// Two systems and three games: Pac Runner (a screenshot file, ROM clipped), Star Blaster
        /// (a screenshot folder, NeedsExitHook) and Moon Kart (no screenshot) of the Console.
        /// </summary>
        public static void WriteCatalogue()
        {
            // File.Delete does not throw for a missing file, so a first run with nothing on disk
            // is fine.
            foreach (string file in new[] { "Games.xml", "Arcade.cfg", "debug.log" })
                File.Delete(Path.Combine(Dir, file));
            // Directory.Delete throws on a missing folder, hence the Exists check; the recursive
            // flag also removes args.txt and any copied fakeemu.
            foreach (string dir in new[] { "Shots", "Emu", "Backgrounds" })
                if (Directory.Exists(Path.Combine(Dir, dir)))
                    Directory.Delete(Path.Combine(Dir, dir), true);
            // Creating Shots/star also creates Shots, so pac.png has a folder to go in.
            Directory.CreateDirectory(Path.Combine(Dir, "Shots", "star"));
            Directory.CreateDirectory(Path.Combine(Dir, "Emu"));
            Directory.CreateDirectory(Path.Combine(Dir, "Backgrounds"));
            SaveImage("Shots/pac.png", Color.Red);
            SaveImage("Shots/star/0000.png", Color.Blue);
            SaveImage("Backgrounds/bg.png", Color.Green);
            // Each run appends two lines: the arguments, then the working directory. For Pac
            // Runner that gives "pac -f -x" and the Emu folder.
            WriteScript("run.sh", "echo \"$@\" >> \"$D/args.txt\"\npwd >> \"$D/args.txt\"\n");
            // Logs the arguments, then runs a copy of sleep named fakeemu for 60 seconds, so a
            // process with that name stays alive until something kills it.
            WriteScript("hook.sh", "echo \"$@\" >> \"$D/args.txt\"\ncp /bin/sleep \"$D/fakeemu\"\n\"$D/fakeemu\" 60\n");
            // Each Game call's values must follow the element order in Game; the third game
            // belongs to the second system.
            File.WriteAllText(Path.Combine(Dir, "Games.xml"), "<GameList>"
                + Game("Pac Runner", "pac.zip", "/Emu/run.sh", "/Shots/pac.png", "-f -x", "Arcade", "False", "", "True")
                + Game("Star Blaster", "star.zip", "/Emu/hook.sh", "/Shots/star.png", "-s", "Arcade", "True", "fakeemu", "True")
                + Game("Moon Kart", "moon.zip", "/Emu/run.sh", "/Shots/moon.png", "", "Console", "False", "", "False")
                + "</GameList>");
        }

        /// <summary>
        /// Values are matched to the nine element names by position and inserted unescaped, so they
        /// must not contain XML markup. Passing fewer than nine throws, and extra values are
        /// ignored.
        /// </summary>
        static string Game(params string[] values)
        {
            string[] names = { "GameName", "RomName", "Executable", "Screenshot", "Arguments", "SystemName", "NeedsExitHook", "ProcessName", "ClipExtension" };
            return "<Games>" + string.Concat(names.Select((n, i) => "<" + n + ">" + values[i] + "</" + n + ">")) + "</Games>";
        }

        public static void SaveImage(string path, Color color)
        {
            // A 4x4 image filled with one colour lets Pixel tell which file is on screen from its
            // corner alone.
            using (Bitmap b = new Bitmap(4, 4))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(color);
                b.Save(Path.Combine(Dir, path), ImageFormat.Png);
            }
        }

        static void WriteScript(string name, string body)
        {
            string path = Path.Combine(Dir, "Emu", name);
            // The header sets D to the script's own folder, so args.txt lands in Emu whatever
            // working directory the emulator is started in.
            File.WriteAllText(path, "#!/bin/sh\nD=\"$(dirname \"$0\")\"\n" + body);
            // Waiting for chmod means the script is executable before any test launches it; this
            // needs a Unix chmod on the path.
            Process.Start("chmod", "+x " + path).WaitForExit();
        }

        public static string[] Args()
        {
            // An empty array means no script has run since WriteCatalogue.
            return File.Exists(ArgsFile) ? File.ReadAllLines(ArgsFile) : new string[0];
        }

        /// <summary>
        /// Runs the game with the start action while another thread, as the hook does, hands 1, 2
        /// and A held to the form's thread once the game's process is up; then checks it ended.
        /// </summary>
        public static void EndGameWithOneTwoA(Control form, object handlerOwner, Action start)
        {
            // Sends only KeyDown events for 1, 2 and A, so all three count as held. BeginInvoke
            // runs each handler call on the form's thread, and each loop pass captures its own
            // key.
            Thread keys = new Thread(() =>
            {
                // Waits up to 10 s for hook.sh to reach its sleep, then 1 s more so the game is
                // fully running before the keys arrive.
                SpinWait.SpinUntil(() => Process.GetProcessesByName("fakeemu").Length > 0, 10000);
                Thread.Sleep(1000);
                foreach (Keys key in new[] { Keys.D1, Keys.D2, Keys.A })
                    form.BeginInvoke((Action)(() => Call(handlerOwner, "keyboardHook_KeyboardEvent", KeyboardEvents.KeyDown, key)));
            });
            keys.Start();
            Stopwatch watch = Stopwatch.StartNew();
            // The posted key calls run only when the form's thread processes messages, either
            // during start or after it.
            start();
            keys.Join();
            // The 30 s bound is well under fakeemu's 60 s, so passing shows the process was ended
            // early and did not simply finish.
            Assert.True(watch.Elapsed.TotalSeconds < 30);
            // "star -s" is the ROM name star.zip with its extension clipped, followed by the
            // game's arguments.
            Assert.Equal("star -s", Args()[0]);
            Assert.Empty(Process.GetProcessesByName("fakeemu"));
        }

        public static Color Pixel(Image image)
        {
            return ((Bitmap)image).GetPixel(0, 0);
        }

        /// <summary>
        /// Walks up the base types, since a private field declared on a base class is not returned
        /// by GetField on the derived type. Throws MissingFieldException if no type has the field.
        /// </summary>
        static FieldInfo FieldOf(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                FieldInfo f = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return f;
            }
            throw new MissingFieldException(name);
        }

        public static T Get<T>(object o, string field)
        {
            return (T)FieldOf(o.GetType(), field).GetValue(o);
        }

        public static void Set(object o, string field, object value)
        {
            FieldOf(o.GetType(), field).SetValue(o, value);
        }

        public static object Call(object o, string method, params object[] args)
        {
            MethodInfo m = null;
            // Stops at the first type in the chain that declares the name; an overloaded name
            // makes GetMethod throw AmbiguousMatchException.
            for (Type type = o.GetType(); m == null; type = type.BaseType)
                m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets Assert.Throws and failure messages see the
                // handler's own exception, not the reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>
        /// Handles the window messages until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> until, int ms = 5000)
        {
            // Returns true at once if the condition already holds, and false once more than ms
            // milliseconds pass; between checks it handles messages, then sleeps 10 ms.
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > ms)
                    return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static void Wait(int ms)
        {
            // The condition never holds, so this keeps handling messages for ms milliseconds.
            Pump(() => false, ms);
        }

        /// <summary>
        /// Acts on the next form of type T that a modal dialog shows.
        /// </summary>
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            // Forms already open are noted so that only a form opened after this call can match.
            T[] before = Application.OpenForms.OfType<T>().ToArray();
            // A WinForms timer ticks on the UI thread, so it fires inside the message loop of the
            // modal dialog the next call opens. Register before that call.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f));
                if (form != null)
                {
                    // Stopping before act means a tick during act's own message handling cannot
                    // act a second time.
                    timer.Stop();
                    act(form);
                }
            };
            timer.Start();
        }
    }
}
