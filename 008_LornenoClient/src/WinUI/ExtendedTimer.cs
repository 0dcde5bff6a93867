/*
 * Adds a start-up delay to a periodic timer and raises ExtendedElapsed instead of relying on
 * Elapsed alone. A nonzero delay starts a separate internal timer at construction; its first tick
 * fires ExtendedElapsed once, enables this timer and then disposes itself. Ticks of this timer
 * reach subscribers only after bDueFlag is set. Each subscriber is called one by one and
 * marshalled to its own thread when it needs it.
 */
using System;
using System.ComponentModel;
using Lorneno.Common;

namespace Lorneno.Client.WinUI
{
    /// <summary>
    /// This class extend's the System.Timer class. Added delay properties
    /// </summary>
    public class ExtendedTimer : System.Timers.Timer 
    {
        public event System.Timers.ElapsedEventHandler ExtendedElapsed;

        /// <summary>
        /// Gates ExtendedElapsed: until it is true, this timer's own ticks are dropped.
        /// </summary>
        private bool bDueFlag = false;
        private System.Timers.Timer tmInternalTimer = null;
        /// <summary>
        /// Initializes a new instance of the ExtendedTimer class. Not started.
        /// </summary>
        public ExtendedTimer(double dueTime)
        {
            this.Enabled = false;
            // The delay counts from construction, not from Enable. For example, with dueTime 500
            // the first ExtendedElapsed comes about 500 ms after the constructor runs, and the
            // periodic ticks follow.
            if (dueTime != 0) 
            {
                tmInternalTimer = new System.Timers.Timer(dueTime);
                tmInternalTimer.Enabled = true;
                tmInternalTimer.Elapsed += new System.Timers.ElapsedEventHandler(tmInternalTimer_Elapsed);
                this.Elapsed += new System.Timers.ElapsedEventHandler(ExtendedTimer_Elapsed);
            }
            // With no delay the gate opens at once, so each tick fires ExtendedElapsed as soon as
            // the timer is enabled.
            if (dueTime == 0)
            {
                bDueFlag = true;
                this.Elapsed += new System.Timers.ElapsedEventHandler(ExtendedTimer_Elapsed);
            }
        }

        /// <summary>
        /// Enable or disable the timer
        /// </summary>
        public bool Enable
        {
            get { return base.Enabled; }
            set 
            { 
                this.Enabled = value;
                
                base.Enabled = value;
                // The internal timer is null once it has fired or been disposed, so this check
                // keeps the setter usable after that.
                if (tmInternalTimer != null)
                    tmInternalTimer.Enabled = value;
            }
        }

        /// <summary>
        /// Dispose the timer
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (tmInternalTimer != null) 
            {
                tmInternalTimer.Dispose();
                tmInternalTimer = null;
            }
        }

        private void ExtendedTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (bDueFlag)
                FireOnTimerElapsed(this, e);
        }
        private void tmInternalTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The flag must be set before the call below, or the due tick would be dropped by the
            // gate.
            bDueFlag = true;
            ExtendedTimer_Elapsed(sender, e);
            // Only here does a delayed timer start ticking on its own interval.
            this.Enable = true;
            tmInternalTimer.Elapsed -= new System.Timers.ElapsedEventHandler(tmInternalTimer_Elapsed);
            tmInternalTimer.Dispose();
            tmInternalTimer = null;
        }
        private void FireOnTimerElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (ExtendedElapsed != null)
                this.ProcessDelegate(ExtendedElapsed, new object[] { sender, e });
        }
        private void ProcessDelegate(Delegate del, params object[] args)
        {
            if (del == null)
                return;
            // Each handler is called on its own, so one that throws does not stop the others.
            Delegate[] delegates = del.GetInvocationList();
            foreach (Delegate d in delegates)
                this.InvokeDelegate(d, args);
        }
        private void InvokeDelegate(Delegate del, object[] args)
        {
            try
            {
                // Targets such as UI controls must be called on their owning thread.
                ISynchronizeInvoke syncTarget = del.Target as ISynchronizeInvoke;
                if (syncTarget != null)
                {
                    if (!syncTarget.InvokeRequired)
                        del.DynamicInvoke(args);
                    else
                    {
                        try
                        {
                            syncTarget.Invoke(del, args);
                        }
                        catch (Exception ex)
                        {
                            ExceptionPublisher.Publish(ex);
                        }
                    }
                }
                else
                {
                    del.DynamicInvoke(args);
                }
            }
            catch (Exception inner)
            {
                // Handler exceptions are published here and do not reach the timer thread.
                ExceptionPublisher.Publish(inner);
            }
        }
    }
}
