using System;

namespace NewVRF
{
	// エラー表示情報
	public enum ErrorMessageType
	{
		MultiRunError = 0,	// 室内機の消費量合計エラー 
		Exception,			// 実行時エラー 
		DBConnectError,		// DB接続エラー 
		NotIntegerError,	// 整数が入っていない 
		DecimalPointError,	// 小数点以下４桁が入っている 
		HiLowLimitError,	// リミットオーバー 
		CompulsoryError,	// データ未入力 
		CapaCompulsoryError,	// 容量未入力 
		FormatError,		// 選択形式(数値や文字列)エラー 
		noInputError,		//入力データなし
		ReadFileError,		//ファイル読込みエラー
		NotExistProgram,	//起動プログラムが無い 
		OutputFail,			//出力エラー 
		NoFileName,			//出力ファイル名の入力欄が選択されていない 
		NoPathName,			//出力パスの入力欄が選択されていない 
		NoWordProgram,		//ＷＯＲＤプログラムが未インストール 
		OutdrCapaInsufficient,		//ＯＤ類不足  
		PipeLengthNotInput,			//相当長未入力 
		IndrCapaInsufficient,		//ＩＤ類不足  
		OuterHeatingTempLower,		//外気温低下 
		EmptyInputValue,	// 空欄
		FormatNotCorrect,	// 入力形式が正しくない 
		tooLargeInputdigits,	// 入力桁数が多い 
		ReadFileInvalid,	// ファイルの読込みが不正確。末尾ファイル 
		NotExistFile,		// 指定されたファイルが見つからない 
		ReadDataVersion,	// ファイルバージョン
		NoCopyIncDiscon,	// 廃盤機能コピー禁止メッセージ
		noSelectError,		// 未選択
		notHeaderFile,      // ヘッダーファイルなし
		noOutputdata,       // 明細データなし
		notselectType,      // ERV未選択時
		notselectModel,     // Model未選択時
        PipingError,               // 配管図入力エラー
        HiLowLimitErrorTemp,       // リミットオーバー（多数居室用）
        PDFエラー,                 // 帳票の出力エラー (Estimate_VRF)
        XMLFileFormatNGMSG,        // プロジェクトファイルの形式が不正 (VRF_FM)
        XMLFileVersionNGMSG,       // プロジェクトファイルとMDBのバージョン不一致 (VRF_FM)
        FailureReadingInXML,       // プロジェクトファイルの読込み失敗 (VRF_FM)
        LowOutdoorTConnected,      // 低外気温で接続不可 (VRF_ML)
        OutdoorTypesConnectedToMaster,       // 親機に接続できない室外機 (VRF_ML)
        AdjustIndoorTemperatureInSMModel,    // 室内温度の調整 (VRF_ML)
        OutdoorTypesConnectedToIndoorUnits,  // 室内機を接続できない室外機 (VRF_ML)
        ReCheckCooling,            // 冷房の再確認 (VRF_SN)
        BiggerThenZero1,           // 0より大きい値 (VRF_SN)

    }
}
