/*
 * Timer holding an action, cron strings, an enabled flag, an expiry time, a delay and settings,
 * with value equality over all of these except Delay.
 */
namespace Zenbeto.HappyHome20.ObjModel.ObjModel
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Action = Zenbeto.HappyHome20.ObjModel.Action;

    public class Timer
    {
        public Action Action { get; set; }
        public IEnumerable<string> Crons { get; set; }
        public bool Enabled { get; set; }
        public DateTime Expire { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Action, Crons and Settings go through EqualityComparer&lt;T&gt;.Default, which calls
        /// each object's own Equals. List&lt;Setting&gt; does not override Equals, so two Settings
        /// lists match only when they are the same instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is Timer timer &&
                   EqualityComparer<Action>.Default.Equals(this.Action, timer.Action) &&
                   EqualityComparer<IEnumerable<string>>.Default.Equals(this.Crons, timer.Crons) &&
                   this.Enabled == timer.Enabled &&
                   this.Expire == timer.Expire &&
                   this.Name == timer.Name &&
                   EqualityComparer<List<Setting>>.Default.Equals(this.Settings, timer.Settings);
        }

        public override int GetHashCode()
        {
            // Seeded multiply-and-add hash over the same six members that Equals uses. Products
            // overflow and wrap in the default unchecked context, and null members hash to 0.
            var hashCode = -1634666221;
            hashCode = hashCode * -1521134295 + EqualityComparer<Action>.Default.GetHashCode(this.Action);
            hashCode = hashCode * -1521134295 + EqualityComparer<IEnumerable<string>>.Default.GetHashCode(this.Crons);
            hashCode = hashCode * -1521134295 + this.Enabled.GetHashCode();
            hashCode = hashCode * -1521134295 + this.Expire.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
            hashCode = hashCode * -1521134295 + EqualityComparer<List<Setting>>.Default.GetHashCode(this.Settings);
            return hashCode;
        }

        /// <summary>
        /// Delay is left out of Equals and GetHashCode, so timers that differ only in Delay compare
        /// equal.
        /// </summary>
        public double Delay { get; set; }

        public List<Setting> Settings { get; set; }
    }
}
