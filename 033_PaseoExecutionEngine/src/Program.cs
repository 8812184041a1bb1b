/*
 * Entry point: hands one service instance to ServiceBase.Run, which blocks while the Service
 * Control Manager drives it.
 */
using System.ServiceProcess;

namespace PaseoExecutionEngine
{
    static class Program
    {
        static void Main()
        {
            ServiceBase[] ServicesToRun; 
            ServicesToRun = new ServiceBase[] { new PaseoExecutionEngine() };
            ServiceBase.Run(ServicesToRun);
        }
    }
}
