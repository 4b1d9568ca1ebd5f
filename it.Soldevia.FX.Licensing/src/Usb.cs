using System;
using System.Management;

namespace it.Soldevia.FX.Licensing
{
  public static class Usb
  {
    public class USBDevice
    {
      public string DriveLetter { get; internal set; }
      public string SerialNumber { get; internal set; }
    }

    // The serial of a USB disk is the last part of its PNP device id (USBSTOR\DISK&VEN_..\<serial>&0).
    public static USBDevice FindDriveLetter(string driveLetter)
    {
      USBDevice dev = new USBDevice();
      dev.DriveLetter = driveLetter;
      dev.SerialNumber = string.Empty;
      string safeDriveLetter = (driveLetter ?? string.Empty).Replace(@"\", @"\\").Replace("'", @"\'");
      using (ManagementObjectSearcher partitionSearcher = new ManagementObjectSearcher
        (@"SELECT * FROM Win32_LogicalDisk WHERE DeviceID='" + safeDriveLetter + @"'"))
      {
        foreach (ManagementObject partition in partitionSearcher.Get())
        {
          foreach (ManagementObject diskPartition in partition.GetRelated("Win32_DiskPartition"))
          {
            foreach (ManagementObject drive in diskPartition.GetRelated("Win32_DiskDrive"))
            {
              string pnp = Convert.ToString(drive["PNPDeviceID"]);
              string serial = pnp.Substring(pnp.LastIndexOf('\\') + 1);
              int amp = serial.IndexOf('&');
              dev.SerialNumber = amp > 0 ? serial.Substring(0, amp) : serial;
            }
          }
        }
      }
      return dev;
    }
  }
}
