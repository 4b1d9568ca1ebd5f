namespace it.Soldevia.FX.Windows.Transitions
{
    /// <summary>
    /// Frame based progress of a transition: each timer tick asks for the percentage reached.
    /// </summary>
    public interface ITransitionType
    {
        void onTimer(out double dPercentage, out bool bCompleted);

        int CurrentFrame { get; set; }

        int TotalFrame { get; set; }

        int Interval { get; set; }
    }
}
