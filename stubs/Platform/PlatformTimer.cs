// Stand-in for the phone platform layer, which is not part of this repository: a timer on System.Threading.Timer.
using System;
using System.Threading;

namespace Brimeto.Ems.Platform
{
    internal class PlatformTimer : ITimer
    {
        private readonly Timer timer;

        public PlatformTimer(Timer timer)
        {
            this.timer = timer;
        }

        public bool Change(TimeSpan dueTime, TimeSpan period)
        {
            return timer.Change(dueTime, period);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
