/*
 * Entry point that starts one application instance per name. The name is the part of the first
 * command-line argument before its first '%'. Named mutexes built from that name let only one
 * process at a time initialize and run frmMain. A fourth '%' segment also makes the process try
 * for the "PIMDEBUG" mutex. Every failure ends the process quietly, without showing a window.
 */
namespace Plugin
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    internal static class Program
    {
        private static readonly object _main = new object();

        [STAThread]
        private static void Main()
        {
            string name = "";
            bool isStart = false;
            System.Threading.Mutex svrLock = null;
            bool aqt = false;
            try
            {
                string[] args = Environment.GetCommandLineArgs();
                // A missing argument throws here; the catch empties name and logs, so Main exits.
                // With "ABC%x%y%z" the name is "ABC" and index 3 exists, so the PIMDEBUG mutex is
                // tried; with "ABC%x" it is not.
                name = args[1];
                string[] subArg = name.Split('%');
                for (int i = 0; i < subArg.Length; i++)
                {
                    switch (i)
                    {
                        case 0:
                            name = subArg[0];
                            break;
                        case 3:
                            svrLock = new System.Threading.Mutex(false, "PIMDEBUG");
                            // A zero timeout makes the attempt non-blocking; aqt records whether
                            // ownership was gained, so the mutex is released below only if it is
                            // held.
                            aqt = svrLock.WaitOne(0, false);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                name = "";
                NORREVO.LogDiagnosing.Log("PIM.exe", "Main():{0}", new object[] { ex.ToString() });
            }
            if (name.Length != 0)
            {
                try
                {
                    using (System.Threading.Mutex mutex = new System.Threading.Mutex(false, "PIM" + name))
                    {
                        // When another process holds "PIM"+name, this process skips everything and
                        // exits.
                        if (mutex.WaitOne(0, false))
                        {
                            try
                            {
                                using (System.Threading.Mutex mutex2 = new System.Threading.Mutex(false, "/PIM" + name))
                                {
                                    // This mutex is held only during Initialize and released right
                                    // after, whereas "PIM"+name is held for the whole run.
                                    if (mutex2.WaitOne(0, false))
                                    {
                                        Application.EnableVisualStyles();
                                        Application.SetCompatibleTextRenderingDefault(false);
                                        MAT.Application.frmMain main = new MAT.Application.frmMain();
                                        isStart = main.Initialize();
                                        mutex2.ReleaseMutex();
                                    }
                                }
                                if (isStart)
                                {
                                    // Runs the message loop with no main form; it returns only
                                    // when Application.Exit is called. If Initialize returned
                                    // false, the loop is skipped.
                                    Application.Run();
                                }
                            }
                            catch
                            {
                            }
                            finally
                            {
                                // A mutex must be released by the thread that acquired it; this
                                // happens on the main thread after the loop ends or after an
                                // exception.
                                mutex.ReleaseMutex();
                            }
                        }
                    }
                    if (aqt)
                    {
                        svrLock.ReleaseMutex();
                    }
                    if (svrLock != null)
                    {
                        // The handle is closed whether or not ownership was gained.
                        svrLock.Close();
                    }
                }
                catch
                {
                }
            }
        }
    }
}
