/*
 * Works with a HASP license key holding two features, a standard one and an auto-measurement one.
 * The constructor logs in to the standard feature first and records the result in hasp_mode;
 * Release_Dongle reads that field to choose which handle to log out. Check runs separately: it
 * queries the key's feature list as XML and maps the first recognised feature id to a Define
 * return code. It shows an error dialog when the query fails or neither feature is listed.
 */
using System.Windows.Forms;
using Aladdin.HASP;
using System.Xml;

namespace xf074Appli
{
    public class Dongle
    {
        /// <summary>
        /// Set by the constructor and read by Release_Dongle to choose which handle to log out;
        /// when it is 2, neither handle is logged out.
        /// </summary>
        private int hasp_mode;

        // HASPキー機能ID定義
        private HaspFeature feature      = HaspFeature.FromFeature(2001);    // 標準
        /// <summary>
        /// These two are used only for their FeatureId in Check, compared against ids in the info
        /// XML; the Hasp handles below build their own feature objects from the same ids.
        /// </summary>
        private HaspFeature auto_feature = HaspFeature.FromFeature(2002);    // AUTO測定

        // ベンダーコード決定
        private string vendorCode = "YOUR_HASP_VENDOR_CODE";

        /// <summary>
        /// One handle per feature, so the constructor can attempt each login on its own.
        /// </summary>
        private  Aladdin.HASP.Hasp hasp = new Hasp(HaspFeature.FromFeature(2001));
        private  Aladdin.HASP.Hasp auto_hasp = new Hasp(HaspFeature.FromFeature(2002));


        // ------------------------------------------------------------------
        public Dongle()
        {

            // The standard feature is tried first, so a key that carries both features is treated
            // as standard.
            Aladdin.HASP.HaspStatus status = hasp.Login(vendorCode);    // HASPLogIN  2001
            if (status != HaspStatus.StatusOk)
            {
                status = auto_hasp.Login(vendorCode);                    // HASPLogIN  2002
                if (status == HaspStatus.StatusOk)
                { 
                    hasp_mode = 1;                                       // AUTO機能 = ID 2002
                } 
            }
            else {
                hasp_mode = 0 ;                                          // 標準機能 = ID 2001
                // Returning here keeps hasp_mode at 0; the assignment below runs only on the path
                // where the standard login failed.
                return;
            }
            hasp_mode = 2;                                               // DONGLEなし = ID 0000

        }

        // ------------------------------------------------------------------
        // DONGLEがどの機能を保持するかを判別し解放
        public void Release_Dongle() {

            // Logs out the handle whose login the constructor recorded; any other mode logs out
            // nothing.
            if (hasp_mode == 0)
            {
                hasp.Logout();
            }
            else if (hasp_mode == 1) {
                auto_hasp.Logout();
            }

        }


        /// <summary>
        /// ラインセンス情報
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private Aladdin.HASP.HaspStatus GetLisenceInfo(ref string info)
        {
            // The format asks for a hasp_info root with one feature element per feature, carrying
            // id, locked, expired, disabled and usable attributes; Check reads only id.
            string scope = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><haspscope/>";
            string format = "<haspformat root=\"hasp_info\">" 
                         +  "    <feature>"
                         +  "       <attribute name=\"id\" />"
                         +  "       <attribute name=\"locked\" />"
                         +  "       <attribute name=\"expired\" />"
                         +  "       <attribute name=\"disabled\" />"
                         +  "       <attribute name=\"usable\" />"
                         +  "    </feature>"
                         + "</haspformat>";
            HaspStatus status = Hasp.GetInfo(scope, format, vendorCode, ref info);

            // On failure the dialog appears here, and Check then returns ERR_COMM without showing
            // a second one.
            if (status != HaspStatus.StatusOk)
            {

                System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgHaspInfoErr, Properties.Resources.StrAppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            return status;
        }



        // ------------------------------------------------------------------------------------
        public int Check() {

            string info = null;
            Aladdin.HASP.HaspStatus status = GetLisenceInfo(ref info);

            if (status != HaspStatus.StatusOk)
            {
                return (int)Define.RET_VAL.ERR_COMM;             // HASPと通信できない場合
            }

            XmlDocument document = CreateXmlDocument(info);

            // The relative path "feature" selects only direct child elements of the root.
            XmlNodeList feature_list = document.DocumentElement.SelectNodes("feature");

            foreach (XmlNode nd in feature_list)
            {
                // int.Parse throws if an id attribute is not an integer.
                int featureId = int.Parse(nd.Attributes.GetNamedItem("id").Value);

                // The first matching feature in document order decides the result: the standard id
                // gives RET_VAL.OK (0), the auto id gives FTUR_ID.AUTO_ID (1).
                if (feature.FeatureId == featureId)
                {
                    return (int)Define.RET_VAL.OK;                  // 標準機能接続の場合
                }
                else if (auto_feature.FeatureId == featureId)
                {
                    return (int)Define.FTUR_ID.AUTO_ID;             // AUTO機能接続の場合
                }
            }

            // Reached when the list is empty or holds only other ids; unlike the failed query,
            // this path shows its own dialog.
            System.Windows.Forms.MessageBox.Show(Properties.Resources.MsgHaspInfoErr, Properties.Resources.StrAppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return (int)Define.RET_VAL.ERR_COMM;                 // 機能なしの場合の戻り値

        }

        /// <summary>
        /// Any exception while parsing, including malformed XML or a null string passed to
        /// StringReader, yields null instead of being thrown.
        /// </summary>
        private static XmlDocument CreateXmlDocument(string text)
        {
            try
            {
                XmlDocument document = new XmlDocument();
                document.Load(new System.IO.StringReader(text));

                return document;
            }
            catch
            {
                return null;
            }
        }



    }
}
