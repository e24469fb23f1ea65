namespace NewVRF
{
	// プログラム表示情報
	public enum MessageType
	{
		FileRewritten = 0,	// ファイルを上書きしていい? 
		SaveProcessing,		// 上書き保存処理中... 
		ResetPipeLength,	// エラー有だけどﾘｾｯﾄする？ 
		MakePath,			// 指定されたパスが見つからない。作りましょうか？ 
		AreYouSure,         // ﾕｰｻﾞｰ操作の再確認
		IndrDisconDoConntinue,  //廃止機種が含まれています。コピーを続行しますか?
        OntdrDiscon,        // 室外機が全て廃盤シリーズ + 機械室換気などに失敗した場合
        OntdrDisconDefault,  // 室外機 + 室内機すべてが廃盤シリーズ + 機械室換気に失敗した場合
        ChangeUserPos,      // ユーザー
        ChangeInputType,    // 入力方式
		PrjDataChange,		// 2020/6/13 プロジェクトファイルの項目変更メッセージ
		ShiftPiping,		// 2020/12/5 配管図階層移動メッセージ
		XMLFileCancel,		// 終了時、プロジェクトファイルに保存する? (はい/いいえ/キャンセル)

    }
}
