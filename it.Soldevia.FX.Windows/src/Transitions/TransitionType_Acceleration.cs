/*
 * A frame-counted ease-in transition: each timer tick reports the completed fraction as the square
 * of elapsed frames over total frames, so the change starts slow and speeds up, and it signals
 * completion once the last frame is reached.
 */
namespace it.Soldevia.FX.Windows.Transitions
{
    public class TransitionType_Acceleration : ITransitionType
    {
        #region " local variables "

            private int mCurrentFrame;
            private int mTotalFrame;
            private int mInterval;

        #endregion

        #region " custom methods "

            public TransitionType_Acceleration(int totalFrame, int interval)
            {
                TotalFrame = totalFrame;
                Interval = interval;
            }

            /// <summary>
            /// Example with TotalFrame 10: frame 0 gives 0, frame 5 gives 0.25, and frame 10 gives
            /// t = 1, which reports 1 and completed. The frame counter advances after the
            /// calculation, so the first call reports 0.
            /// </summary>
            public void onTimer(out double dPercentage, out bool bCompleted)
            {
                double t = (double)mCurrentFrame / (double)mTotalFrame;
                dPercentage = t * t;
                if (t >= 1) {
                    dPercentage = 1;
                    bCompleted = true;
                } else {
                    bCompleted = false;
                }

                // at the end .. all internals are done so increment frame now
                mCurrentFrame++;
            }

        #endregion

        #region " get / set "

            public int CurrentFrame
            {
                get
                {
                    return mCurrentFrame;
                }
                set
                {
                    mCurrentFrame = value;
                }
            }

            public int TotalFrame
            {
                get
                {
                    return mTotalFrame;
                }
                set
                {
                    // Zero is replaced by 5 so that onTimer never divides by zero.
                    if (value == 0)
                        mTotalFrame = 5;
                    else
                        mTotalFrame = value;
                }
            }

            public int Interval
            {
                get
                {
                    return mInterval;
                }
                set
                {
                    // The interval is kept at 10 or more; a value of 4 becomes 10.
                    if (value < 10)
                        mInterval = 10;
                    else
                        mInterval = value;
                }
            }

        #endregion

    }
}
