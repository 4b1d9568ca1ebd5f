/*
 * Linear transition timing: each timer tick reports the fraction of frames elapsed and whether the
 * transition has finished.
 */
namespace it.Soldevia.FX.Windows.Transitions
{
	public class TransitionType_Linear : ITransitionType
	{
		private int mCurrentFrame;
		private int mTotalFrame;
		private int mInterval;
		
		public TransitionType_Linear(int totalFrame, int interval)
		{
			TotalFrame = totalFrame;
			Interval = interval;
		}

		public void onTimer(out double dPercentage, out bool bCompleted)
		{
			// The fraction is taken before the increment, so TotalFrame 4 yields 0, 0.25, 0.5,
			// 0.75, then 1 with completion.
			dPercentage = (double)mCurrentFrame / mTotalFrame;

			if( dPercentage >= 1 )
			{
				dPercentage = 1;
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

		/// <summary>
		/// 總共的Frame數量，也就是轉場動畫總共切換多少次
		/// </summary>
		public int TotalFrame 
		{
			get { return mTotalFrame; }
			set
			{
				// Zero becomes 5 frames, which also keeps onTimer from dividing by zero.
				if (value == 0)
					mTotalFrame = 5;
				else
					mTotalFrame = value;
			}
		}

		/// <summary>
		/// 兩個frame中所間隔的時間
		/// </summary>
		public int Interval
		{
			get { return mInterval; }
			set 
			{
				if( value < 10 )
					mInterval = 10;
				else
					mInterval = value;
			}
		}
	}
}
