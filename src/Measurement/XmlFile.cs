using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using xf074Appli;

namespace Measurement
{
    /// <summary>
    /// Per-unit values kept in back.xml beside the program: the spec mode, the measurement count,
    /// the maintenance interval, the administrator password and the reference values of the
    /// checks (refshort and refmux indexed volt + curr * Define.SENSE_NUM).
    /// </summary>
    public class XmlFile
    {
        public class BackData
        {
            public int Spec_mode = (int)Define.SPEC_M.NORM_MODE;   // スペックモード
            public int MeasCnt = 0;                                 // 測定回数
            public int Admin_Mainte = Define.MAX_MAINTE;            // メンテナンス周期
            public string Password = "";                            // 管理者パスワード
            public double comp_ref;                                 // 標準試料 複合層体積抵抗率
            public double inter_ref;                                // 標準試料 界面抵抗
            public double[] refshort = new double[Define.ALL_NUM];  // ショート基準値
            public double[] refmux = new double[Define.ALL_NUM];    // 標準試料基準値
        }

        public BackData back = new BackData();

        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(BackData));

        private static string FilePath
        {
            get { return Application.StartupPath + "\\back.xml"; }
        }

        // 保存値読み込み
        public void Read_back()
        {
            using (var stream = File.OpenRead(FilePath))
            {
                back = (BackData)serializer.Deserialize(stream);
            }
        }

        // 保存値書き込み
        public void Write_back()
        {
            using (var stream = File.Create(FilePath))
            {
                serializer.Serialize(stream, back);
            }
        }

        // スペックモード書き込み
        public void Write_Spec(int mode)
        {
            back.Spec_mode = mode;
            Write_back();
        }

        // 測定回数更新
        public void Up_MCnt()
        {
            back.MeasCnt++;
            Write_back();
        }
    }
}
