namespace xf074Appli.Properties
{
    /// <summary>
    /// 文字列・画像リソース(Resources.resx)
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("xf074Appli.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static global::System.Drawing.Bitmap BRILAVEL => (global::System.Drawing.Bitmap)ResourceManager.GetObject("BRILAVEL", Culture);
        internal static global::System.Drawing.Bitmap _in => (global::System.Drawing.Bitmap)ResourceManager.GetObject("_in", Culture);
        internal static global::System.Drawing.Bitmap _out => (global::System.Drawing.Bitmap)ResourceManager.GetObject("_out", Culture);
        internal static global::System.Drawing.Bitmap air_blower => (global::System.Drawing.Bitmap)ResourceManager.GetObject("air_blower", Culture);
        internal static global::System.Drawing.Bitmap air_duster => (global::System.Drawing.Bitmap)ResourceManager.GetObject("air_duster", Culture);
        internal static global::System.Drawing.Bitmap film_mainte => (global::System.Drawing.Bitmap)ResourceManager.GetObject("film_mainte", Culture);
        internal static global::System.Drawing.Bitmap pin => (global::System.Drawing.Bitmap)ResourceManager.GetObject("pin", Culture);
        internal static global::System.Drawing.Bitmap probe => (global::System.Drawing.Bitmap)ResourceManager.GetObject("probe", Culture);
        internal static string MsgChange => ResourceManager.GetString("MsgChange", Culture);
        internal static string MsgChk2611 => ResourceManager.GetString("MsgChk2611", Culture);
        internal static string MsgChk2611Open => ResourceManager.GetString("MsgChk2611Open", Culture);
        internal static string MsgChk2611Short => ResourceManager.GetString("MsgChk2611Short", Culture);
        internal static string MsgChk9004 => ResourceManager.GetString("MsgChk9004", Culture);
        internal static string MsgChkAnaError => ResourceManager.GetString("MsgChkAnaError", Culture);
        internal static string MsgChkOK => ResourceManager.GetString("MsgChkOK", Culture);
        internal static string MsgChkOpenError => ResourceManager.GetString("MsgChkOpenError", Culture);
        internal static string MsgChkPotError => ResourceManager.GetString("MsgChkPotError", Culture);
        internal static string MsgChkShortError => ResourceManager.GetString("MsgChkShortError", Culture);
        internal static string MsgConnErr => ResourceManager.GetString("MsgConnErr", Culture);
        internal static string MsgDelFileError => ResourceManager.GetString("MsgDelFileError", Culture);
        internal static string MsgDevMode => ResourceManager.GetString("MsgDevMode", Culture);
        internal static string MsgEventExecError => ResourceManager.GetString("MsgEventExecError", Culture);
        internal static string MsgEventSynError => ResourceManager.GetString("MsgEventSynError", Culture);
        internal static string MsgFileDirError => ResourceManager.GetString("MsgFileDirError", Culture);
        internal static string MsgFileFormatError => ResourceManager.GetString("MsgFileFormatError", Culture);
        internal static string MsgFileLoad => ResourceManager.GetString("MsgFileLoad", Culture);
        internal static string MsgFileLockedError => ResourceManager.GetString("MsgFileLockedError", Culture);
        internal static string MsgFilePath => ResourceManager.GetString("MsgFilePath", Culture);
        internal static string MsgFilePathSet => ResourceManager.GetString("MsgFilePathSet", Culture);
        internal static string MsgFileReadOnlyError => ResourceManager.GetString("MsgFileReadOnlyError", Culture);
        internal static string MsgFileSave => ResourceManager.GetString("MsgFileSave", Culture);
        internal static string MsgFileWriteError => ResourceManager.GetString("MsgFileWriteError", Culture);
        internal static string MsgHaspInfoErr => ResourceManager.GetString("MsgHaspInfoErr", Culture);
        internal static string MsgMeasDownTF => ResourceManager.GetString("MsgMeasDownTF", Culture);
        internal static string MsgMeasEnUpTF => ResourceManager.GetString("MsgMeasEnUpTF", Culture);
        internal static string MsgMeasReadExecError => ResourceManager.GetString("MsgMeasReadExecError", Culture);
        internal static string MsgMeasReadSynError => ResourceManager.GetString("MsgMeasReadSynError", Culture);
        internal static string MsgMeasUpTF => ResourceManager.GetString("MsgMeasUpTF", Culture);
        internal static string MsgMuxError => ResourceManager.GetString("MsgMuxError", Culture);
        internal static string MsgPassError => ResourceManager.GetString("MsgPassError", Culture);
        internal static string MsgSetFileError => ResourceManager.GetString("MsgSetFileError", Culture);
        internal static string MsgSetInitRet => ResourceManager.GetString("MsgSetInitRet", Culture);
        internal static string MsgSetRangeError => ResourceManager.GetString("MsgSetRangeError", Culture);
        internal static string MsgSetReadExecError => ResourceManager.GetString("MsgSetReadExecError", Culture);
        internal static string MsgSetReadSynError => ResourceManager.GetString("MsgSetReadSynError", Culture);
        internal static string MsgStartFileNotFound => ResourceManager.GetString("MsgStartFileNotFound", Culture);
        internal static string MsgStartReadSynError => ResourceManager.GetString("MsgStartReadSynError", Culture);
        internal static string MsgUpdateDownloadFailed => ResourceManager.GetString("MsgUpdateDownloadFailed", Culture);
        internal static string MsgUpdateDownloading => ResourceManager.GetString("MsgUpdateDownloading", Culture);
        internal static string MsgUpdateLatestVersion => ResourceManager.GetString("MsgUpdateLatestVersion", Culture);
        internal static string MsgUpdateLatestVersionAvailable => ResourceManager.GetString("MsgUpdateLatestVersionAvailable", Culture);
        internal static string MsgUpdateNotConnectedInternet => ResourceManager.GetString("MsgUpdateNotConnectedInternet", Culture);
        internal static string MsgUpdateOperationCanceled => ResourceManager.GetString("MsgUpdateOperationCanceled", Culture);
        internal static string StrAnalysis => ResourceManager.GetString("StrAnalysis", Culture);
        internal static string StrAppName => ResourceManager.GetString("StrAppName", Culture);
        internal static string StrContWait => ResourceManager.GetString("StrContWait", Culture);
        internal static string StrContact => ResourceManager.GetString("StrContact", Culture);
        internal static string StrDX => ResourceManager.GetString("StrDX", Culture);
        internal static string StrEnd => ResourceManager.GetString("StrEnd", Culture);
        internal static string StrItrAuto => ResourceManager.GetString("StrItrAuto", Culture);
        internal static string StrItrInput => ResourceManager.GetString("StrItrInput", Culture);
        internal static string StrItrPrev => ResourceManager.GetString("StrItrPrev", Culture);
        internal static string StrMeasuring => ResourceManager.GetString("StrMeasuring", Culture);
        internal static string StrModeCalc => ResourceManager.GetString("StrModeCalc", Culture);
        internal static string StrModeNorm => ResourceManager.GetString("StrModeNorm", Culture);
        internal static string StrModePot => ResourceManager.GetString("StrModePot", Culture);
        internal static string StrMulti => ResourceManager.GetString("StrMulti", Culture);
        internal static string StrOpen => ResourceManager.GetString("StrOpen", Culture);
        internal static string StrRange => ResourceManager.GetString("StrRange", Culture);
        internal static string StrSingle => ResourceManager.GetString("StrSingle", Culture);
        internal static string StrSurRes => ResourceManager.GetString("StrSurRes", Culture);
        internal static string StrVolRes => ResourceManager.GetString("StrVolRes", Culture);
        internal static string TTMC_Amed => ResourceManager.GetString("TTMC_Amed", Culture);
        internal static string TTMC_Anorm => ResourceManager.GetString("TTMC_Anorm", Culture);
        internal static string TTMC_Awide => ResourceManager.GetString("TTMC_Awide", Culture);
        internal static string TTMC_Iauto => ResourceManager.GetString("TTMC_Iauto", Culture);
        internal static string TTMC_Iinput => ResourceManager.GetString("TTMC_Iinput", Culture);
        internal static string TTMC_Iresult => ResourceManager.GetString("TTMC_Iresult", Culture);
        internal static string TTMC_Sfine => ResourceManager.GetString("TTMC_Sfine", Culture);
        internal static string TTMC_Snorm => ResourceManager.GetString("TTMC_Snorm", Culture);
        internal static string TTMC_Ssuper => ResourceManager.GetString("TTMC_Ssuper", Culture);
        internal static string TTMC_area => ResourceManager.GetString("TTMC_area", Culture);
        internal static string TTMC_calc => ResourceManager.GetString("TTMC_calc", Culture);
        internal static string TTMC_elec => ResourceManager.GetString("TTMC_elec", Culture);
        internal static string TTMC_init => ResourceManager.GetString("TTMC_init", Culture);
        internal static string TTMC_red => ResourceManager.GetString("TTMC_red", Culture);
        internal static string TTMC_repeat => ResourceManager.GetString("TTMC_repeat", Culture);
        internal static string TTMC_size => ResourceManager.GetString("TTMC_size", Culture);
        internal static string TTME_coll => ResourceManager.GetString("TTME_coll", Culture);
        internal static string TTME_collthick => ResourceManager.GetString("TTME_collthick", Culture);
        internal static string TTME_comm => ResourceManager.GetString("TTME_comm", Culture);
        internal static string TTME_compthick => ResourceManager.GetString("TTME_compthick", Culture);
        internal static string TTMF_Cpath => ResourceManager.GetString("TTMF_Cpath", Culture);
        internal static string TTMF_Ppath => ResourceManager.GetString("TTMF_Ppath", Culture);
        internal static string TTMF_calc => ResourceManager.GetString("TTMF_calc", Culture);
        internal static string TTMF_file => ResourceManager.GetString("TTMF_file", Culture);
        internal static string TTMF_pot => ResourceManager.GetString("TTMF_pot", Culture);
        internal static string TTMF_ref => ResourceManager.GetString("TTMF_ref", Culture);
        internal static string TTMI_Disconn => ResourceManager.GetString("TTMI_Disconn", Culture);
        internal static string TTMI_abort => ResourceManager.GetString("TTMI_abort", Culture);
        internal static string TTMI_conn => ResourceManager.GetString("TTMI_conn", Culture);
        internal static string TTMI_recalc => ResourceManager.GetString("TTMI_recalc", Culture);
        internal static string TTMI_trig => ResourceManager.GetString("TTMI_trig", Culture);
        internal static string TTMM_Mcalc => ResourceManager.GetString("TTMM_Mcalc", Culture);
        internal static string TTMM_Mnorm => ResourceManager.GetString("TTMM_Mnorm", Culture);
        internal static string TTMM_Mpot => ResourceManager.GetString("TTMM_Mpot", Culture);
        internal static string TTMM_Rauto => ResourceManager.GetString("TTMM_Rauto", Culture);
        internal static string TTMM_Refval => ResourceManager.GetString("TTMM_Refval", Culture);
        internal static string TTMM_Rhold => ResourceManager.GetString("TTMM_Rhold", Culture);
        internal static string TTMM_mode => ResourceManager.GetString("TTMM_mode", Culture);
        internal static string TTMM_range => ResourceManager.GetString("TTMM_range", Culture);
        internal static string TTMS_SPcalc => ResourceManager.GetString("TTMS_SPcalc", Culture);
        internal static string TTMS_SPmeas => ResourceManager.GetString("TTMS_SPmeas", Culture);
        internal static string TTMS_status => ResourceManager.GetString("TTMS_status", Culture);
        internal static string TTM_Ccoin => ResourceManager.GetString("TTM_Ccoin", Culture);
        internal static string TTM_Cerr => ResourceManager.GetString("TTM_Cerr", Culture);
        internal static string TTM_Citar => ResourceManager.GetString("TTM_Citar", Culture);
        internal static string TTM_Cresult => ResourceManager.GetString("TTM_Cresult", Culture);
        internal static string TTM_Hclear => ResourceManager.GetString("TTM_Hclear", Culture);
        internal static string TTM_Hcopy => ResourceManager.GetString("TTM_Hcopy", Culture);
        internal static string TTM_Pcons => ResourceManager.GetString("TTM_Pcons", Culture);
        internal static string TTM_Perrate => ResourceManager.GetString("TTM_Perrate", Culture);
        internal static string TTM_Pvar => ResourceManager.GetString("TTM_Pvar", Culture);
        internal static string TTM_c => ResourceManager.GetString("TTM_c", Culture);
        internal static string TTM_calc => ResourceManager.GetString("TTM_calc", Culture);
        internal static string TTM_cont => ResourceManager.GetString("TTM_cont", Culture);
        internal static string TTM_history => ResourceManager.GetString("TTM_history", Culture);
        internal static string TTM_if => ResourceManager.GetString("TTM_if", Culture);
        internal static string TTM_pot => ResourceManager.GetString("TTM_pot", Culture);
        internal static string TTM_sheet => ResourceManager.GetString("TTM_sheet", Culture);
        internal static string TTM_temp => ResourceManager.GetString("TTM_temp", Culture);
        internal static string TTM_vol => ResourceManager.GetString("TTM_vol", Culture);
        internal static string TTSA_pass => ResourceManager.GetString("TTSA_pass", Culture);
        internal static string TTSC_Ivalue => ResourceManager.GetString("TTSC_Ivalue", Culture);
        internal static string TTSC_Mset => ResourceManager.GetString("TTSC_Mset", Culture);
        internal static string TTSC_cond => ResourceManager.GetString("TTSC_cond", Culture);
        internal static string TTSC_multi => ResourceManager.GetString("TTSC_multi", Culture);
        internal static string TTSC_single => ResourceManager.GetString("TTSC_single", Culture);
        internal static string TTSF_Dperiod => ResourceManager.GetString("TTSF_Dperiod", Culture);
        internal static string TTSF_Ssemi => ResourceManager.GetString("TTSF_Ssemi", Culture);
        internal static string TTSF_comma => ResourceManager.GetString("TTSF_comma", Culture);
        internal static string TTSF_cont => ResourceManager.GetString("TTSF_cont", Culture);
        internal static string TTSF_csv => ResourceManager.GetString("TTSF_csv", Culture);
        internal static string TTSF_dec => ResourceManager.GetString("TTSF_dec", Culture);
        internal static string TTSF_load => ResourceManager.GetString("TTSF_load", Culture);
        internal static string TTSF_pot => ResourceManager.GetString("TTSF_pot", Culture);
        internal static string TTSF_save => ResourceManager.GetString("TTSF_save", Culture);
        internal static string TTSF_spea => ResourceManager.GetString("TTSF_spea", Culture);
        internal static string TTSM_ASwait => ResourceManager.GetString("TTSM_ASwait", Culture);
        internal static string TTSM_Astart => ResourceManager.GetString("TTSM_Astart", Culture);
        internal static string TTSM_Cthre => ResourceManager.GetString("TTSM_Cthre", Culture);
        internal static string TTSM_ERtole => ResourceManager.GetString("TTSM_ERtole", Culture);
        internal static string TTSM_Eremove => ResourceManager.GetString("TTSM_Eremove", Culture);
        internal static string TTSM_RM => ResourceManager.GetString("TTSM_RM", Culture);
        internal static string TTSM_Ssel => ResourceManager.GetString("TTSM_Ssel", Culture);
        internal static string TTSM_beep => ResourceManager.GetString("TTSM_beep", Culture);
        internal static string TTSM_cont => ResourceManager.GetString("TTSM_cont", Culture);
        internal static string TTSM_meas => ResourceManager.GetString("TTSM_meas", Culture);
        internal static string TTSM_speed => ResourceManager.GetString("TTSM_speed", Culture);
        internal static string TTSM_unit => ResourceManager.GetString("TTSM_unit", Culture);
        internal static string TTSS_comm => ResourceManager.GetString("TTSS_comm", Culture);
        internal static string TTSS_newver => ResourceManager.GetString("TTSS_newver", Culture);
        internal static string TTSS_port => ResourceManager.GetString("TTSS_port", Culture);
        internal static string TTSS_reset => ResourceManager.GetString("TTSS_reset", Culture);
    }
}
