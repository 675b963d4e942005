// Stand-in for the Timers library: the scripts only name Timer as a field type.
namespace Timers
{
    public class Timer
    {
    }
}
