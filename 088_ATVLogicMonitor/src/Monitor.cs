/*
 * Declares an empty Monitor class with no members or behavior.
 */
namespace ATVLogicMonitor
{
    public class Monitor
    {
    }
}
