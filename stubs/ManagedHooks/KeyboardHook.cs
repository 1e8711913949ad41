// Stand-in for Kennedy.ManagedHooks, the Windows system-wide keyboard hook library, which no
// registry serves. It polls the whole keyboard of the X server (libX11's XQueryKeymap), so it sees
// every key whichever window has the focus, and raises KeyDown and KeyUp for the keys that change.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Kennedy.ManagedHooks
{
    public enum KeyboardEvents
    {
        KeyDown,
        KeyUp
    }

    public class KeyboardHook : IDisposable
    {
        public delegate void KeyboardEventHandler(KeyboardEvents kEvent, Keys key);

        public event KeyboardEventHandler KeyboardEvent;

        [DllImport("libX11.so.6")]
        static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        static extern int XCloseDisplay(IntPtr display);

        [DllImport("libX11.so.6")]
        static extern int XQueryKeymap(IntPtr display, byte[] keys);

        [DllImport("libX11.so.6")]
        static extern IntPtr XKeycodeToKeysym(IntPtr display, byte keycode, int index);

        IntPtr display = IntPtr.Zero;
        Thread pollThread;
        volatile bool running;
        SynchronizationContext context;

        public void InstallHook()
        {
            if (running)
                return;
            display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero)
                throw new InvalidOperationException("Cannot open the X display.");
            context = SynchronizationContext.Current;
            running = true;
            pollThread = new Thread(Poll) { IsBackground = true, Name = "KeyboardHook" };
            pollThread.Start();
        }

        public void UninstallHook()
        {
            running = false;
            if (pollThread != null && pollThread != Thread.CurrentThread)
                pollThread.Join(1000);
            pollThread = null;
            if (display != IntPtr.Zero)
            {
                XCloseDisplay(display);
                display = IntPtr.Zero;
            }
        }

        public void Dispose()
        {
            UninstallHook();
        }

        void Poll()
        {
            byte[] previous = new byte[32];
            byte[] current = new byte[32];
            XQueryKeymap(display, previous);
            while (running)
            {
                // Polling every 10 ms raises one KeyDown per press and can miss a press and
                // release that both fall between two polls, whereas a Windows low-level hook is
                // called for each key message, including the repeated KeyDowns of a held key.
                Thread.Sleep(10);
                if (!running)
                    break;
                XQueryKeymap(display, current);
                for (int code = 8; code < 256; code++)
                {
                    bool was = (previous[code / 8] & (1 << (code % 8))) != 0;
                    bool now = (current[code / 8] & (1 << (code % 8))) != 0;
                    if (was == now)
                        continue;
                    Keys key = KeyOf((byte)code);
                    if (key != Keys.None)
                        Raise(now ? KeyboardEvents.KeyDown : KeyboardEvents.KeyUp, key);
                }
                byte[] swap = previous;
                previous = current;
                current = swap;
            }
        }

        /// <summary>
        /// Only letters, digits, number-pad digits, arrows, Escape, Return, Tab and Space give a
        /// key here; any other key yields None and raises nothing, whereas a Windows keyboard hook
        /// reports every key.
        /// </summary>
        Keys KeyOf(byte code)
        {
            long shifted = (long)XKeycodeToKeysym(display, code, 1);
            if (shifted >= 0xffb0 && shifted <= 0xffb9)
                return Keys.NumPad0 + (int)(shifted - 0xffb0);

            long sym = (long)XKeycodeToKeysym(display, code, 0);
            if (sym >= 'a' && sym <= 'z')
                return Keys.A + (int)(sym - 'a');
            if (sym >= '0' && sym <= '9')
                return Keys.D0 + (int)(sym - '0');
            switch (sym)
            {
                case 0xff51: return Keys.Left;
                case 0xff52: return Keys.Up;
                case 0xff53: return Keys.Right;
                case 0xff54: return Keys.Down;
                case 0xff1b: return Keys.Escape;
                case 0xff0d: return Keys.Return;
                case 0xff8d: return Keys.Return;
                case 0xff09: return Keys.Tab;
                case 0x20: return Keys.Space;
                default: return Keys.None;
            }
        }

        /// <summary>
        /// Raised on the installing thread, through its messages, as Windows calls a hook only from
        /// the thread that installed it: while that thread handles no messages, no event arrives.
        /// </summary>
        void Raise(KeyboardEvents kEvent, Keys key)
        {
            if (context == null)
                Fire(kEvent, key);
            else
                context.Post(delegate { Fire(kEvent, key); }, null);
        }

        void Fire(KeyboardEvents kEvent, Keys key)
        {
            KeyboardEventHandler handler = KeyboardEvent;
            if (handler != null)
                handler(kEvent, key);
        }
    }
}
