namespace NewVRF.Modure
{
    /// <summary>
    /// Class 와는 Common 용으로만 사용하도록 하자.
    /// : 어떤 모듈에서 공통으로 사용할 수 있는 메소드만 여기에 정의하도록 하자.
    /// </summary>
    public class PipingWiringDrawFlag
    {
        //Dx Kits
        public const int DxKitShutOffLine = 4;
        /// <summary>
        /// Line kind codes for DX kit drawing that follow the shut-off line code 4.
        /// </summary>
        public const int DxKitDxKitLineH1 = 5;
        public const int DxKitDxKitLineV1 = 6;
        public const int DxKitDxKitLineH2 = 7;
    }
}
