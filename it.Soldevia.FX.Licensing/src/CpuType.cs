/*
 * Names processor-type codes 1 to 6; other integers still cast, without a name.
 */
namespace it.Soldevia.FX.Licensing
{
  // Win32_Processor.ProcessorType
  public enum CpuType
  {
    Other = 1,
    Unknown = 2,
    CentralProcessor = 3,
    MathProcessor = 4,
    DSPProcessor = 5,
    VideoProcessor = 6
  }
}
