/*
 * A status panel that shows a read-only status line, a measurement progress bar, an analysis
 * progress bar and a row of file and multi counts. Worker code can call SetStatus, SetProgressMeas
 * and SetProgressAna from any thread, because each one hands the update to the UI thread when it
 * is needed. The constructor sets the thread culture before building the controls, then resets the
 * bars and sets tooltips and fonts. SetAnaLbl shows the count row only in ANABACK mode, and
 * IsEndDraw reports whether the analysis bar has reached its maximum.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

namespace xf074Appli
{
	/// <summary>
	/// 状態表示ユーザーコントロール
	/// </summary>
	public partial class User_Status : UserControl
	{

        #region ステータスバーアップデート
        /// <summary>
        /// These delegate types let SetStatus and the progress setters pass their update method to
        /// Control.Invoke.
        /// </summary>
        private delegate void delegate_ChangeStatus(string value);
        private delegate void delegate_UpdateProgressBar(int value);

        #endregion

        public void SetMeasBarMax(int value){
    		this.Meas_Progress.Maximum = value;
    	}

		public void SetAnaBarMax(int value){
    		this.Ana_Progress.Maximum = value;
		}
    	
		/// <summary>
		/// The count goes in FCnt_Lbl, with an 11-character limit. Longer text is cut to the part
		/// before the first "/", so "123456/789012" (13 characters) shows "123456". If that part is
		/// still over 11 characters, "#####" is shown.
		/// </summary>
		public void SetAnaFileCnt(string str){
			if(str.Length > 11){
    			string cnt = str.Substring(0,str.IndexOf("/"));
    			if(cnt.Length > 11){
    				this.FCnt_Lbl.Text = "#####";
    			}else{
	    			this.FCnt_Lbl.Text = cnt;
    			}
    		}else{
	    		this.FCnt_Lbl.Text = str;
			}
		}
		/// <summary>
		/// This works like SetAnaFileCnt, but with a 5-character limit for MCnt_Lbl. For example,
		/// "12/345" (6 characters) shows "12", and "123456/7" leaves "123456", which is over 5
		/// characters, so it shows "#####".
		/// </summary>
		public void SetMultiCnt(string str){
			if(str.Length > 5){
    			string cnt = str.Substring(0,str.IndexOf("/"));
    			if(cnt.Length > 5){
	    			this.MCnt_Lbl.Text = "#####";
    			}else{
	    			this.MCnt_Lbl.Text = cnt;
    			}
    		}else{
	    		this.MCnt_Lbl.Text = str;
			}
		}
		public void SetCntLblVisible(bool enable){
			this.File_TblPanel.Visible = enable;
		}
		public void SetLblSingle(bool single){
    		if(single){
    			this.Multi_Lbl.Text = Properties.Resources.StrSingle;
    		}else{
    			this.Multi_Lbl.Text = Properties.Resources.StrMulti;
    		}
		}
		/// <summary>
		/// The file/multi count row is shown only in ANABACK measurement mode, with its
		/// Single/Multi caption taken from the Ana_Single setting. In any other mode the whole row
		/// is hidden.
		/// </summary>
		public void SetAnaLbl(){
    		if(Properties.Set_Cnt.Default.Meas_Mode == (int)Define.MEAS_MODE.ANABACK){
    			SetLblSingle(Properties.Set_Cnt.Default.Ana_Single);
     			SetCntLblVisible(true);
    			// Entering saved-data analysis clears the counts from any earlier run.
    			this.FCnt_Lbl.Text = this.MCnt_Lbl.Text = "";
    		}else{
     			SetCntLblVisible(false);
    		}
		}
		public User_Status()
		{
			// The culture has to be set before InitializeComponent, because ApplyResources picks
			// localized texts and layouts by CurrentUICulture. If the order were swapped, the
			// controls would load in the previous culture.
			CultureInfo ci = CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
    		Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = ci;
			InitializeComponent();
            InitControl();
			SetPopup_state();
			SetFont_state();
		}

    	//**************************************
    	// コントロール初期化
    	//	
    	//	引数:	なし
    	//	戻値:	なし
    	//**************************************
    	public void InitControl()
    	{
    		//プログレスバー初期化
    		this.Meas_Progress.Minimum = 0;
			// The bar maximums come from Define.ALL_NUM and the Ana_Repeat setting. SetMeasBarMax
			// and SetAnaBarMax can replace them later.
			this.Meas_Progress.Maximum = Define.ALL_NUM;
    		// A ProgressBar throws ArgumentOutOfRangeException when Value falls outside
    		// Minimum..Maximum, so the bar is reset to 0 inside the new range.
    		this.Meas_Progress.Value = 0;	//0
    		this.Ana_Progress.Minimum = 0;
			this.Ana_Progress.Maximum = Properties.Set_Cnt.Default.Ana_Repeat;
    		this.Ana_Progress.Value = 0;	//0

			//Message
    		this.Message_Lbl.Text = "";
    	}

        //**************************************
		// ポップアップメッセージを表示
		//	
		//	引数	:なし
		//	戻り値	:なし
		//**************************************
		private void SetPopup_state()
		{
			// Each label and the control beside it get the same tooltip, so hovering over either
			// one shows the text.
			this.toolTip_State.SetToolTip(this.Status_Lbl,Properties.Resources.TTMS_status);
			this.toolTip_State.SetToolTip(this.Status_Text,Properties.Resources.TTMS_status);
			
			this.toolTip_State.SetToolTip(this.MeasProg_Lbl,Properties.Resources.TTMS_SPmeas);
			this.toolTip_State.SetToolTip(this.Meas_Progress,Properties.Resources.TTMS_SPmeas);
			this.toolTip_State.SetToolTip(this.AnaProg_Lbl,Properties.Resources.TTMS_SPcalc);
			this.toolTip_State.SetToolTip(this.Ana_Progress,Properties.Resources.TTMS_SPcalc);
		}

		//**************************************
		//文字のフォントを変更
		//
		//	引数	:なし
		//	戻り値	:なし
		//**************************************
		private void SetFont_state()
		{
			//ラベル

			this.Status_Lbl.Font
			= this.Message_Lbl.Font
			= this.MeasProg_Lbl.Font
			= this.AnaProg_Lbl.Font
			= this.File_TblPanel.Font
			= this.Fileno_Lbl.Font
			= this.FCnt_Lbl.Font
			= this.Multi_Lbl.Font
			= this.MCnt_Lbl.Font
				= CommonTools.Tools.IsFontLanguage(10,false);
			// The status line uses size 15, against 10 for every label, so it stands out.
			this.Status_Text.Font = CommonTools.Tools.IsFontLanguage(15,false);
		}

        //**************************************
        // ステータス表示
        //	
        //	引数	:value
        //	戻り値	:なし
        //**************************************
        public void SetStatus(string value)
        {
            // InvokeRequired is true when the caller is not on the thread that created the
            // control. Invoke then blocks until the UI thread has run ChangeStatus.
            if (Status_Text.InvokeRequired)
            {
                //invokeで操作するメソッド指定
                delegate_ChangeStatus _delegate_ChangeStatus = new delegate_ChangeStatus(ChangeStatus);
                Status_Text.Invoke(_delegate_ChangeStatus, new object[] { value });
            }
            else
            {
                Status_Text.Text = value;
            }
        }

        private void ChangeStatus(string value)
        {
            Status_Text.Text = value;
        }


        //**************************************
        // Meas ProgressBarUpdate
        //	
        //	引数:	value
        //	戻値:	なし
        //**************************************
        public void SetProgressMeas(int value)
        {
            // The value must lie within the bar's Minimum..Maximum range, on either path, or
            // setting it throws.
            if (Meas_Progress.InvokeRequired)
            {
                //invokeで操作するメソッド指定
                delegate_UpdateProgressBar _delegate_UpdateProgressBar = new delegate_UpdateProgressBar(UpdateMeasProgress);
                Meas_Progress.Invoke(_delegate_UpdateProgressBar, new object[] { value });
            }
            else
            {
                Meas_Progress.Value = value;
            }
        }

        //**************************************
        // Ana ProgressBarUpdate
        //	
        //	引数:	value
        //	戻値:	なし
        //**************************************
        public void SetProgressAna(int value)
        {
            if (Ana_Progress.InvokeRequired)
            {
                //invokeで操作するメソッド指定
                delegate_UpdateProgressBar _delegate_UpdateProgressBar = new delegate_UpdateProgressBar(UpdateAnaProgress);
                Ana_Progress.Invoke(_delegate_UpdateProgressBar, new object[] { value });
            }
            else
            {
                Ana_Progress.Value = value;
            }
        }

        //**************************************
        // Meas Progress Update
        //	
        //	引数	:value
        //	戻り値	:なし
        //**************************************
        private void UpdateMeasProgress(int value)
        {
            Meas_Progress.Value = value;
        }

        //**************************************
        // Ana Progress Update
        //	
        //	引数	:value
        //	戻り値	:なし
        //**************************************
        private void UpdateAnaProgress(int value)
        {
            Ana_Progress.Value = value;
        }

        //**************************************
        // 描画終了Check
        //  
        //  引数　：なし
        //  戻値　：true 終了 false終了してない   
        //**************************************
        public bool IsEndDraw()
        {
            // The check is >= rather than ==. If Ana_Repeat is 0, Maximum is 0, so the freshly
            // reset Value of 0 already counts as finished.
            if (Ana_Progress.Value >= Ana_Progress.Maximum) { return true; }
            return false;
        }
    }
}
