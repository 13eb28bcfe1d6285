using ArchitectureLayer.Architecture;

namespace CD.PrintManager.Architecture
{
    /// <summary>
    /// Port of the print manager brick, consumed by the bricks that print (the ATV Logic editor's).
    /// </summary>
    public interface IPrintManagerPort : IFunctionalPort
    {
    }
}
