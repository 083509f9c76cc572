/*
 * Drives one resistance meter over an RS-232C link with text commands and replies, and records the
 * results in meas_data. OpenInterface creates the link and runs Initialise, which reads the *IDN?
 * reply and sends the setup batch built by InitMeasSet. Every later device exchange goes through
 * SendQueryMsg, which leaves the reply in receiveBuf for the caller to parse at once. The contact
 * checks step the scanner terminal by terminal through JudgContact and ContactMeasurable, and the
 * bit masks they write are read later by SearchAutoRange and GetRData to skip failed terminals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using xf074Appli;
using Properties = xf074Appli.Properties;

namespace Measurement
{
	/// <summary>
	/// All instance methods share intf, receiveBuf and errorMsg, so two overlapping calls on one
	/// instance would overwrite each other's reply before it is parsed.
	/// </summary>
	public class Conf_Query : Measure
	{
		#region private variable

		/// <summary>
		/// Built anew by each OpenInterface call and null until then; every method that sends a
		/// command uses it, so OpenInterface must succeed first.
		/// </summary>
		Communication.Communication intf;

		/// <summary>
		/// Reply text of the latest successful query, or an empty string after a failed one;
		/// callers read it through ReceiveBuf straight after the call that filled it.
		/// </summary>
		protected string receiveBuf;
		/// <summary>
		/// Set only on failure, from intf.ErrMsg; later successful calls leave the old text in
		/// place.
		/// </summary>
		private string errorMsg;
		#endregion

		#region property

		public string ReceiveBuf
		{
			get { return receiveBuf; }
		}
		public string ErrorMsg
		{
			get { return errorMsg; }
		}

		#endregion

		#region method

		/// <summary>
		/// インターフェースにアクセスするためのメソッド
		/// </summary>
		/// <param name="port">RS-232C Port name</param>
		/// <returns>インターフェースのオープンに成功したらTRUEを返す．</returns>
		public bool OpenInterface(string port)
		{
			// Each call builds a new RS_232C object and assigns it to intf, replacing the one from
			// any earlier call.
			intf=new Communication.RS_232C();
			// On failure the interface's own error text is kept so the caller can show it through
			// ErrorMsg.
			if(! intf.OpenInterface(port))
			{
				errorMsg = intf.ErrMsg;
				return false;
			}
			// The port counts as open only if the *IDN? exchange and the full setup sequence also
			// succeed. Otherwise the error text is taken from the interface and the port is
			// closed again.
			if (! Initialise()) {
				errorMsg = intf.ErrMsg;
				intf.CloseInterface();
				return false;
			}
			return true;
		}

		/// <summary>
		/// インターフェースを閉じるためのメソッド
		/// </summary>
		/// <returns>インターフェースをクローズするのに成功したら TRUEを返す．</returns>
		public bool CloseInterface()
		{
			// The result stays false when no interface was ever created, when the port is not
			// open, or when the stop command fails.
			bool ret = false;

			if (intf == null)
				return ret;

			// Nothing is sent to a port that is already closed, and false is returned in that
			// case.
			if (intf.IsOpen())
			{
				// Continuous triggering is stopped before the port closes. If that command fails,
				// the port is still closed and false is returned.
				if (!SendQueryMsg(":INIT:CONT OFF")) {
					intf.CloseInterface();
					return ret;
				}
                
				// Once the stop command has been accepted, the result is that of the close alone.
				ret = intf.CloseInterface();
			}
			return ret;
		}
        
        /// <summary>
        /// 戻り値のあるメッセージを送り，応答を受け取るメソッドです．
        /// </summary>
        /// <param name="strMsg">送信するメッセージ</param>
        /// <param name="msg">エラー時にMessageBoxで表示するかどうか</param>
        /// <param name="timeout">通信のタイムアウト(ms)</param>
        /// <returns>送信が成功したかどうか</returns>
		public bool SendQueryMsg(string strMsg, bool msg = true, Int64 timeout = 1000)
		{
			bool ret;

			// The timeout in milliseconds goes straight to the interface; on success the reply is
			// copied from intf.MsgBuf.
			ret = intf.SendQueryMsg(strMsg, timeout);
			if (ret)
			{
				//正常に送れたら
				receiveBuf = intf.MsgBuf;
			}
			else
			{
				//正常に送れなかったら
				receiveBuf = "";
				// receiveBuf is emptied just above so a parser cannot pick up the previous reply
				// after a failed query.
				errorMsg = intf.ErrMsg;
                // msg defaults to true, so each caller that omits it, including the batch
                // overload, gets a modal error box on failure; Initialise passes false for *IDN?
                // so no box appears there.
                if (msg)
                {
                    MessageBox.Show(errorMsg, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                }
			}
			
			return ret;
		}

        /// <summary>
        /// コマンドまたはクエリを一括でデバイスに送信する
        /// 途中でNGになったらFalseを返し終了する
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
		public bool SendQueryMsg(List<string> strMsg)
		{
			// Commands go out in list order and stop at the first failure; the ones sent before it
			// stay in effect on the instrument, and the failing one has already raised its own
			// error box through the default msg.
			for (int i = 0; i < strMsg.Count; i++)
			{	
			    if (!SendQueryMsg(strMsg[i])) {
					errorMsg = intf.ErrMsg;
					return false;	
				}
			}
			return true;
		}

        /// <summary>
        /// 初回の通信
        /// </summary>
		public bool Initialise()
		{
			// All three start empty so that a reply with fewer comma fields leaves the missing
			// ones blank in the saved settings.
			String model, serial, version;
			model = serial = version = "";
			// No dialog here on failure; OpenInterface takes the error text and closes the port.
			if (SendQueryMsg("*IDN?", false))
			{
				// The *IDN? reply is split into model, serial number and version before anything
				// else is sent.
				ConvertIdnToStr(ReceiveBuf, ref model, ref serial, ref version);

                // The identity fields are written to user settings and saved every time the link
                // is opened successfully.
                Properties.Settings.Default.RM3545Model = model;
                Properties.Settings.Default.RM3545Serial = serial;
                Properties.Settings.Default.RM3545Version = version;
                Properties.Settings.Default.Save();
			}
			else
			{
				return false;
			}
            
            //Notes：Zero以外のコマンドについては，RM3545では応答がないと通信エラーになるため，
            //確実に送るにはSendQueryMsgを使う
            
            //◆測定条件設定Page：Touch方式またはAutoStart有りの場合はこの時点では抵抗測定モードに設定しない
            if (Properties.Set_Cnt.Default.Meas_Contact || Properties.Set_Cnt.Default.Meas_AStart) {
                // false selects the two-wire setup; the four-wire measurement setup is sent later
                // by AutoStart or ContactCheck once the probe check has run.
                if (!InitMeasSet(false))
                {
                    return false;
                }
            }
            else
            {
                // Without contact or auto-start checks, the four-wire measurement setup is sent
                // straight away.
                if (!InitMeasSet(true))
                {
                    return false;
                }
            }

            return true;
		}

        /// <summary>
        /// *IDN?で返ってきた時の文字列をmodel (型式), serial (シリアル番号), version (バージョン)に分ける
        /// </summary>
        /// <param name="idn"></param>
        /// <param name="model"></param>
        /// <param name="serial"></param>
        /// <param name="version"></param>
        protected void ConvertIdnToStr(string idn, ref string model, ref string serial, ref string version)
        {
            // A reply such as "Maker,Model1,12345,V1.02" splits into four fields: field 0 is
            // ignored, model becomes "Model1", serial "12345" and version "1.02".
            string[] strIdn = idn.Split(',');

            // Each field is taken only if the split produced it; a missing field leaves the ref
            // argument as the caller passed it.
            if (strIdn.Length > 1)
            {
                model = strIdn[1];
            }
            if (strIdn.Length > 2)
            {
                serial = strIdn[2];
            }
            if (strIdn.Length > 3)
            {
                // Replace drops every 'V' character in the fourth field, not only a leading one.
                version = strIdn[3].Replace("V", "");
            }
        }

        /// <summary>
        /// 測定条件設定を行うための一連のコマンドを初期設定として送る．
        /// </summary>
        /// <returns></returns>
		private bool InitMeasSet(bool meas)
		{
			// The whole setup is collected into one list and sent through the batch overload, so
			// sending stops at the first command the instrument does not answer.
			List<string> commandList = new List<string>();
			commandList.Add(":SENS:CH 1");//:SENS:CH CH1
            // meas true builds the four-wire resistance setup; false builds the two-wire setup on
            // a fixed 100E+3 range that the contact and short/open checks start from.
            if (meas)
            {
                commandList.Add(":SENS:WIRE 4"); //:SENS:WIRE 4
                // With auto range off, the stored range index drives the current level, range
                // text, sample rate and delay; with it on, a fixed start range is set and
                // SearchAutoRange chooses the real one later.
                if (!Properties.Set_Cnt.Default.Meas_ARange)
                {
                    // Index 0 is the only range sent with low current; SearchAutoRange and
                    // RangeMeasurable switch the current at the same index.
                    if (Properties.Set_Cnt.Default.Meas_Range == 0)
                    {
                        commandList.Add(":SENS:RES:CURR LOW");
                    }
                    else
                    {
                        commandList.Add(":SENS:RES:CURR HIGH"); //:SENS:RES:CURR HIGH
                    }
                    // Meas_Range and Meas_Speed are used directly as indexes into Define.RANGE and
                    // Define.SPEED, so they must lie inside those arrays.
                    commandList.Add(":SENS:RES:RANG " + Define.RANGE[Properties.Set_Cnt.Default.Meas_Range]);
                    commandList.Add(":SAMP:RATE " + Define.SPEED[Properties.Set_Cnt.Default.Meas_Speed]);
                    // Ranges above RANGE_HIGH get a 0.2 s trigger delay so the high-resistance
                    // reading can settle. RangeMeasurable and SearchAutoRange switch this delay
                    // at the same boundary.
                    if (Properties.Set_Cnt.Default.Meas_Range > Define.RANGE_HIGH)
                    {
                        commandList.Add(":TRIG:DEL 0.200");//最大211E+6Ω測定時のため
                    }
                    else
                    {
                        commandList.Add(":TRIG:DEL 0.000");//:TRIG:DEL 0.000 
                    }
                }
                else
                {
                    // The search starts from RANGE_AUTOSTART at FAST rate with the long delay;
                    // SearchAutoRange later restores the stored sample rate.
                    commandList.Add(":SENS:RES:CURR HIGH");
                    commandList.Add(":SENS:RES:RANG " + Define.RANGE[Define.RANGE_AUTOSTART]);
                    commandList.Add(":SAMP:RATE FAST");
                    commandList.Add(":TRIG:DEL 0.200");//最大211E+6Ω測定時のため
                }
            }
            else
            {
                // Check2W relies on this state and raises only the range and delay for its open
                // checks.
                commandList.Add(":SENS:WIRE 2");
                commandList.Add(":SENS:RES:CURR HIGH"); //:SENS:RES:CURR HIGH
                commandList.Add(":SENS:RES:RANG 100E+3"); //:SENS:RES:RANG 100E+3
                commandList.Add(":SAMP:RATE FAST");
                commandList.Add(":TRIG:DEL 0.000");
            }
			// The rest of the list is the same for both setups, so every call resets channel,
			// scan, judgement, beep, display, trigger and I/O settings to one fixed state.
			commandList.Add(":TRIG:DEL:AUTO OFF");
			commandList.Add(":SENS:CH:STAT ON,1");//:SENS:CH:STAT ON, CH1
			commandList.Add(":SENS:SCAN:MODE OFF");//:SENS:SCAN:MODE OFF
			commandList.Add(":SENS:SCAN:FAIL:STOP OFF");//:SENS:SCAN:FAIL:STOP OFF
			commandList.Add(":CALC:STAT:STAT OFF");
			commandList.Add(":SENS:TEMP:SENS THER");//:SENS:TEMP:SENS THER
			commandList.Add(":SYST:CAL:AUTO ON");//:SYST:CAL:AUTO ON
			commandList.Add(":SYST:BEEP:STAT OFF");//:SYST:BEEP:STAT OFF
			commandList.Add(":CALC:LIM:BEEP HI,0,0");
			commandList.Add(":CALC:LIM:BEEP IN,0,0");
			commandList.Add(":CALC:LIM:BEEP LO,0,0");
			commandList.Add(":CALC:LIM:BEEP PASS,0,0");
			commandList.Add(":CALC:LIM:BEEP FAIL,0,0");
			commandList.Add(":ADJ:ENAB OFF");//:ADJ:ENAB OFF
			commandList.Add(":DISP:CONT 50");//:DISP:CONT 50
			commandList.Add(":DISP:BACK 80");//:DISP:BACK 80
			commandList.Add(":SYST:LFR AUTO");//:SYST:LFR AUTO
			commandList.Add(":ADJ:CLE");//:ADJ:CLE
			commandList.Add(":CALC:TCOR:STAT OFF");
			commandList.Add(":CALC:TCON:DELT:STAT OFF");
			commandList.Add(":CALC:AVER:STAT OFF");//:CALC:AVER:STAT OFF
			commandList.Add(":SENS:HOLD:AUTO OFF");//:SENS:HOLD:AUTO OFF
			commandList.Add(":CALC:SCAL:STAT OFF");
			commandList.Add(":SENS:RES:OVC ON");//:SENS:RES:OVC ON
			commandList.Add(":SENS:RES:LP:STAT OFF");//:SENS:RES:LP:STAT OFF
			commandList.Add(":SENS:RES:DIG 7");
			commandList.Add(":SENS:RES:ERR:CURR ERR");//:SENS:RES:ERR:CURR ERR
			commandList.Add(":SENS:RES:CONT OFF");//:SENS:RES:CONT OFF 接触抵抗測定OFF
			commandList.Add(":SENS:RES:CIMP OFF");//:SENS:RES:CIMP OFF CIMPED OFF
			commandList.Add(":SENS:RES:PREC OFF");//:SENS:RES:PREC OFF 高精度測定OFF
			commandList.Add(":TRIG:SOUR IMM");//:TRIG:SOUR IMM
			commandList.Add(":TRIG:EDGE ON");//:TRIG:EDGE ON
			commandList.Add(":IO:FILT:STAT OFF");//:IO:FILT:STAT OFF
			commandList.Add(":IO:EOM:MODE HOLD");//:IO:EOM:MODE HOLD
			commandList.Add(":IO:JUDG:MODE JUDG");
			commandList.Add(":SENS:INST INT");//:SENS:INST INT
			commandList.Add(":SYST:KLOCk ON");//:SYST:KLOCk ON
			commandList.Add(":SENS:SCAN:RES");//:SENS:SCAN:RES
			commandList.Add(":SENS:TERM 1,1,1"); //:SENS:TERM 1,1,1

            // Continuous triggering is switched on here and off again by CloseInterface; *CLS
            // comes last so status left by the setup commands is cleared.
            commandList.Add(":INIT:CONT ON"); //SENS:INIT:CONT ON
            commandList.Add("*CLS");//:*CLS

			// The result is false as soon as one command fails, with errorMsg holding the
			// interface's error text.
			return SendQueryMsg(commandList);
		}
        
        #endregion
        /// <summary>
        /// マルチプレクサ設定が正しいかチェックする
        /// </summary>
        /// <returns></returns>
        public int CheckMux()
        {
            // *CLS clears old status before the READ?, so the :ESR1? that follows reflects this
            // reading alone.
            if (!SendQueryMsg("*CLS;:READ?"))
            {
                return Define.RET_DEVICE_ERROR;
            }
            if (!SendQueryMsg(":ESR1?"))  //0x10:Mux命令エラー
            {
                return Define.RET_DEVICE_ERROR;
            }
            // The reply is parsed as a byte and tested against RD_STATE_REQ_MUX; RangeMeasurable
            // repeats the same test.
            if ((CommonTools.Parse.StringToValue_Byte(ReceiveBuf, 
                NumberStyles.Any) & Define.RD_STATE_REQ_MUX) != 0)
            {
                // The flag stays in disp_err for the screen, and PotCheck maps the same bit to
                // RET_MUX_ERROR.
                meas_data.disp_err |= Define.RD_STATE_REQ_MUX;//画面表示に反映
                MessageBox.Show(Properties.Resources.MsgMuxError, 
                    Properties.Resources.StrAppName, MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
                return Define.RET_MUX_ERROR;
            }
            return Define.RET_OK;
        }

        #region AutoRange
        /// <summary>
        /// 接触判定抵抗測定と測定条件設定1P目のAutoStart有無チェック
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cToken"></param>
        /// <param name="touch">プロービング用ラベルを再接触判定で使うためのフラグ</param>
        /// <returns></returns>
        public async Task<int> AutoStart(Form_main form, CancellationToken cToken, bool touch)
		{
            // RET_OK comes back untouched when auto start is off or in mode 2, so callers can run
            // AutoStart without checking those settings.
            int ret = Define.RET_OK;

            if (!Properties.Set_Cnt.Default.Meas_AStart)
            {
                return ret;
            }
            if (Properties.Set_Cnt.Default.Meas_Mode == 2)
            {
                //HI/LO判定モードの時はAutoStart無効
                return ret;
            }
            //VoltSense接触判定(Touch方式の場合は抵抗測定条件設定も行う)
            if (touch) {
                // Touch branch: JudgContact runs with meas_cont false, so failures go into the
                // temporary counters, and the check repeats while totalerr_temp exceeds
                // Dev_Contact + 1. With Dev_Contact 2, a pass ending with totalerr_temp 4 repeats
                // and one ending with 3 stops. A cancel or device error leaves the loop through
                // ret.
                do
                {
                    ret = await Task.Run(() => JudgContact(form, 
                        cToken, Properties.Set_Cnt.Default.Meas_ContVal, false));
                } while (ret == Define.RET_OK && this.meas_data.totalerr_temp > (Properties.Set_Cnt.Default.Dev_Contact + 1));
                if (ret != Define.RET_OK) {
                    return ret;
                }
                // When Meas_Contact is set, ContactCheck sends the four-wire setup after its own
                // check, so it is skipped here; otherwise it is sent now and, on success,
                // Meas_Wait milliseconds pass before returning.
                if (!Properties.Set_Cnt.Default.Meas_Contact && !InitMeasSet(true)) {
                    ret = Define.RET_DEVICE_ERROR;
                } else {
                    if (Properties.Set_Cnt.Default.Meas_Wait > 0) {
                        await Task.Delay(Properties.Set_Cnt.Default.Meas_Wait);
                    }
                }
            //開放判定
            }else {
                // Open branch: the two-wire setup goes first, then the check repeats until
                // totalerr_temp rises above Dev_Open + 1; with Dev_Open 2 the loop ends once it
                // reaches 4.
                if (!InitMeasSet(false))
                {
                    ret = Define.RET_DEVICE_ERROR;
                } else {
                    //接触者認識音オンなら再生
                    if (Properties.Set_Cnt.Default.General_Notice)
                    {
                        CommonTools.Tools.Beep();
                    }
                    do
                    {
                        ret = await Task.Run(() => JudgContact(form, 
                            cToken, Properties.Set_Cnt.Default.Meas_ContVal, false));
                    } while (ret == Define.RET_OK && this.meas_data.totalerr_temp <= (Properties.Set_Cnt.Default.Dev_Open + 1));
                }
            }
			return ret;
        }
        /// <summary>
        /// 接触判定抵抗測定
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cToken"></param>
        /// <returns></returns>
        public async Task<int> ContactCheck(Form_main form, CancellationToken cToken)
        {
            int ret = Define.RET_OK;
            //---AutoStart有効時---///
            if (!Properties.Set_Cnt.Default.Meas_Contact)
            {
                return ret;
            }

            // Unlike AutoStart, this runs JudgContact with meas_cont true, so results land in the
            // permanent counters and masks that SearchAutoRange and GetRData use to skip
            // terminals, and the range climb starts at RANGE_CONTSTART.
            if ((ret = await Task.Run(() => JudgContact(form, cToken, 
                Properties.Set_Cnt.Default.Meas_ContVal, true))) != Define.RET_OK)
            {
                return ret;
            }
            //Touch方式でAutoRangeと言うことがないので，AutoRange測定条件をいれても意味ない
            if (!InitMeasSet(true))
            {
                return Define.RET_DEVICE_ERROR;
            }

            // RET_OK means the check ran, not that every terminal passed; failures are held in
            // meas_data's masks and counters.
            return ret;
        }

        /// <summary>
        /// 接触判定抵抗測定から，その結果をもとにエラーの有無を取得
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cToken"></param>
        /// <param name="threshold"></param>
        /// <param name="meas_cont">AutoStart有効(開放判定)か無効(Touch)か</param>
        /// <param name="pflg"></param>
        /// <returns></returns>
        private async Task<int> JudgContact(Form_main form, CancellationToken cToken, double threshold, bool meas_cont, char pflg = '\0')
        {
			// The order is fixed: all sense terminals, then 2 × SOURCE_NUM current terminals, then
			// the per-source tally; array indexes follow that order so ContactMeasurable tells
			// sense from current by comparing with SENSE_NUM.
			InitContactValue(meas_cont);

            // cont_range goes by ref into each ContactMeasurable call, so a range raised on one
            // terminal is kept for the following ones and only climbs during the pass.
            int cont_range;
            if (meas_cont)
            {
                cont_range = Define.RANGE_CONTSTART;
            }
            else
            {
                //RM2612TouchはAutoStart(開放判定)してからTouchに遷移するので，cont_rangeを調整はしない
                cont_range = Define.RANGE_MAX;
            }

			int volt = 0;
            //Voltの測定．READ?とレンジセット，エラーのやり取りが絡むためブロックを作り，
            //時間のかかる処理は別Taskをつくる
            while (volt < Define.SENSE_NUM)
			{
				// Sense pass: array index volt selects scanner terminal volt+1 on both sides.
				// Index 0 selects terminal 1,1.
				//異常終了ならここでReturn
				if (!SendQueryMsg(":SENS:TERM 1," + (volt + 1) + "," + (volt + 1)))
				{
					return Define.RET_DEVICE_ERROR;
				}

                // Cancellation is checked once per terminal, after the terminal has been switched
                // and before the reading.
                if (!cToken.IsCancellationRequested)
                {
                    // The lambda captures volt and cont_range and is awaited before volt changes,
                    // so each call sees the current index and writes any raised range back.
                    if (await Task.Run(() => !ContactMeasurable(volt, threshold, meas_cont, pflg, ref cont_range)))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                }
                else
                {
                    return Define.RET_CANCELED;
                }

                //プロービング用LABELを表示
                if(pflg != '\0') {
                    // Progress labels move only in the 2-terminal checks, which pass a nonzero
                    // pflg; AutoStart and ContactCheck use the default '\0'.
                    form.State.SetProgressMeas(volt + 1);
                }
				volt++;
			}

			//Currentの測定. READ?とレンジセット，エラーのやり取りが絡むためブロックを作り，
            //時間のかかる処理は別Taskをつくる
            int curr = volt;
            // curr continues from SENSE_NUM, so indexes SENSE_NUM up to SENSE_NUM + 2 × SOURCE_NUM
            // − 1 cover the current terminals; the terminal number is index + 6, so index
            // SENSE_NUM selects terminal SENSE_NUM + 6.
            while (curr < (volt + Define.SOURCE_NUM * 2))
            {
                if (!SendQueryMsg(":SENS:TERM 1," + (curr + 6) + "," + (curr + 6)))
				{
					//異常終了ならここでReturn
					return Define.RET_DEVICE_ERROR;
				}

                if (!cToken.IsCancellationRequested)
                {
                    if (await Task.Run(() => !ContactMeasurable(curr, threshold, 
                        meas_cont, pflg, ref cont_range)))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                }
                else
                {
                    return Define.RET_CANCELED;
                }
                
                //プロービング用LABELを表示
                if(pflg != '\0') {
                    form.State.SetProgressMeas(curr + 1);
                }
                curr++;
			}

            // volt and current are reused here as bit positions in volt_contact. Traced: sources 0
            // to 4 test bits 2/4, 7/9, 12/14, 17/19 and 22/24; after source 4 they jump to 10/20,
            // then 11/21, 12/22 and so on.
            volt = 2; 
            int current = 4;

			for (int i = 0; i < Define.SOURCE_NUM; i++) {
                //NGError数に電流NG判定を加える
                if (meas_cont) {
                    // Only the permanent check adds to ngpin_num: a source counts SENSE_NUM failed
                    // pins if its current pair failed or either of its two tested sense bits is
                    // set, otherwise it adds volterr_num.
                    if ((this.meas_data.currpair_contact & (1 << i)) != 0)
					{
						this.meas_data.ngpin_num += Define.SENSE_NUM;
					}
                    else if ((this.meas_data.volt_contact & (1 << volt)) != 0
                        || (this.meas_data.volt_contact & (1 << current)) != 0) {
                        this.meas_data.ngpin_num += Define.SENSE_NUM;
                    }else
					{
						this.meas_data.ngpin_num += this.meas_data.volterr_num;
					}
                }

                if (i == 4)
                {
                    volt = 10;
                    current = 20;
                }
                else if (i < 4)
                {
                    volt += 5;
                    current += 5;
                }
                else
				{
					volt++;
					current++;
				}
			}

			return Define.RET_OK;
        }

		/// <summary>
		/// 接触抵抗時の判定を行う．1台の装置だとAPI関数が絡んでくるのでStaticで呼ぶことが出来ないため
		/// 仕方なくここにおいた．
		/// </summary>
        /// <param name="array_no"></param>
        /// <param name="threshold"></param>
        /// <param name="meas_cont"></param>
        /// <returns>レンジ設定・測定エラーならReturn</returns>
		private bool ContactMeasurable(int array_no, double threshold, bool meas_cont, char pflg, ref int range)
		{
            // The result is false only when a command or query fails; a contact failure is
            // recorded in meas_data and still returns true.
            bool ret = false;

            byte esr_val;
            bool isErr;
            //READ1
            while (true)
			{
				// *CLS before each READ? clears status so the :ESR0? that follows belongs to this
				// reading.
				if (! SendQueryMsg("*CLS;:READ?"))
				{
					return false;
				}
                // The reading is stored before the status check, so a retry on a higher range
                // overwrites it with the new reading.
                meas_data.Cont_res[array_no] = CommonTools.Parse.StringToValue_Double(ReceiveBuf, 
					NumberStyles.Any);

                if (!SendQueryMsg(":ESR0?"))
                {
                    return false;
                }
                esr_val = CommonTools.Parse.StringToValue_Byte(ReceiveBuf, 
					NumberStyles.Any);

				//:ESR0?のラッチを確認
				if ((esr_val & Define.RD_STATE_OVP) != 0 || (esr_val & Define.RD_STATE_OCP) != 0)
				{
					if (range == Define.RANGE_MAX)
					{
						//最大レンジでOVP,OCPの時は開放判定以外では接触判定エラーとする
						if (pflg != '\u0002')
						{
							isErr = true;
						}
						else
						{
							isErr = false;
						}
					}
					else
					{
						//200MΩ測定以降を行う時はレンジを上げるときにディレイも調整する．
						if (range == Define.RANGE_HIGH)
						{
							// The delay is raised when stepping up from RANGE_HIGH, matching the >
							// RANGE_HIGH rule in InitMeasSet and SearchAutoRange.
							if (!SendQueryMsg(":TRIG:DEL 0.200"))
							{
                                return false;
							}
						}
						//OVP,OCP発生時はレンジアップ
						range++;
						// continue repeats READ? on the new range; the loop ends with a reading
						// free of OVP/OCP or with an over-range reading at RANGE_MAX.
						if (!SendQueryMsg(":SENS:RES:RANG " + Define.RANGE[range]))
						{
                            return false;
						}
						//もう一度READ?で再測定する．
						continue;
					}
				}
				else
				{
					//接触抵抗判定
					//開放判定時はしきい値を下回ったらエラー，
					//それ以外はしきい値を上回ったらエラー．
                    if (pflg == '\u0002')
                    {
                        // Open check: a reading below threshold fails, for example threshold 1000
                        // and reading 200. Other checks: a reading above threshold fails. A
                        // reading equal to threshold passes in both.
                        if (threshold > this.meas_data.Cont_res[array_no])
                        {
                            isErr = true;
                        }
                        else
                        {
                            isErr = false;
                        }
                    }else{
                        if (threshold < this.meas_data.Cont_res[array_no])
                        {
                            isErr = true;
                        }
                        else
                        {
                            isErr = false;
                        }
                    }
				}

                break;
			}
			// meas_cont picks the target: true writes the permanent counters and masks read by
			// JudgContact's tally, SearchAutoRange and GetRData; false writes the temporary ones
			// read by AutoStart and Check2W.
			if (isErr)
			{
				if (meas_cont)
				{
					this.meas_data.totalerr_num++;
					if (array_no < Define.SENSE_NUM)
					{
						// Sense index array_no becomes bit array_no of volt_contact, the same bit
						// GetRData tests for sense terminal array_no.
						this.meas_data.volt_contact |= (1 << array_no);
						this.meas_data.volterr_num++;
					}
					else
					{
						// Current indexes are rebased: index SENSE_NUM sets bit 0 of curr_contact
						// and index SENSE_NUM + SOURCE_NUM sets bit SOURCE_NUM.
						this.meas_data.curr_contact |= (1 << (array_no - Define.SENSE_NUM));
					}
                }
                else {
                    this.meas_data.totalerr_temp++;
                    if (array_no < Define.SENSE_NUM)
                    {
                        this.meas_data.voltcont_temp |= (1 << array_no);
                    }
                    else
                    {
                        this.meas_data.currcont_temp |= (1 << (array_no - Define.SENSE_NUM));
                    }
                }
			}
			// Pairing runs for the second half of the current pass, after this terminal's result
			// is recorded: each source was tested once at bit curr and once at bit curr +
			// SOURCE_NUM of curr_contact.
			int sn = Define.SENSE_NUM + Define.SOURCE_NUM;
			if (array_no >= sn)
			{
				int curr = array_no - sn;
				// With SOURCE_NUM as S, array_no = SENSE_NUM + S + 2 gives curr 2 and a mask of
				// bits 2 and S + 2; a failure in either marks source 2 in currpair_contact and
				// adds one to currerr_num.
				int mask_val = ((1 << curr) | (1 << (curr + Define.SOURCE_NUM)));
				if (meas_cont && (this.meas_data.curr_contact & mask_val) != 0)
				{
					meas_data.currerr_num++;
					meas_data.currpair_contact |= (1 << curr);
				}
            }

            ret = true;

            return ret;
		}

        /// <summary>
        /// オートレンジが有効な時は最適なレンジを探して測定する
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cToken"></param>
        /// <returns></returns>
        public async Task<int> AutoRange(Form_main form, CancellationToken cToken)
        {
            int ret = Define.RET_OK;
            // Nothing happens and RET_OK returns when auto range is off; otherwise the chosen
            // range is saved before the screen refresh and a normal measurement run follows.
            if (!Properties.Set_Cnt.Default.Meas_ARange)
            {
                return ret;
            }
            form.State.SetStatus(Properties.Resources.StrRange);

            // SearchAutoRange saves Meas_Range, so the two UI refresh calls below see the new
            // range.
            if ((ret = await Task.Run(() => SearchAutoRange(cToken))) != Define.RET_OK)
            {
                return ret;
            }
            form.Settings.UCtrl_DispRangeChanged();
            form.Settings.UCtrl_DispRefval();

            ret = await Task.Run(() => GetRData(form, cToken, (int)RD_Mode.NORMAL));
            return ret;
        }

        /// <summary>
        /// 各電流端子ごとの電圧端子でレンジを調べ，最も大きいレンジを測定レンジとする
        /// </summary>
        /// <param name="cToken"></param>
        /// <returns></returns>
        private async Task<int> SearchAutoRange(CancellationToken cToken)
        {
            // sel_range holds the largest range found so far; adj_range is the start handed to
            // RangeMeasurable and carries over from pin to pin.
            int sel_range = 0;
            int adj_range = Define.RANGE_AUTOSTART;
            int pin;
            int start = 0;
            bool sel_flg = false;

            //電流端子ごとに測定する電圧端子の表を作る
            int[,] cp_volt = new int[Define.SOURCE_NUM, 4];
            // cp_volt lists four sense indexes per source. Traced: source 0 gives 0, 4, 5, 9 and
            // source 1 gives 5, 9, 10, 14; sources 3 and 4 both give 15, 19, 20, 24 because start
            // is not advanced at source 3. From source 5: 0, 1, 20, 21, then source 6 gives 1, 2,
            // 21, 22.
            for (int src = 0; src < Define.SOURCE_NUM; src++)
            {
                pin = start;
                for (int v = 0; v < 4; v++)
                {
                    cp_volt[src, v] = pin;
                    if (src < 5)
                    {
                        if (v == 1)
                        {
                            pin++;
                            if (src != 3)
                            {
                                start = pin;
                            }
                        }
                        else
                        {
                            pin += 4;
                        }
                    }
                    else if (v == 1)
                    {
                        if (src != 8)
                        {
                            start = pin;
                        }
                        pin += 19;
                    }
                    else
                    {
                        pin++;
                    }
                }
                // start is reset after source 4 so the second group begins again at sense index 0.
                if (src == 4)
                {
                    start = 0;
                }
            }

            for (int curr = 0; curr < Define.SOURCE_NUM; curr++)
            {
                // Sources rejected by CheckMeasEnable and sense pins marked in volt_contact by the
                // contact check are skipped, so no range is sought on a failed contact.
                if (!CheckMeasEnable(curr))
                {
                    continue;
                }
                for (int i = 0; i < 4; i++)
                {
                    pin = cp_volt[curr, i];
                    if ((this.meas_data.volt_contact & (1 << pin)) != 0)
                    {
                        continue;
                    }
                    // Terminal numbers are 1-based: sense index pin on source curr selects
                    // terminal pin + 1 and curr + 1.
                    if (!SendQueryMsg(":SENS:TERM 1," + (pin + 1) + "," + (curr + 1)))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    if (cToken.IsCancellationRequested)
                    {
                        return Define.RET_CANCELED;
                    }
                    // sel_flg records that at least one terminal was searched; without it the
                    // result falls back to RANGE_MAX below.
                    sel_flg = true;

                    int ret;
                    // RangeMeasurable leaves the found range in adj_range and may have changed
                    // current, delay and range on the instrument while searching.
                    if ((ret = await Task.Run(() => RangeMeasurable(ref adj_range))) != Define.RET_OK)
                    {
                        return ret;
                    }
                    //これまでで最も大きいレンジを採用する
                    if (sel_range < adj_range)
                    {
                        // The larger result wins and adj_range is pulled up to it, so the next pin
                        // starts there. Results 3, 2, 5 give sel_range 3, 3, 5, and after the
                        // second pin range 3 is set again.
                        sel_range = adj_range;
                    }
                    else
                    {
                        adj_range = sel_range;
                    }

                    // Current, delay and range are re-sent after each pin because RangeMeasurable
                    // can return an index it did not send, such as after a step down followed by
                    // an unreadable reading.
                    if (adj_range == 0)
                    {
                        if (!SendQueryMsg(":SENS:RES:CURR LOW"))
                        {
                            return Define.RET_DEVICE_ERROR;
                        }
                    }
                    else if (!SendQueryMsg(":SENS:RES:CURR HIGH"))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    if (adj_range > Define.RANGE_HIGH)
                    {
                        if (!SendQueryMsg(":TRIG:DEL 0.200"))
                        {
                            return Define.RET_DEVICE_ERROR;
                        }
                    }
                    else if (!SendQueryMsg(":TRIG:DEL 0.000"))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    if (!SendQueryMsg(":SENS:RES:RANG " + Define.RANGE[adj_range]))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    // Reaching RANGE_MAX ends both loops, since no later pin can raise the result.
                    if (sel_range == Define.RANGE_MAX)
                    {
                        break;
                    }
                }
                if (sel_range == Define.RANGE_MAX)
                {
                    break;
                }
            }

            //測定できる端子が無かった時は最大レンジにする
            if (!sel_flg)
            {
                sel_range = Define.RANGE_MAX;
            }
            // The search rate is replaced with the stored speed, with *CLS clearing leftover
            // status.
            if (!SendQueryMsg("*CLS;:SAMP:RATE " + Define.SPEED[Properties.Set_Cnt.Default.Meas_Speed]))
            {
                return Define.RET_DEVICE_ERROR;
            }
            // The result goes to the saved settings, which InitMeasSet and CmdMeasure read as the
            // range index.
            Properties.Set_Cnt.Default.Meas_Range = sel_range;
            Properties.Set_Cnt.Default.Save();
            return Define.RET_OK;
        }

        /// <summary>
        /// レンジを上下させて測定できるレンジを探す
        /// </summary>
        /// <param name="range">開始レンジ．見つかったレンジを返す</param>
        /// <returns></returns>
        private int RangeMeasurable(ref int range)
        {
            byte esr_val;
            // direction remembers the last step so the search stops at a boundary: after a step
            // down it stops at the first unreadable range, after a step up at the first readable
            // one.
            byte direction = 0; //0:未変更, 1:レンジダウン, 2:レンジアップ
            while (true)
            {
                if (!SendQueryMsg("*CLS;:READ?"))
                {
                    return Define.RET_DEVICE_ERROR;
                }
                if (!SendQueryMsg(":ESR0?"))
                {
                    return Define.RET_DEVICE_ERROR;
                }
                esr_val = CommonTools.Parse.StringToValue_Byte(ReceiveBuf, NumberStyles.Any);

                // Flow on the status byte: a set 32 leads to the multiplexer check, a clear 64
                // with a clear 32 counts as a good reading, and anything else falls through to a
                // range-up step.
                if ((esr_val & 32) != 0)
                {
                    // If :ESR1? shows no multiplexer error, control drops out of this block to the
                    // range-up step below.
                    if (!SendQueryMsg(":ESR1?"))  //0x10:Mux命令エラー
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    if ((CommonTools.Parse.StringToValue_Byte(ReceiveBuf,
                        NumberStyles.Any) & Define.RD_STATE_REQ_MUX) != 0)
                    {
                        meas_data.disp_err |= Define.RD_STATE_REQ_MUX;//画面表示に反映
                        MessageBox.Show(Properties.Resources.MsgMuxError,
                            Properties.Resources.StrAppName, MessageBoxButtons.OK,
                            MessageBoxIcon.Error, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.ServiceNotification);
                        return Define.RET_MUX_ERROR;
                    }
                }
                else if ((esr_val & 64) == 0)
                {
                    //測定できたのでレンジを下げてみる
                    if (direction == 2)
                    {
                        // Arriving here after a step up, the current range is the lowest readable
                        // one.
                        return Define.RET_OK;
                    }
                    // Range 0 is the bottom, so a good reading there ends the search.
                    if (range == 0)
                    {
                        return Define.RET_OK;
                    }
                    // Stepping from 1 to 0 switches to low current, and stepping down from
                    // RANGE_MAX sets the trigger delay back to zero.
                    if (range == 1)
                    {
                        if (!SendQueryMsg(":SENS:RES:CURR LOW"))
                        {
                            return Define.RET_DEVICE_ERROR;
                        }
                    }
                    else if (range == Define.RANGE_MAX && !SendQueryMsg(":TRIG:DEL 0.000"))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    range--;
                    if (!SendQueryMsg(":SENS:RES:RANG " + Define.RANGE[range]))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    direction = 1;
                    continue;
                }

                //測定できなかったのでレンジを上げる
                if (direction == 1)
                {
                    // After a failed step down the index goes back up one, but only the variable
                    // changes; the caller sends the range. Example: start 3, readable, step to 2,
                    // unreadable, return 3.
                    if (range != Define.RANGE_MAX)
                    {
                        range++;
                    }
                    return Define.RET_OK;
                }
                // At RANGE_MAX an unreadable reading is accepted as the result.
                if (range == Define.RANGE_MAX)
                {
                    return Define.RET_OK;
                }
                // Leaving RANGE_HIGH upward adds the 0.2 s delay; leaving range 0 upward restores
                // high current.
                if (range == Define.RANGE_HIGH)
                {
                    if (!SendQueryMsg(":TRIG:DEL 0.200"))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                }
                else if (range == 0 && !SendQueryMsg(":SENS:RES:CURR HIGH"))
                {
                    return Define.RET_DEVICE_ERROR;
                }
                range++;
                if (!SendQueryMsg(":SENS:RES:RANG " + Define.RANGE[range]))
                {
                    return Define.RET_DEVICE_ERROR;
                }
                // Example: start 3, unreadable, step to 4, readable, return 4 with range 4 already
                // on the instrument.
                direction = 2;
            }
        }
        #endregion

        #region Check2W/Pot

        /// <summary>
        /// 2端子Short/Open/On-BoardCheckを行う
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cToken"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public async Task<int> Check2W(Form_main form, CancellationToken cToken, char mode)
        {
            // The two-wire setup is sent first, then the multiplexer is checked through
            // form.instrument before any terminal is judged.
            if (!InitMeasSet(false))
            {
                return Define.RET_DEVICE_ERROR;
            }

            int ret = form.instrument.CheckMux();
            if (ret != Define.RET_OK) {
                return ret;
            }

            // mode is a char compared with numbers: modes above 1 (the open checks 2 and 3) get
            // the 1000E+6 range and 0.2 s delay, while 0 and 1 keep the 100E+3 range from
            // InitMeasSet(false).
            if (mode > 1)
            {
                if (!SendQueryMsg(":SENS:RES:RANG 1000E+6"))
                {
                    return Define.RET_DEVICE_ERROR;
                }
                if (!SendQueryMsg(":TRIG:DEL 0.200"))
                {
                    return Define.RET_DEVICE_ERROR;
                }
            }

            switch(mode) {
                case '\0':
                    if ((ret = await Task.Run(() => JudgContact(form, cToken, Properties.Set_Cnt.Default.Dev_9004Short, false, '\u0001'))) != Define.RET_OK)
                    {
                        return ret;
                    }
                    break;
                case '\u0001':
                    if ((ret = await Task.Run(() => JudgContact(form, cToken, Properties.Set_Cnt.Default.Dev_2611Short, false, '\u0001'))) != Define.RET_OK)
                    {
                        return ret;
                    }
                    break;
                case '\u0002':
                    if ((ret = await Task.Run(() => JudgContact(form, cToken, Properties.Set_Cnt.Default.Dev_9004Open, false, '\u0002'))) != Define.RET_OK)
                    {
                        return ret;
                    }
                    break;
                case '\u0003':
                    if ((ret = await Task.Run(() => JudgContact(form, cToken, Properties.Set_Cnt.Default.Dev_2611Open, false, '\u0002'))) != Define.RET_OK)
                    {
                        return ret;
                    }
                    break;
            }
            //-----NG判定-----//
            //NG
            if (this.meas_data.totalerr_temp != 0)
            {
                // Any count in totalerr_temp sets check2term_err. The NG dialog appears only for
                // odd modes with usbkey_id 0: mode 1 gets the short message and mode 3 the open
                // message; modes 0 and 2 set the flag without a dialog.
                if (form.usbkey_id == 0 && ((mode % 2) != 0))
                {
                    if (mode == (int)RD_Mode.SHORT)
                    {
                        // Dialogs go through form.Invoke because after the awaits this method may
                        // continue off the form's thread.
                        form.Invoke(new Action(delegate()
                        {
                            MessageBox.Show(Properties.Resources.MsgChkShortError, Properties.Resources.StrAppName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                    else
                    {
                        form.Invoke(new Action(delegate()
                        {
                            MessageBox.Show(Properties.Resources.MsgChkOpenError, Properties.Resources.StrAppName,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }));
                    }
                }
                form.instrument.meas_data.check2term_err = true;
            }
            else
            {
                //OK
                if (form.usbkey_id == 0 && mode != (int)RD_Mode.NORMAL)
                {
                    // The OK dialog appears for any mode other than 0 when usbkey_id is 0.
                    form.Invoke(new Action(delegate()
                    {
                        MessageBox.Show(Properties.Resources.MsgChkOK, Properties.Resources.StrAppName,
                        MessageBoxButtons.OK);
                    }));
                }
            }
            // ret is RET_OK on each path reaching here; pass or fail is carried by check2term_err.
            return ret;

        }

        /// <summary>
        /// 測定にしようするポテンショコールが入っているか確認する
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cToken"></param>
        /// <param name="Zero">試料無しで確認する場合はtrue，標準器で確認する場合はfalse</param>
        /// <returns></returns>
        public async Task<int> PotCheck(Form_main form, CancellationToken cToken, bool Zero)
        {
            int ret;
            double lLimitU, hLimitU;
            List<string> strCommand = new List<string>();//測定条件設定用に使用する
            // The four-wire setup comes first, then a short batch overrides rate, delay, current
            // and range for this check.
            if (!InitMeasSet(true))
            {
                return Define.RET_DEVICE_ERROR;
            }
            strCommand.Add(":SAMP:RATE MED");
            strCommand.Add(":TRIG:DEL 0.000");//ユビコイルでは0.000

            if (Zero)
            {
                //試料無しで開放判定
                strCommand.Add(":SENS:RES:CURR LOW");
                // Zero check: low current on range text "1", read through GetRData mode 1, which
                // RD_Mode names SHORT.
                strCommand.Add(":SENS:RES:RANG 1");

                if (!SendQueryMsg(strCommand))
                {
                    return Define.RET_DEVICE_ERROR;
                }

                ret = await Task.Run(() => GetRData(form, cToken, 1));
            }
            else
            {
                //標準器を当てての抵抗測定 
                strCommand.Add(":SENS:RES:CURR HIGH");
                // Standard check: high current on the 100E+3 range, read through GetRData mode 2
                // (RD_Mode.STD).
                strCommand.Add(":SENS:RES:RANG 100E+3");

                if (!SendQueryMsg(strCommand))
                {
                    return Define.RET_DEVICE_ERROR;
                }
                
                ret = await Task.Run(() => GetRData(form, cToken, 2));
            }
            //GetRDataで以下のエラーが起きたらポテンショ自体がMuxに格納されてない
            if (this.meas_data.disp_err != 0)
            {
                // disp_err is examined before ret, so any error bit left by the run ends here even
                // if GetRData also failed; the multiplexer bit gives RET_MUX_ERROR, any other bit
                // sets check4term_err and gives RET_NG.
                if (form.usbkey_id == 0)
                {
                    form.Invoke(new Action(delegate()
                    {
                        MessageBox.Show(Properties.Resources.MsgChkPotError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }));
                }

                //RM3543 Muxコマンド状態ビットを確認
                if ((this.meas_data.disp_err & Define.RD_STATE_REQ_MUX) != 0)
                {
                    return Define.RET_MUX_ERROR;
                }
                else
                {
                    form.instrument.meas_data.check4term_err = true;
                    return Define.RET_NG;
                }
            }
            //通信エラー
            else if (ret != Define.RET_OK)
            {
                return ret;
            }

            // Each Basic_res[curr, volt] is compared with a reference at flat index volt + curr ×
            // SENSE_NUM, plus or minus a percent-of-reading and percent-of-full-scale tolerance.
            for (int curr = 0; curr < Define.SOURCE_NUM; curr++)
            {
                for (int volt = 0; volt < Define.SENSE_NUM; volt++)
                {
                    if (Zero)
                    {
                        double tolerance;
                        // Full scale is taken as 1. Example: reference 0.5, Dev_9004rdg 1 and
                        // Dev_9004fs 0.1 give 0.005 + 0.001 = 0.006, so 0.494 to 0.506 passes.
                        tolerance = (form.xmlf.back.refshort[volt + curr * Define.SENSE_NUM] * Properties.Set_Cnt.Default.Dev_9004rdg * 0.01) + ((1) * Properties.Set_Cnt.Default.Dev_9004fs * 0.01);
                        lLimitU = form.xmlf.back.refshort[volt + curr * Define.SENSE_NUM] - tolerance;
                        hLimitU = form.xmlf.back.refshort[volt + curr * Define.SENSE_NUM] + tolerance;
                    }
                    else
                    {
                        double tolerance;
                        // Full scale is taken as 100000. Example: reference 1000, Dev_2611Stdrdg
                        // 0.5 and Dev_2611Stdfs 0.01 give 5 + 10 = 15, so 985 to 1015 passes.
                        tolerance = (form.xmlf.back.refmux[volt + curr * Define.SENSE_NUM] * Properties.Set_Cnt.Default.Dev_2611Stdrdg * 0.01) + ((100000) * Properties.Set_Cnt.Default.Dev_2611Stdfs * 0.01);
                        lLimitU = form.xmlf.back.refmux[volt + curr * Define.SENSE_NUM] - tolerance;
                        hLimitU = form.xmlf.back.refmux[volt + curr * Define.SENSE_NUM] + tolerance;
                    }

                    // The first terminal outside its limits sets check4term_err and returns
                    // RET_OK, so callers must read the flag; the error dialog appears only in the
                    // standard check.
                    if (lLimitU > this.meas_data.Basic_res[curr, volt] || hLimitU < this.meas_data.Basic_res[curr, volt])
                    {
                        form.instrument.meas_data.check4term_err = true;
                        if (form.usbkey_id == 0 && !Zero)
                        {
                            form.Invoke(new Action(delegate()
                            {
                                MessageBox.Show(Properties.Resources.MsgChkPotError, Properties.Resources.StrAppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }));
                        }
                        return Define.RET_OK;
                    }
                }
            }
            // The OK dialog appears only for the zero check.
            if (form.usbkey_id == 0)
            {
                if (Zero)
                {
                    form.Invoke(new Action(delegate()
                    {
                        MessageBox.Show(Properties.Resources.MsgChkOK,
                           Properties.Resources.StrAppName, MessageBoxButtons.OK);
                    }));
                }
            }
            return Define.RET_OK;
        }

        #endregion

        #region Measurement
        /// <summary>
        /// 測定の流れを制御し，抵抗値を取得する．
        /// </summary>
        /// <param name="form"></param>
        /// <param name="cToken"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public async Task<int> GetRData(Form_main form, CancellationToken cToken, int mode = (int)RD_Mode.NORMAL)
        {
            // prog_offset shifts the progress count: SHORT adds PIN_NUM so its progress follows
            // the first block, NORMAL sets the status text, and other modes use offset 0 with no
            // status.
            int prog_offset = 0;
            if (mode == (int)RD_Mode.NORMAL)
            {
                form.State.SetStatus(Properties.Resources.StrMeasuring);
            }
            else if (mode == (int)RD_Mode.SHORT)
            {
                //通常測定と2端子測定と個別に処理したいので，2端子測定時は多めにカウントしてもらう．
                prog_offset = Define.PIN_NUM;
            }

            //抵抗測定
            for (int curr = 0; curr < Define.SOURCE_NUM; curr++)
            {
                //判定結果が出ていたらその判定を使用する
                if (!CheckMeasEnable(curr))
                {
                    //プロービング用LABELを表示
                    form.State.SetProgressMeas(prog_offset + (curr + 1) * Define.SENSE_NUM);
                    // A skipped source jumps progress to the end of its block: if SENSE_NUM were
                    // 10, skipping source 2 would report prog_offset + 30.
                    continue;
                }
                for (int volt = 0; volt < Define.SENSE_NUM; volt++)
                {
                    // Sense pins that failed the permanent contact check are skipped but still
                    // counted in progress; their Basic_res entries are not updated in this run.
                    if ((this.meas_data.volt_contact & (1 << volt)) != 0)
                    {
                        //プロービング用LABELを表示
                        form.State.SetProgressMeas(prog_offset + (curr * Define.SENSE_NUM) + volt + 1);
                        continue;
                    }
                    // Cancellation is checked both before and after switching the terminal, so a
                    // request during the switch stops before the reading.
                    if (cToken.IsCancellationRequested == true)
                    {
                        return Define.RET_CANCELED;
                    }

                    // Terminal numbers are 1-based: sense volt + 1 on source curr + 1.
                    if (!SendQueryMsg(":SENS:TERM 1," + (volt + 1) + "," + (curr + 1)))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    if (cToken.IsCancellationRequested == true)
                    {
                        return Define.RET_CANCELED;
                    }

                    // CmdMeasure returns false only on a communication failure; the instrument's
                    // error bits go into disp_err.
                    if (await Task.Run(() => !CmdMeasure(form, curr, volt)))
                    {
                        return Define.RET_DEVICE_ERROR;
                    }
                    //異常終了ならここでReturn
                    int err;
                    // ErrRemove's non-OK result is passed straight back, ending the run.
                    if ((err = ErrRemove(form, curr, volt)) != Define.RET_OK)
                    {
                        return err;
                    }

                    //プロービング用LABELを表示
                    form.State.SetProgressMeas(prog_offset + (curr * Define.SENSE_NUM) + volt + 1);
                }
            }

            // The temperature is fetched once, after all terminals.
            if (!SendQueryMsg(":FETC:TEMP?"))
            {
                return Define.RET_DEVICE_ERROR;
            }
            this.meas_data.Temp = CommonTools.Parse.StringToValue_Double(ReceiveBuf, 
                NumberStyles.Any);

            //見ていい情報は変更しておく
            this.meas_data.Meas_Range = Properties.Set_Cnt.Default.Meas_Range;
            // The range, speed and setting type used for this run are copied into meas_data beside
            // the readings.
            this.meas_data.Meas_Speed = Properties.Set_Cnt.Default.Meas_Speed;
            this.meas_data.TFType = Properties.Settings.Default.TFType;
            
            return Define.RET_OK;
        }

        /// <summary>
        /// 抵抗測定を行い，エラー状態を記録する
        /// </summary>
        /// <param name="form"></param>
        /// <param name="curr"></param>
        /// <param name="volt"></param>
        /// <returns></returns>
        private bool CmdMeasure(Form_main form, int curr, int volt)
        {
            if (!SendQueryMsg(":READ?"))
            {
                return false;
            }
            meas_data.Basic_res[curr,volt] = 
                CommonTools.Parse.StringToValue_Double(ReceiveBuf, NumberStyles.Any);
            // Basic_volt is the reading times the CURRENT entry for the stored range: 100 Ω with
            // an entry of 0.001 gives 0.1.
            meas_data.Basic_volt[curr, volt] = meas_data.Basic_res[curr, volt] * Define.CURRENT[Properties.Set_Cnt.Default.Meas_Range];
            
            //:ESR0？ == 接触抵抗エラー.そのほかエラーが出たら抵抗値は記録するけど，
            //その他エラー(最後以外のデータ --> 測定途中で止まる可能性あり)
            //最後のデータ --> 全測定データで見るため，このプラグのみNGになり，
            //どの端子がNGなのか見えなくなる．(1回目判定時と2回目判定時でプラグを入れ替えると全プラグNGもありえる)
            if (!SendQueryMsg(":ESR0?"))  // 主にOVP or OCP
            {
                return false;
            }
            // Only the OCP and OVP bits of :ESR0? are kept, and when Spec_mode is 1 a reading
            // above 50000 is flagged as OVP as well.
            byte esr_val = CommonTools.Parse.StringToValue_Byte(ReceiveBuf, NumberStyles.Any);
            //過電流・過電圧は端子の接触ではないのでここでエラーにしておく
            esr_val &= Define.RD_STATE_OCP | Define.RD_STATE_OVP;

            //テストファイル測定などで出せない抵抗を記録した場合も合わせる
            if (form.xmlf.back.Spec_mode == 1
                && meas_data.Basic_res[curr, volt] > 50000)
            {
                //コイルで想定されている抵抗測定範囲は50kΩ以内なので，
                //それを上回る記録がされていたらデバッグ機能として動くように．
                esr_val |= Define.RD_STATE_OVP;
            }
            //画面表示用のエラー情報をクリア
            meas_data.disp_err &= 152;
            //エラー情報を記録
            meas_data.disp_err |= esr_val;
            
            // Before the ESR0 bits are merged, disp_err is masked with 152, so bits inside that
            // mask carry over from earlier terminals while others are replaced each call; the
            // :ESR1? byte is then merged unmasked.
            if (!SendQueryMsg(":ESR1?"))//0x10:Mux命令エラー
            {
                return false;
            }
            esr_val = CommonTools.Parse.StringToValue_Byte(ReceiveBuf, NumberStyles.Any);
            //エラー情報を記録
            meas_data.disp_err |= esr_val;

            // true means both status queries were answered, whatever error bits they held.
            return true;
        }

        #endregion

        public enum Judg_Dir : int
        {
            NORM = 0,
            DX_BELOW = 1,
            DX_ABOVE = 2,
        }

        /// <summary>
        /// Values for GetRData's mode: NORMAL sets the measuring status, SHORT offsets progress by
        /// PIN_NUM; Check2W compares its char mode with SHORT and NORMAL, and PotCheck passes 1 and
        /// 2 as plain numbers.
        /// </summary>
        public enum RD_Mode : int
        {
            NORMAL = 0,
            SHORT = 1,
            STD = 2,
        }
    }
}
