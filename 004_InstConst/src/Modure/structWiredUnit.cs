namespace Inst_Const.Modure
{
    public struct structWiredUnit
    {
        //직렬값 ,Indoor 주소, 주소, 유닛단, 실내기rapper값, 이미지컨트롤, 실내기 RC 옵션값, rc 그룹번호, 배선단
        public string Text;        public int index;        public string IndoorName;        public string Address;        public string INDR_Index;
        /// <summary>
        /// Only two wiring images exist on the drawing, so this selects between them.
        /// </summary>
        public int ImageControl;    //각각에 값을 넣어준다?  실제 도면에서 배선 옵션은 두개의 이미지로만 표기됨.
        public int[] RcType;        
        public int RCGr;
        public int WireDan;
        public bool IsClicked;
        /// <summary>
        /// RcType always holds two slots after Reset; before it the array is null.
        /// </summary>
        public void Reset() { RcType = new int[2]; }

    }
}
