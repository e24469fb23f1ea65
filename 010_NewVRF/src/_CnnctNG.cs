namespace NewVRF
{
    /// <summary>
    /// 室内機未確定・未設定エラーを記憶
    /// </summary>
    public struct _CnnctNG
    {
        /// <summary>
        /// Records where an unconfirmed or unset indoor unit sits in the connection order.
        /// </summary>
        public int NG_Kind;					// 室内機種別
        public int NG_INDR_Index;			// 室内機index
        public int NG_Order;				// 室内機連結順
        public int NG_Dan;					// 室内機連結階
        public int NG_Nos;					// 室内機連結台数
	}
}
