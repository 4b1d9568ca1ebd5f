/*
 * Helpers for the sensor tests. Of plays given lines from a temporary file. WaitFor polls a
 * condition every 5 ms for up to 10 s and then asserts it, so a timeout fails the test.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using SensorPlayer;
using Xunit;

namespace Nettuno2K.Tests.GPS
{
    internal static class Player
    {
        /// <summary>
        /// Dispositivo che suona le righe date, una ogni millisecondo
        /// </summary>
        public static PlayerDevice Of(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            return new PlayerDevice(file, 1);
        }

        public static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(5);
            Assert.True(condition());
        }
    }
}
