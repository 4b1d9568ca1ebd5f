/*
 * Turns a type code and raw bytes into a sensor data object by picking the class by code and
 * letting it fill itself from the bytes.
 */
namespace Nettuno2KBLL
{
    public static class SensorDataFactory
    {
        public static ISensorData CreateBeamData(short type, byte[] data)
        {
            ISensorData result=null;

            switch (type)
            {
                case 0:
                    result = new SingleBeamData();
                    break;
                case 1:
                    result = new DualBeamData();
                    break;
                // Any other code, such as 2, leaves result null, so FromBinary is skipped and the
                // caller gets null.
                default:
                    break;
            }

            if (result!=null)
                result.FromBinary(data);

            return result;
        }
    }
}
