using System.Collections.Generic;

namespace it.Soldevia.FX.GPS.Sensors
{
    /// <summary>
    /// Tipi di sensore noti. Il rilevamento li prova in quest'ordine: il doppio fascio precede il
    /// singolo perché anche le sue righe del canale 1 sono profondità.
    /// </summary>
    public static class SensorManager
    {
        private static readonly IList<ISensorType> _SensorTypes = new List<ISensorType>
        {
            new SensorGPS(),
            new SensorDualBeam(),
            new SensorSingleBeam(),
            new SensorGyro()
        }.AsReadOnly();

        public static IList<ISensorType> SensorTypes
        {
            get { return _SensorTypes; }
        }
    }
}
