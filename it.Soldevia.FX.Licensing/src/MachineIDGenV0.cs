/*
 * Builds a version-zero machine identifier from WMI. The parts are the CPU id, the baseboard
 * serial, the first disk's serial and signature, and the serial of the physical medium tagged with
 * the first disk's DeviceID. Each part is queried once and cached in a static field. An empty part
 * is replaced by a fixed eight-character placeholder. Every lookup swallows exceptions and returns
 * an empty string, so a failed query leads to the placeholder rather than an error. The caches are
 * process-wide and are never reset here, so hardware changes appear only in a new process.
 */
using System;
using System.Linq;
using System.Management;
using System.Text;

namespace it.Soldevia.FX.Licensing
{
  internal static class MachineIDGenV0 
  {
    #region Members
    /// <summary>
    /// Null means the part has not been queried yet; once it holds a value or a placeholder, that
    /// value is reused.
    /// </summary>
    private static string cpuID = null;
    private static string mbSN = null;
    private static string ddSN = null;
    private static string ddSign = null;
    /// <summary>
    /// Holds the disk DeviceID used to find the physical medium; this value does not appear in the
    /// output.
    /// </summary>
    private static string x_ddDevID = null;
    private static string pmSN = null;
    #endregion

    #region Properties
    private static string CpuId
    {
      get
      {
        if (null == cpuID) cpuID = getCPUId();
        // An empty or null result is replaced by the placeholder, so the query runs at most once
        // per process even when it fails.
        if (null == cpuID || "" == cpuID) cpuID = "XXXXXXXX";

        return cpuID;
      }
    }

    private static string MotherBoardSerialNumber
    {
      get
      {
        if (null == mbSN) mbSN = getMotherBoard_SerialNumber();
        if (null == mbSN || "" == mbSN) mbSN = "YYYYYYYY";

        return mbSN;
      }
    }

    private static string DiskDriveSerialNumber
    {
      get
      {
        if (null == ddSN) ddSN = getDiskDrive_SerialNumber();
        if (null == ddSN || "" == ddSN) ddSN = "ZZZZZZZZ";

        return ddSN;
      }
    }

    private static string DiskDriveSignature
    {
      get
      {
        if (null == ddSign) ddSign = getDiskDrive_Signature();
        if (null == ddSign || "" == ddSign) ddSign = "JJJJJJJJ";

        return ddSign;
      }
    }

    private static string PhysicalMediaSerialNumber_Disk0
    {
      get
      {
        if (null == x_ddDevID) x_ddDevID = getDiskDrive_DeviceID();
        // When no disk DeviceID is found, both caches get placeholders, so neither query runs
        // again and the media serial becomes KKKKKKKK.
        if (null == x_ddDevID || "" == x_ddDevID)
        {
          x_ddDevID = "????????";
          pmSN = "KKKKKKKK";
        }
        else
        {

          if (null == pmSN) pmSN = getPhysicalMedia_SerialNumber_byDeviceID(x_ddDevID);
          if (null == pmSN || "" == pmSN) pmSN = "KKKKKKKK";
        }

        return pmSN;
      }
    }
    #endregion

    #region Methods

    public static string GetMachineID()
    {
      return getMachineIDV0();
    }
    #endregion

    #region Private Methods

    private static string getMachineIDV0()
    {
      StringBuilder sb = new StringBuilder();

      // The order of the parts and the "::" separators fix the identifier format. When every query
      // fails, the result is {1::XXXXXXXX::YYYYYYYY::ZZZZZZZZ::JJJJJJJJ::KKKKKKKK}. Changing the
      // order or the separators changes every identifier produced.
      sb.Append("{");
      sb.Append("");
      sb.Append("1");
      sb.Append("::");
      sb.Append(CpuId);
      sb.Append("::");
      sb.Append(MotherBoardSerialNumber);
      sb.Append("::");
      sb.Append(DiskDriveSerialNumber);
      sb.Append("::");
      sb.Append(DiskDriveSignature);
      sb.Append("::");
      sb.Append(PhysicalMediaSerialNumber_Disk0);
      sb.Append("");
      sb.Append("}");

      return sb.ToString();
    }

    private static string getCPUId()
    {
      string sID = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_Processor");
        ManagementObjectCollection cpus = mc.GetInstances();

        foreach (ManagementObject mo in cpus)
        {
          // Only instances whose ProcessorType equals CpuType.CentralProcessor count; the first
          // one with a non-empty ProcessorId ends the loop.
          if (Convert.ToInt32(mo.Properties["ProcessorType"].Value) == (int)CpuType.CentralProcessor)
          {
            sID = Convert.ToString(mo.Properties["ProcessorId"].Value);
            if (sID != null && sID != string.Empty)
            {
              break;
            }
          }
        }
      }
      catch
      { 
      }

      return sID;
    }

    private static string getMotherBoard_SerialNumber()
    {
      string sSN = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_BaseBoard");
        ManagementObjectCollection motherBoards = mc.GetInstances();
        
        foreach (ManagementObject mo in motherBoards)
        {
          // If no board reports a serial, the method returns the last value read, which may be
          // empty.
          sSN = Convert.ToString(mo.Properties["SerialNumber"].Value);
          if (sSN != null && sSN != string.Empty)
          {
            break;
          }
        }
      }
      catch
      { 
      }

      return sSN;
    }

    private static string getDiskDrive_SerialNumber()
    {
      string sSN = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection diskDrives = mc.GetInstances();

        foreach (ManagementObject mo in diskDrives)
        {
          // The same first-non-empty rule applies here, so the serial can come from a different
          // drive than the signature below.
          sSN = Convert.ToString(mo.Properties["SerialNumber"].Value);
          if (sSN != null && sSN != string.Empty)
          {
            break;
          }
        }
      }
      catch
      { 
      }

      return sSN;
    }

    private static string getDiskDrive_Signature()
    {
      string sSign = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection diskDrives = mc.GetInstances();

        foreach (ManagementObject mo in diskDrives)
        {
          // Convert.ToString turns a null WMI value into an empty string, so the loop moves on to
          // the next drive.
          sSign = Convert.ToString(mo.Properties["Signature"].Value);
          if (sSign != null && sSign != string.Empty)
          {
            break;
          }
        }
      }
      catch
      { 
      }

      return sSign;
    }

    private static string getDiskDrive_DeviceID()
    {
      string sDevID = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection diskDrives = mc.GetInstances();

        foreach (ManagementObject mo in diskDrives)
        {
          // The first non-empty DeviceID, typically of the form \\.\PHYSICALDRIVE0, is the key
          // used to match Win32_PhysicalMedia by Tag.
          sDevID = Convert.ToString(mo.Properties["DeviceID"].Value);
          if (sDevID != null && sDevID != string.Empty)
          {
            break;
          }
        }
      }
      catch
      { 
      }

      return sDevID;
    }

    private static string getPhysicalMedia_SerialNumber()
    {
      string sSN = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_PhysicalMedia");
        ManagementObjectCollection phyMedias = mc.GetInstances();

        foreach (ManagementObject mo in phyMedias)
        {
          sSN = Convert.ToString(mo.Properties["SerialNumber"].Value);
          if (sSN != null && sSN != string.Empty)
          {
            break;
          }
        }
      }
      catch
      { 
      }

      return sSN;
    }

    /// <summary>
    /// Matches Win32_PhysicalMedia entries whose Tag equals the disk DeviceID. The first match with
    /// a non-empty serial ends the loop. If a match has an empty serial, the search continues.
    /// </summary>
    private static string getPhysicalMedia_SerialNumber_byDeviceID(string deviceID)
    {
      string sSN = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_PhysicalMedia");
        ManagementObjectCollection phyMedias = mc.GetInstances();

        foreach (ManagementObject mo in phyMedias)
        {
          if (Convert.ToString(mo.Properties["Tag"].Value) == deviceID)
          {
            sSN = Convert.ToString(mo.Properties["SerialNumber"].Value);
            if (sSN != null && sSN != string.Empty)
            {
              break;
            }
          }
        }
      }
      catch
      { 
      }

      return sSN;
    }

    #endregion
  }
}
