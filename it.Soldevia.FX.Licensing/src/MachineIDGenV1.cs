/*
 * Builds a version-one machine identifier with the same layout and placeholders as the
 * version-zero builder, but chooses the disk through physical media first. It takes the first
 * Win32_PhysicalMedia entry whose MediaType is a fixed hard disk and reads the drive with the
 * matching DeviceID. If no such entry exists, it uses the first Win32_DiskDrive and the medium
 * tagged with that drive's DeviceID. The string is computed on the first read of MachineID and
 * cached per instance. Failed queries leave empty fields, and those become placeholders.
 */
using System;
using System.Linq;
using System.Management;
using System.Text;

namespace it.Soldevia.FX.Licensing
{
  internal class MachineIDGenV1 
  {
    #region Members & Structures
    /// <summary>
    /// Null or empty means the identifier has not been computed yet.
    /// </summary>
    string machineID;

    struct diskDrive
    {
      public string SN;
      public string Signature;
      public string DeviceID;
    }

    struct physicalMedia
    {
      public string SN;
      public string Tag;
      public Int32 MediaType;
    }
    #endregion

    #region Properties
    public string MachineID
    {
      get
      {
        // calcMachineID always produces a non-empty string, so the computation runs once per
        // instance.
        if (null == machineID || "" == machineID) calcMachineID();
        return machineID;
      }
    }
    #endregion

    #region Constructor
    public MachineIDGenV1()
    {
    }
    #endregion

    #region Methods
    public string GetMachineID()
    {
      return this.MachineID;
    }
    #endregion

    #region Private Methods
    private void calcMachineID()
    {
      string cpuId = getCPUId();
      string mbSN = getMotherBoard_SerialNumber();

      ManagementObjectCollection mocDD = null;
      // If a query fails, its collection stays null. The helpers below catch the resulting
      // exception and return empty structs or false.
      try
      {
        ManagementClass mcDD = new ManagementClass("Win32_DiskDrive");
        mocDD = mcDD.GetInstances();
      }
      catch
      {
      }

      ManagementObjectCollection mocPM = null;
      try
      {
        ManagementClass mcPM = new ManagementClass("Win32_PhysicalMedia");
        mocPM = mcPM.GetInstances();
      }
      catch
      {
      }

      diskDrive dd;
      physicalMedia pm;

      // A fixed hard disk from Win32_PhysicalMedia takes precedence, and its Tag then selects the
      // disk drive.
      if (getPhysicalMedia_firstHardDisk(mocPM, out pm))
      {
        // If no drive has that DeviceID, dd stays empty and its fields become placeholders.
        dd = getDiskDrive_byDeviceID(mocDD, pm.Tag);
      }
      else
      {
        // no hard disc found with physical media
        // get the first disk drive
        dd = getDiskDrive0(mocDD);
        // get the physical media for the disk drive
        getPhysicalMedia_byTag(mocPM, dd.DeviceID, out pm);
      }

      // dd and pm are structs, so the placeholders change only these local copies.
      if (null == cpuId || "" == cpuId) cpuId = "XXXXXXXX";
      if (null == mbSN || "" == mbSN) mbSN = "YYYYYYYY";
      if (null == dd.SN || "" == dd.SN) dd.SN = "ZZZZZZZZ";
      if (null == dd.Signature || "" == dd.Signature) dd.Signature = "JJJJJJJJ";
      if (null == pm.SN || "" == pm.SN) pm.SN = "KKKKKKKK";

      // The layout matches the version-zero builder. When every query fails, this gives
      // {1::XXXXXXXX::YYYYYYYY::ZZZZZZZZ::JJJJJJJJ::KKKKKKKK}.
      StringBuilder sb = new StringBuilder();

      sb.Append("{");
      sb.Append("");
      sb.Append("1");
      sb.Append("::");
      sb.Append(cpuId);
      sb.Append("::");
      sb.Append(mbSN);
      sb.Append("::");
      sb.Append(dd.SN);
      sb.Append("::");
      sb.Append(dd.Signature);
      sb.Append("::");
      sb.Append(pm.SN);
      sb.Append("");
      sb.Append("}");

      machineID = sb.ToString();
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
          // Only central processors count; the first non-empty ProcessorId ends the loop.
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
    /// Takes the drive at the head of the enumeration. A null collection throws inside the try, and
    /// the method then returns an empty struct.
    /// </summary>
    private diskDrive getDiskDrive0(ManagementObjectCollection mocDD)
    {
      diskDrive dd = new diskDrive();

      try
      {
        ManagementObjectCollection.ManagementObjectEnumerator moeDD =
            mocDD.GetEnumerator();
        moeDD.MoveNext();
        ManagementObject dd0 = (ManagementObject)moeDD.Current;
        dd = getDiskDrive(dd0);
      }
      catch
      { 
      }

      return dd;
    }

    /// <summary>
    /// Queries Win32_DiskDrive and copies the drive whose DeviceID equals deviceID; there is no
    /// break, so the last match wins. A null deviceID matches nothing, because Convert.ToString
    /// gives an empty string rather than null.
    /// </summary>
    private diskDrive getDiskDrive_byDeviceID(ManagementObjectCollection mocDD, string deviceID)
    {
      diskDrive dd = new diskDrive();
      
      try
      {
        ManagementClass mc = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection diskDrives = mc.GetInstances();

        foreach (ManagementObject mo in diskDrives)
        {
          string devID = Convert.ToString(mo.Properties["DeviceID"].Value);
          if (deviceID == devID)
          {
            dd = getDiskDrive(mo);
          }
        }
      }
      catch
      { 
      }

      return dd;
    }

    /// <summary>
    /// Each property is read in its own try, so a failure on one property still lets the others be
    /// filled.
    /// </summary>
    private static diskDrive getDiskDrive(ManagementObject moDD)
    {
      diskDrive dd = new diskDrive();
      
      try
      {
        dd.SN = Convert.ToString(moDD.Properties["SerialNumber"].Value);
      }
      catch
      { 
      }

      try
      {
        dd.Signature = Convert.ToString(moDD.Properties["Signature"].Value);
      }
      catch
      { 
      }

      try
      {
        dd.DeviceID = Convert.ToString(moDD.Properties["DeviceID"].Value);
      }
      catch
      { 
      }

      return dd;
    }

    /// <summary>
    /// Returns the first non-empty SerialNumber across all drives, or the last value read when no
    /// drive has one.
    /// </summary>
    private static string getDiskDrive_SerialNumber()
    {
      string sSN = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection diskDrives = mc.GetInstances();

        foreach (ManagementObject mo in diskDrives)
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
    /// Same first-non-empty rule as the serial lookup, applied to Signature.
    /// </summary>
    private static string getDiskDrive_Signature()
    {
      string sSign = string.Empty;
      try
      {
        ManagementClass mc = new ManagementClass("Win32_DiskDrive");
        ManagementObjectCollection diskDrives = mc.GetInstances();

        foreach (ManagementObject mo in diskDrives)
        {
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

    /// <summary>
    /// Returns true at the first entry whose MediaType equals PhysicalMediaType.FixedHardDisk, even
    /// when that entry's SerialNumber is empty. On false, pm is an empty struct.
    /// </summary>
    private bool getPhysicalMedia_firstHardDisk(ManagementObjectCollection mocPM,
                                                out physicalMedia pm)
    {
      pm = new physicalMedia();
      try
      {
        foreach (ManagementObject mo in mocPM)
        {
          if (Convert.ToInt32(mo.Properties["MediaType"].Value) ==
              (int)PhysicalMediaType.FixedHardDisk)
          {
            pm.SN = Convert.ToString(mo.Properties["SerialNumber"].Value);
            pm.Tag = Convert.ToString(mo.Properties["Tag"].Value);
            pm.MediaType = (int)PhysicalMediaType.FixedHardDisk;

            return true;
          }
        }
      }
      catch
      { 
      }

      return false;
    }

    /// <summary>
    /// Matches Tag exactly. When nothing matches, pm stays empty and calcMachineID ends up with the
    /// KKKKKKKK placeholder.
    /// </summary>
    private bool getPhysicalMedia_byTag(ManagementObjectCollection mocPM,
                                        string tag, out physicalMedia pm)
    {
      pm = new physicalMedia();
      try
      {
        foreach (ManagementObject mo in mocPM)
        {
          if (Convert.ToString(mo.Properties["Tag"].Value) == tag)
          {
            pm.SN = Convert.ToString(mo.Properties["SerialNumber"].Value);
            pm.Tag = tag;
            pm.MediaType = Convert.ToInt32(mo.Properties["MediaType"].Value);

            return true;
          }
        }
      }
      catch
      { 
      }

      return false;
    }

    #endregion
  }
}
