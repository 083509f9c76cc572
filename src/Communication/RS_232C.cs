/*
 * Implements Communication over SerialPort. Ports are opened at 9600 baud with no handshake, and
 * the other port settings are left at their defaults. Text is sent with CRLF appended, and replies
 * are read character by character until LF or a timeout. Exceptions are caught and their message
 * is stored in errMsg, so callers see only a false result. Each OpenInterface creates a new
 * SerialPort, and CloseInterface disposes it.
 */
using System;
using System.Diagnostics;
using System.IO.Ports;

namespace Communication
{
    /// <summary>
    /// RS-232C通信用クラスです。
    /// </summary>
    internal class RS_232C : Communication
    {
        private SerialPort serialPort;

        public RS_232C()
        {
            msgBuf = "";
            errMsg = "";
        }

        /// <summary> オープン</summary>
        /// <param name="port">シリアルポート</param>
        public override bool OpenInterface(string port)
        {
            bool ret = false;

            try
            {
                //シリアルポートを初期化
                serialPort = new SerialPort();
                serialPort.PortName = port;     //ポート番号
                serialPort.BaudRate = 9600;     //通信速度
                serialPort.Handshake = Handshake.None;
                //シリアルポートをオープン
                serialPort.Open();
                ret = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }
            return (ret);
        }

        public override bool IsOpen()
        {
            //オブジェクトがNull なら False
            if (serialPort == null)
                return false;
            if (serialPort.IsOpen == false)
                return false;
            return true;
        }
        /// <summary> クローズ</summary>
        public override bool CloseInterface()
        {
            // If OpenInterface never ran, serialPort is null and the resulting exception is caught
            // here, giving false.
            bool ret = false;

            try
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                serialPort.Dispose();
                ret = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }

            return (ret);
        }

        protected override bool SendMsg(string strMsg)
        {
            bool ret = false;

            try
            {
                // The device is sent a CR LF terminator, and ReceiveMsg expects LF to end the
                // answer.
                strMsg += "\r\n";
                serialPort.Write(strMsg);
                ret = true;
            }
            catch (Exception e)
            {
                errMsg = e.Message;
            }

            return (ret);
        }

        /// <summary>
        /// Polls BytesToRead in a busy loop rather than blocking. The loop runs while elapsed
        /// milliseconds are at most timeout, so a timeout of 50 keeps polling until just past 50
        /// ms. For example, the stream "ABC\r\n" yields msgBuf "ABC": CR is skipped and LF ends the
        /// read.
        /// </summary>
        protected override bool ReceiveMsg(long timeout = DEF_TIMEOUT)
        {
            const int LF = 0x0a;        //LF
            const int CR = 0x0d;        //CR

            bool ret = false;
            bool received = false;
            Stopwatch stopWatch = new Stopwatch();

            try
            {
                msgBuf = "";
                stopWatch.Start();
                do
                {
                    //受信したデータがあるかどうか
                    if (serialPort.BytesToRead > 0)
                    {
                        int ch;
                        ch = serialPort.ReadChar();
                        if (ch == LF)
                        {           // LF 受信？
                            received = true;
                            break;
                        }
                        if (ch == CR)
                        {           // CR は無視
                            continue;
                        }
                        msgBuf += Convert.ToChar(ch).ToString();
                    }
                } while (stopWatch.ElapsedMilliseconds <= timeout);      // 通信タイムアウトをチェック
                // On timeout, any partial text is discarded so MsgBuf never holds a half line.
                if (!received)
                {
                    msgBuf = "";
                    errMsg = "Timeout";
                    return (ret);
                }
                stopWatch.Stop();
                ret = true;
            }
            catch (Exception e)
            {
                msgBuf = "";
                errMsg = e.Message;
            }

            return (ret);
        }
    }
}
