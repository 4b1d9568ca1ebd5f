/*
 * Checks two licensing refusals: validation returns false when either the licence or the key path
 * does not exist, and asking for an unsupported machine ID version throws.
 */
using System.IO;
using it.Soldevia.FX.Licensing;
using Xunit;

namespace Nettuno2K.Tests.Licensing
{
    public class LicenseTests
    {
        [Fact]
        public void ValidateRefusesWhenKeyOrLicenceFileIsMissing()
        {
            string key = Path.GetTempFileName();
            // The temp file exists, so the suffixed path is one that is certain not to exist.
            string missing = key + ".none";
            Assert.False(LicenseManager.Validate(missing, key, "ID"));
            Assert.False(LicenseManager.Validate(key, missing, "ID"));
            File.Delete(key);
        }

        [Fact]
        public void UnknownMachineIdVersionThrows()
        {
            Assert.Throws<VersionNotSupportedException>(() => MachineIDGenerator.GetMachineID(2));
        }
    }
}
