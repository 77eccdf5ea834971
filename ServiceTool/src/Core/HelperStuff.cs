/*
 * Holds a private method that creates a Stopwatch, starts it and stops it, marking where the code
 * to be timed goes.
 */
namespace ServiceTool.Core
    {
    class HelperStuff
        {
        private void StartExecutionTimer()
            {
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
            stopWatch.Start();

            // Code to time
            
            stopWatch.Stop();
            }
        }
    }
