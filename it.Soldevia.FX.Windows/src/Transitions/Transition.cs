using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Transitions
{
    /// <summary>
    /// Animates numeric properties of an object from their current value to a destination value,
    /// one frame per timer tick, following the progress of an ITransitionType.
    /// </summary>
    public class Transition
    {
        #region Nested types
        public class Args : EventArgs
        {
        }

        private class TransitionedProperty
        {
            public object Target;
            public PropertyInfo Property;
            public double StartValue;
            public double DestinationValue;
        }
        #endregion

        #region Variables
        private ITransitionType mTransitionType;
        private List<TransitionedProperty> mProperties = new List<TransitionedProperty>();
        private Timer mTimer;
        #endregion

        public event EventHandler<Args> TransitionCompletedEvent;

        public Transition(ITransitionType transitionType)
        {
            mTransitionType = transitionType;
        }

        /// <summary>
        /// Registers a property (int, float or double) to move towards destinationValue.
        /// </summary>
        public void add(object target, string strPropertyName, object destinationValue)
        {
            PropertyInfo property = target.GetType().GetProperty(strPropertyName);
            if (property == null)
                throw new ArgumentException("Property '" + strPropertyName + "' not found on " + target.GetType().Name);

            TransitionedProperty info = new TransitionedProperty();
            info.Target = target;
            info.Property = property;
            info.DestinationValue = Convert.ToDouble(destinationValue);
            mProperties.Add(info);
        }

        /// <summary>
        /// Reads the start values and starts the frame timer.
        /// </summary>
        public void run()
        {
            // Start values are read here, not in add, so a property changed between the two starts
            // from its newer value.
            foreach (TransitionedProperty info in mProperties)
                info.StartValue = Convert.ToDouble(info.Property.GetValue(info.Target, null));

            // Resetting the frame lets the same transition type be run again from the beginning.
            mTransitionType.CurrentFrame = 0;
            mTimer = new Timer();
            mTimer.Interval = mTransitionType.Interval;
            mTimer.Tick += new EventHandler(onTimerTick);
            mTimer.Start();
        }

        private void onTimerTick(object sender, EventArgs e)
        {
            double dPercentage;
            bool bCompleted;
            mTransitionType.onTimer(out dPercentage, out bCompleted);

            foreach (TransitionedProperty info in mProperties)
            {
                // Linear mix by the percentage: start 10, destination 50, percentage 0.25 gives
                // 20.
                double value = info.StartValue + (info.DestinationValue - info.StartValue) * dPercentage;
                Type type = info.Property.PropertyType;
                // int values are rounded to the nearest whole number. Other types go through
                // Convert.ChangeType and must be IConvertible.
                object converted = (type == typeof(int)) ? (object)(int)Math.Round(value) : Convert.ChangeType(value, type);
                info.Property.SetValue(info.Target, converted, null);
            }

            // The frame for the final percentage is applied before the timer stops, so properties
            // end on that value.
            if (!bCompleted)
                return;

            // The timer is gone before the completion event, so a handler may call run again and
            // get a fresh timer.
            mTimer.Stop();
            mTimer.Dispose();
            mTimer = null;
            if (TransitionCompletedEvent != null)
                TransitionCompletedEvent(this, new Args());
        }
    }
}
