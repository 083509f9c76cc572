/*
 * Shared constants: font point sizes and the Set_Cnt mode enums, each starting at an explicit 0,
 * so the first member is the default and the rest take 1 and 2.
 */
namespace IfDefine
{
    /// <summary>
    /// フォントサイズ(Tools.IsFontLanguage に渡すポイント数)
    /// </summary>
    public static class FontSizeType
    {
        public const int SIZE9  = 9;
        public const int SIZE10 = 10;
        public const int SIZE14 = 14;
    }

    // 測定モード(Set_Cnt.Meas_Mode)
    public enum ModeType { NORMAL = 0, POT, CALC }

    // 解析領域(Set_Cnt.Ana_Area)
    public enum AreaType { NORMAL = 0, MEDIUM, WIDE }

    // 要素サイズ(Set_Cnt.Ana_Resolution)
    public enum ResoType { NORMAL = 0, FINE, SUPER }

    // 解析初期値(Set_Cnt.Ana_ResInit)
    public enum InitType { AUTO = 0, RESULT, INPUT }
}
