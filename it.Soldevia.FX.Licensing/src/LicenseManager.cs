/*
 * Checks that a license file matches a machine identifier. The assembly overloads build the .key
 * and .lic paths from the assembly location. When no identifier is given, they use the serial
 * number of the disk that holds the assembly, read through WMI. Validate decrypts the key file
 * with Rijndael under an MD5 hash of this library's Guid attribute and imports the result as an
 * RSA key blob. It then RSA-decrypts the license and compares the plain text, read as ASCII, with
 * the identifier.
 */
using System;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace it.Soldevia.FX.Licensing
{
  public static class LicenseManager
  {
    private const string secretkey = @"<SECRET_KEY_PLACEHOLDER>";
    /// <summary>
    /// Sixteen ASCII characters give 16 bytes, which is the size of Rijndael's default 128-bit
    /// block.
    /// </summary>
    private const string iv = "0123456789abcdef";

    /// <summary>
    /// Follows WMI associations from the logical disk to its partitions and then to the physical
    /// drives. A USB drive gets its serial from Usb.FindDriveLetter, and any other drive gets it
    /// from Win32_PhysicalMedia. When several drives or media match, the last one visited wins.
    /// With no match the method returns an empty string.
    /// </summary>
    public static string FindSerialNumberFromDriveLetter(string driveLetter)
    {
      string hdd = string.Empty;
      // Doubles backslashes and escapes single quotes so the value fits inside the quoted WQL
      // literal; a null letter becomes an empty string.
      string safeDriveLetter = (driveLetter ?? string.Empty).Replace(@"\", @"\\").Replace("'", @"\'");
      using (ManagementObjectSearcher partitionSearcher = new ManagementObjectSearcher
        (@"SELECT * FROM Win32_LogicalDisk WHERE DeviceID='" + safeDriveLetter + @"'"))
      {
        foreach (ManagementObject partition in partitionSearcher.Get())
        {
          foreach (ManagementObject diskPartition in partition.GetRelated("Win32_DiskPartition"))
          {
            foreach (ManagementObject drives in diskPartition.GetRelated("Win32_DiskDrive"))
            {
              if (drives["InterfaceType"].ToString().ToUpper() == "USB")
              {
                Usb.USBDevice dev = Usb.FindDriveLetter(driveLetter);
                hdd = dev.SerialNumber;
              }
              else
              {
                foreach (ManagementObject phyDisk in drives.GetRelated("Win32_PhysicalMedia"))
                  hdd = phyDisk["SerialNumber"].ToString().Trim();
              }
            }
          }
        }
      }

      return hdd;
    }

    public static bool ValidateAssembly(string fileName)
    {
      Assembly assembly;
      assembly = Assembly.LoadFile(fileName);
      return ValidateAssembly(assembly);
    }
    public static bool ValidateAssembly(Assembly assembly)
    {
      // Takes the first two characters of the location, such as "C:" from "C:\app\lib.dll", which
      // is the DeviceID form used by Win32_LogicalDisk.
      string unit = assembly.Location.Substring(0, 2);
      string machineId = FindSerialNumberFromDriveLetter(unit);
      return ValidateAssembly(assembly, machineId);
    }
    public static bool ValidateAssembly(Assembly assembly, string machineId)
    {
      FileInfo fi = new FileInfo(assembly.Location);
      // Replaces the extension: C:\app\lib.dll gives C:\app\lib.lic here and C:\app\lib.key on the
      // next line; a file with no extension just gets the suffix appended.
      string licFile = fi.FullName.Substring(0, (fi.FullName.Length - fi.Extension.Length)) + ".lic";
      string keyFile = fi.FullName.Substring(0, (fi.FullName.Length - fi.Extension.Length)) + ".key";
      return Validate(keyFile, licFile, machineId);
    }
    public static bool Validate(string keysFile, string licenseFile, string machineId)
    {
      // A missing key file or license file returns false instead of throwing.
      if (!File.Exists(keysFile))
        return false;
      if (!File.Exists(licenseFile))
        return false;

      RijndaelManaged r = new RijndaelManaged();
      // A 128-bit key matches the 16-byte MD5 hash used as the key below.
      r.KeySize = 128;

      // Create an MD5 hash to use as the encryption key.

      MD5CryptoServiceProvider m = new MD5CryptoServiceProvider();
      // The decryption key depends on this assembly's GuidAttribute; indexing [0] throws if the
      // attribute is absent.
      GuidAttribute g = (GuidAttribute)Assembly.GetAssembly(typeof(LicenseManager)).GetCustomAttributes(typeof(GuidAttribute), true)[0];
      byte[] keyHash = m.ComputeHash(Encoding.ASCII.GetBytes(g.Value));

      // Create a CryptoStream object to use for decryption. The stream object will use the
      // output of the initialization as the key.

      ICryptoTransform decrypter = r.CreateDecryptor(keyHash, Encoding.ASCII.GetBytes(iv));
      FileStream fsKeyFile = new FileStream(keysFile, FileMode.Open);
      CryptoStream decStream = new CryptoStream(fsKeyFile, decrypter, CryptoStreamMode.Read);

      byte[] rsaKey = new byte[fsKeyFile.Length];

      decStream.Read(rsaKey, 0, rsaKey.Length);

      RSACryptoServiceProvider rsace = new RSACryptoServiceProvider();
      // The decrypted bytes must form a CSP key blob that holds a private key, because Decrypt
      // below needs one.
      rsace.ImportCspBlob(rsaKey);
      fsKeyFile.Close();

      fsKeyFile = new FileStream(licenseFile, FileMode.Open);
      byte[] license = new byte[fsKeyFile.Length];
      fsKeyFile.Read(license, 0, (int)fsKeyFile.Length);

      // Passing false selects PKCS#1 v1.5 padding instead of OAEP.
      byte[] dec = rsace.Decrypt(license, false);
      fsKeyFile.Close();

      // The check is an exact, case-sensitive comparison between the decrypted ASCII text and
      // machineId.
      if (machineId == Encoding.ASCII.GetString(dec, 0, dec.Length))
        return true;

      return false;
    }
  }
}
