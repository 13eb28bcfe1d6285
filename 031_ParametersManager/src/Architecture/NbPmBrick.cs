/*
 * Holds one public, mutable static counter that starts at zero; nothing here changes it.
 */
namespace ParametersManager.Architecture
{
    public static class NbPmBrick
    {
        public static int NUMBER_OF_PM_BRICKS = 0;
    }
}
