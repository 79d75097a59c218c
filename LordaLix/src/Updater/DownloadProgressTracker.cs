using System;
using System.Collections.Generic;

namespace LordaLix.Updater
{
    /// <summary>
    /// The download speed of the installer, averaged over the progress reports of the last
    /// window of time, and the download's size in MB.
    /// </summary>
    internal class DownloadProgressTracker
    {
        private readonly TimeSpan _window;
        private readonly Queue<KeyValuePair<DateTime, long>> _samples = new Queue<KeyValuePair<DateTime, long>>();
        private int _sizeMb;

        internal DownloadProgressTracker(int sizeMb, TimeSpan window)
        {
            _sizeMb = sizeMb;
            _window = window;
        }

        internal int GetSize() => _sizeMb;

        internal void SetSize(int sizeMb) => _sizeMb = sizeMb;

        internal void SetProgress(long bytesReceived, long totalBytes)
        {
            DateTime now = DateTime.UtcNow;
            _samples.Enqueue(new KeyValuePair<DateTime, long>(now, bytesReceived));
            // At least two samples are always kept, even when they are older than the window, so a
            // speed can still be computed after a pause in reports.
            while (_samples.Count > 2 && now - _samples.Peek().Key > _window)
                _samples.Dequeue();
        }

        internal double GetBytesPerSecond()
        {
            if (_samples.Count < 2)
                return 0;
            KeyValuePair<DateTime, long> first = _samples.Peek();
            KeyValuePair<DateTime, long> last = default;
            foreach (KeyValuePair<DateTime, long> sample in _samples)
                last = sample;
            double seconds = (last.Key - first.Key).TotalSeconds;
            // The speed is the byte difference between the oldest and newest sample divided by
            // their time gap. For example, 3,000,000 bytes over 2 s gives 1,500,000 B/s. A zero or
            // negative gap gives 0.
            return seconds <= 0 ? 0 : (last.Value - first.Value) / seconds;
        }

        /// <summary>The speed as "1.2 MB/s", "340 KB/s" or "12 B/s".</summary>
        internal string GetBytesPerSecondString()
        {
            double speed = GetBytesPerSecond();
            // Decimal units (1000, not 1024) are used. For example, 1,500,000 B/s shows as "1.5
            // MB/s" and 340,000 shows as "340 KB/s".
            if (speed >= 1000000)
                return (speed / 1000000).ToString("0.0") + " MB/s";
            if (speed >= 1000)
                return (speed / 1000).ToString("0") + " KB/s";
            return speed.ToString("0") + " B/s";
        }
    }
}
