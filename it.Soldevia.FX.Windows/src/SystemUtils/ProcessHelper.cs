/*
 * Static helpers that find a process by id, by name or by handle. They can report its memory and
 * processor time as text, or empty its working set. Each lookup overload finds a Process and hands
 * it to the overload that takes a Process. Name lookups scan Process.GetProcesses and stop at the
 * first match. Handle lookups use HasHandle to test each process. The name and handle overloads
 * return null, or false for CleanMemory, when no process matches.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.SystemUtils
{
    public class ProcessHelper
    {
        /// <summary>
        /// Asks Windows to remove as many pages as it can from the given process's working set.
        /// </summary>
        [DllImport("psapi")]
        public static extern bool EmptyWorkingSet(IntPtr hProcess);

        /// <summary>
        /// Returns 0 when it fails, and HasHandle counts that as no match.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern int GetProcessId(IntPtr hProcess);


        public static string GetProcessName(int idProcess)
        {
            Process p = Process.GetProcessById(idProcess);
            if (p == null) return null;
            return p.ProcessName;
        }

        public static string GetProcessName(IntPtr hProcess)
        {
            // Checks every running process and returns the name of the first one that HasHandle
            // matches.
            Process[] pp = Process.GetProcesses();
            foreach (Process p in pp)
                if (HasHandle(p, hProcess))
                    return p.ProcessName;
            return null;
        }

        /// <summary>
        /// Matches the process by the id the handle refers to. Mono has no kernel32 entry point
        /// for it; there a process's Handle is the same each time, so the handles are compared.
        /// </summary>
        private static bool HasHandle(Process p, IntPtr hProcess)
        {
            try
            {
                int id = GetProcessId(hProcess);
                // The zero test means a handle that can't be resolved matches no process.
                return id != 0 && p.Id == id;
            }
            catch (EntryPointNotFoundException)
            {
                return p.Handle == hProcess;
            }
        }

        public static string MemoryInfo(string processName)
        {
            Process[] pp = Process.GetProcesses();
            foreach (Process p in pp)
                if (p.ProcessName.ToUpper() == processName.ToUpper())
                    return MemoryInfo(p);
            return null;
        }

        public static string MemoryInfo(int idProcess)
        {
            Process p = Process.GetProcessById(idProcess);
            if (p == null) return null;
            return MemoryInfo(p);
        }

        public static string MemoryInfo(IntPtr hProcess)
        {
            Process[] pp = Process.GetProcesses();
            foreach (Process p in pp)
                if (HasHandle(p, hProcess))
                    return MemoryInfo(p);
            return null;
        }

        public static string MemoryInfo(Process process)
        {
            string msg;
            // Byte counts go through integer division by 1024, so 1,500,000 bytes shows as 1464
            // kb. The labels are in Italian.
            msg = "Memoria usata:  " + (process.WorkingSet64/1024).ToString() + " kb";
            // The peak working set is shown on a second line, worked out in the same way.
            msg += "\nMemoria massima:  " + (process.PeakWorkingSet64 / 1024).ToString() + " kb";
            return msg;
        }

        public static string TimeEsecutionInfo(string processName)
        {

            Process[] pp = Process.GetProcesses();
            foreach (Process p in pp)
                if (p.ProcessName.ToUpper() == processName.ToUpper())
                    return TimeEsecutionInfo(p);
            return null;
        }

        public static string TimeEsecutionInfo(int idProcess)
        {
            Process p = Process.GetProcessById(idProcess);
            if (p == null) return null;
            return TimeEsecutionInfo(p);
        }

        public static string TimeEsecutionInfo(IntPtr hProcess)
        {
            Process[] pp = Process.GetProcesses();
            foreach (Process p in pp)
                if (HasHandle(p, hProcess))
                    return TimeEsecutionInfo(p);
            return null;
        }


        public static string TimeEsecutionInfo(Process process)
        {
            if (process == null) return null;

            // The total is floored to whole hours; "##0" then prints it. For
            // 2h30m15s, 2.504 floored to 2 gives "2:30:15".
            double total = Math.Floor(process.TotalProcessorTime.TotalHours);
            // Minutes and Seconds are the 0–59 parts of the TimeSpan, so they follow on from the
            // floored hours. "00" pads a 5 to "05". Hours go past 24 because TotalHours is used.
            string s = String.Format("{0}:{1}:{2}", total.ToString("##0"), process.TotalProcessorTime.Minutes.ToString("00"), process.TotalProcessorTime.Seconds.ToString("00"));
            return s;
        }

        public static bool CleanMemory(int idProcess)
        {
            Process p = Process.GetProcessById(idProcess);
            if (p == null) return false;
            // Passes the handle of the found process on to the handle overload.
            return CleanMemory(p.Handle);
        }

        public static bool CleanMemory(String processName)
        {
            Process[] pp = Process.GetProcesses();
            foreach (Process p in pp)
                if (p.ProcessName.ToUpper() == processName.ToUpper())
                    return CleanMemory(p.Handle);
            return false;
        }


        public static bool CleanMemory(IntPtr hProcess)
        {
            try
            {
                // The bool that EmptyWorkingSet returns is not checked. The method returns true
                // whenever the call ends without an exception.
                EmptyWorkingSet(hProcess);
            }
            catch 
            {
                // Reached when the call throws, for example when psapi or its entry point can't be
                // loaded on the platform.
                return false;
            }
            return true;
        }
    }
}
