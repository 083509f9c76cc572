/*
 * Wraps two System.Threading.Timer callbacks that push analysis status onto Form_main. These
 * callbacks run on thread-pool threads, not the form's thread. Progress_Timer reports
 * scan.AnaProgCnt once a second. Analysis_Timer flips the status text every five seconds.
 */
using System.Threading;

//進行状態のメッセージ表示
namespace Measurement
{
    internal class Progress_Timer
    {
        private xf074Appli.Form_main f_main;
        private Timer _timer;

        public Progress_Timer(xf074Appli.Form_main form)
        {
            this.f_main = form;
            this._timer = new Timer(TimerProc);
        }

        public void TimerProc(object state)
        {
            f_main.State.SetProgressAna(f_main.scan.AnaProgCnt);
        }

        public void TimerStart()
        {
            // The counter is reset before the first tick, which fires immediately with dueTime 0.
            f_main.scan.AnaProgCnt = 0;
            _timer.Change(0, 1000);
        }

        public void TimerStop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
            // Unless drawing has ended, the progress is forced to the full repeat count so the
            // display finishes at 100 percent.
            if (!f_main.State.IsEndDraw())
            {
                f_main.State.SetProgressAna(xf074Appli.Properties.Set_Cnt.Default.Ana_Repeat);
            }
        }
    };

    internal class Analysis_Timer
    {
        private xf074Appli.Form_main f_main;
        private Timer _timer;
        private bool disp_flg;

        public Analysis_Timer(xf074Appli.Form_main form)
        {
            this.f_main = form;
            this.disp_flg = false;
            this._timer = new Timer(TimerProc);
        }

        public void TimerProc(object state)
        {
            if(disp_flg)
            {
                // Shows the 1-based run number capped at the total. For example, AnaProgCnt 2 with
                // Ana_Repeat 5 gives "3/5", and AnaProgCnt 5 stays "5/5".
                int Wcnt = f_main.scan.AnaProgCnt + 1;
                if (Wcnt > xf074Appli.Properties.Set_Cnt.Default.Ana_Repeat)
                {
                    Wcnt = xf074Appli.Properties.Set_Cnt.Default.Ana_Repeat;
                }
                string Wstr = Wcnt.ToString() + "/" + xf074Appli.Properties.Set_Cnt.Default.Ana_Repeat.ToString();
                f_main.State.SetStatus(Wstr);
                disp_flg = false;
                return;
            }
            // Alternate ticks show the analysis text and set disp_flg, so the count string appears
            // on the following tick.
            f_main.State.SetStatus(xf074Appli.Properties.Resources.StrAnalysis);
            disp_flg = true;
        }

        public void TimerStart()
        {
            _timer.Change(0, 5000);
        }

        public void TimerStop()
        {
            _timer.Change(Timeout.Infinite, Timeout.Infinite);
        }
    };
}
