/*
 * Produces ease-in/ease-out progress values frame by frame: each onTimer call turns
 * CurrentFrame/TotalFrame into a linear fraction, maps it through
 * Utility.convertLinearToEaseInEaseOut, and then advances the frame.
 */
namespace it.Soldevia.FX.Windows.Transitions
{
    // Classe che rende gli spostamenti in EASE-IN/EASE-OUT
    public class TransitionType_EaseInEaseOut : ITransitionType
    {
        #region Variabili
        private int mCurrentFrame;
        private int mTotalFrame;
        private int mInterval;
        #endregion

        #region Costruttore
        public TransitionType_EaseInEaseOut(int totalFrame, int interval)
        {
            TotalFrame  = totalFrame;
            Interval    = interval;
        }
        #endregion

        #region ITransitionType Members

        public void onTimer(out double dPercentage, out bool bCompleted)
        {
            double dLinearPercentage = (double)mCurrentFrame / (double)mTotalFrame;
            dPercentage = Utility.convertLinearToEaseInEaseOut(dLinearPercentage);
            // Once the linear fraction reaches 1, the result is forced to exactly 1.0 and
            // completion is reported; with TotalFrame 5, calls at frames 0 to 4 report not
            // completed and the sixth call, at frame 5, completes.
            if (dLinearPercentage >= 1.0)
            {
                dPercentage = 1.0;
                bCompleted = true;
            }
            else
            {
                bCompleted = false;
            }
            mCurrentFrame++;
        }

        public int CurrentFrame
        {
            get { return mCurrentFrame; }
            set { mCurrentFrame = value; }
        }

        public int TotalFrame
        {
            get { return mTotalFrame; }
            set {
                // Zero becomes 5, so the frame division in onTimer never divides by zero.
                if (value == 0) mTotalFrame = 5; else mTotalFrame = value; 
            }
        }

        public int Interval
        {
            get { return mInterval; }
            set {
                // Intervals under 10 are raised to 10.
                if (value < 10) mInterval = 10; else mInterval = value; 
            }
        }
        #endregion
    }
}
