/*
 * ThmMonthView wraps a docked MonthCalendar using the theme's default font and exposes its
 * selection. SelectionMode limits how many days can be picked. When the user selects dates, the
 * calendar's DateSelected event is passed on as SelectionChanged, raised by this control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms.Calendar
{
    /// <summary>
    /// Month calendar: the user picks a day (or a range in Manual mode) and
    /// SelectionChanged is raised with the choice in SelectionStart.
    /// </summary>
    [ToolboxItem(true)]
    [DefaultEvent("SelectionChanged")]
    public class ThmMonthView : Control
    {
        public enum MonthViewSelection
        {
            Manual,
            Day
        }

        public event EventHandler SelectionChanged;

        private MonthCalendar mCalendar;
        private MonthViewSelection mSelectionMode = MonthViewSelection.Manual;

        public ThmMonthView()
        {
            mCalendar = new MonthCalendar();
            mCalendar.Dock = DockStyle.Fill;
            mCalendar.Font = ThemeManager.GetDefaultFont();
            mCalendar.DateSelected += new DateRangeEventHandler(mCalendar_DateSelected);
            Controls.Add(mCalendar);
        }

        [DefaultValue(MonthViewSelection.Manual)]
        public MonthViewSelection SelectionMode
        {
            get { return mSelectionMode; }
            set
            {
                mSelectionMode = value;
                // Day allows one date; Manual allows a range of up to 31 days.
                mCalendar.MaxSelectionCount = value == MonthViewSelection.Day ? 1 : 31;
            }
        }

        [Browsable(false)]
        public DateTime SelectionStart
        {
            get { return mCalendar.SelectionStart; }
            // SetDate selects a single date; the getter returns only the first day of the current
            // range.
            set { mCalendar.SetDate(value); }
        }

        void mCalendar_DateSelected(object sender, DateRangeEventArgs e)
        {
            // The event carries no dates, so handlers read SelectionStart from the sender, which
            // is this control and not the inner calendar.
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }
    }
}
