/*
 * Defines a base for text-based instrument links whose transport methods all return false until a
 * subclass overrides them. SendQueryMsg is the shared entry point: it calls the overridden SendMsg
 * and, for queries, ReceiveMsg, which leaves the reply in msgBuf for MsgBuf to expose.
 */
namespace Communication
{
    internal class Communication
    {
        //定数
        public const long DEF_TIMEOUT = 1000;       // Timeout

        //メンバ変数
        protected string msgBuf = null;         // 受信メッセージバッファ
        protected string errMsg = null;         // 最新のエラーメッセージ

        //プロパティ
        /// <summary>
        /// 受信メッセージ
        /// </summary>
        public string MsgBuf
        {
            get { return (msgBuf); }
        } // MsgBuf{}
        public string ErrMsg
        {
            get { return (errMsg); }
            set { errMsg = value; }
        }

        public virtual bool OpenInterface(string port)
        {
            return false;
        }

        public virtual bool OpenInterface(string val1, string val2)
        {
            return false;
        }

        public virtual bool IsOpen()
        {
            return false;
        }

        public virtual bool CloseInterface()
        {
            return false;
        }

        protected virtual bool SendMsg(string strMsg)
        {
            return false;
        }

        protected virtual bool ReceiveMsg(long timeout = DEF_TIMEOUT)
        {
            return false;
        }

        /// <summary>
        /// A reply is read only when the send succeeded and the text contains '?'. For example,
        /// "*IDN?" waits up to timeout milliseconds for an answer, while a command without '?'
        /// returns as soon as it is written.
        /// </summary>
        public bool SendQueryMsg(string strMsg, long timeout = DEF_TIMEOUT)
        {
            bool ret = false;

            //メッセージ送信
            ret = SendMsg(strMsg);
            if (ret)
            {
                //？が含めれる場合は応答を返す
                if (strMsg.IndexOf('?') != -1)
                {
                    //メッセージ受信
                    ret = ReceiveMsg(timeout);
                }
            }

            return (ret);
        }
    }
}
