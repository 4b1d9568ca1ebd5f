/*
 * Names the media codes 0, 1 and 28–30; other integers still cast, without a name.
 */
namespace it.Soldevia.FX.Licensing
{
  // Win32_PhysicalMedia.MediaType (CIM_PhysicalMedia)
  public enum PhysicalMediaType
  {
    Unknown = 0,
    Other = 1,
    FloppyDiskette = 28,
    FixedHardDisk = 29,
    MemoryCard = 30
  }
}
