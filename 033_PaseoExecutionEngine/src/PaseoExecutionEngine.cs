/*
 * Runs the engine as a Windows service: the constructor creates one executor, and each Service
 * Control Manager event (start, stop, pause, continue, shutdown) is forwarded to it.
 */
using System;
using System.ServiceProcess;
using System.ComponentModel;

using Mitanor.MelnoRen.PaseoExecutionEngine;


namespace PaseoExecutionEngine
{
    public class PaseoExecutionEngine : ServiceBase
    {
        Mitanor.MelnoRen.PaseoExecutionEngine.PaseoExecutionEngine executor;
        private IContainer components;

        public PaseoExecutionEngine()
        {
            InitializeComponent();
            executor = new Mitanor.MelnoRen.PaseoExecutionEngine.PaseoExecutionEngine();
        }

        protected override void OnStart(string[] args)
        {

            // A first start argument is parsed as a boolean console-mode flag, so "true" calls
            // Start(true); with no arguments the parameterless Start is used.
            if (args.Length > 0)
            {
                try
                {
                    Boolean pIsConsoleMode = Convert.ToBoolean(args[0]);
                    executor.Start(pIsConsoleMode);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    executor.Start();
                }
            }
            else
            {
                executor.Start();
            }
        }

        protected override void OnStop()
        {
            executor.Stop();
        }

        protected override void OnPause()
        {
            executor.Pause();
        }

        protected override void OnContinue()
        {
            executor.Resume();
        }

        /// <summary>
        /// Raised only because CanShutdown is set in InitializeComponent; system shutdown stops the
        /// executor the same way OnStop does.
        /// </summary>
        protected override void OnShutdown()
        {
            executor.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.CanShutdown = true;
            this.ServiceName = "PaseoExecutionEngine";
        }
    }
}
