/*
 * Starts a Windows Forms program through the Visual Basic application framework. Main sets
 * rendering defaults, builds Program and runs it, catching and dropping any exception from Run.
 * The framework then calls OnCreateMainForm, which builds MATBase from the command-line arguments
 * and makes it the main form only when its InitializeState is true.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;

namespace MATApp
{
    internal class Program : WindowsFormsApplicationBase 
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Program p = new Program();
            try
            {
                p.Run(args);
            }
            catch(Exception)
            {

            }
        }

        /// <summary>
        /// Windows authentication, several instances allowed, settings not saved on exit, and the
        /// process ends once every open form has closed.
        /// </summary>
        public Program() : base(AuthenticationMode.Windows)
        {
            this.IsSingleInstance = false;
            this.EnableVisualStyles = true;
            this.SaveMySettingsOnExit = false;
            this.ShutdownStyle = ShutdownMode.AfterAllFormsClose;            
        }

        protected override void OnCreateMainForm()
        {
            {
                MATBase form = new MATBase(this.CommandLineArgs);
                if (form.InitializeState == false)
                {
                    if (this.SplashScreen != null)
                    {
                        // The framework shows the splash screen on its own thread, so closing it
                        // from here must go through Invoke.
                        if (this.SplashScreen.InvokeRequired)
                        {
                            this.SplashScreen.Invoke(new MethodInvoker(delegate
                            {
                                try
                                {
                                    this.SplashScreen.Close();
                                    this.SplashScreen.Dispose();
                                }
                                catch 
                                {
                                    ;
                                }
                            }));
                        }
                        else
                        {
                            this.SplashScreen.Close();
                            this.SplashScreen.Dispose();
                        }
                        this.SplashScreen = null;
                    }
                    // With MainForm left unset, the framework throws NoStartupFormException, which
                    // the catch in Main absorbs.
                    return;
                } 
                else
                {
                    this.MainForm = form;
                }
            }
        }
    }
}
