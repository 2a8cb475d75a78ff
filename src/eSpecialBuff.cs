/*
*********************************************************************************************************
*	함 수 명 : eSpecialBuff
*	함수설명 : Special buff kinds. UI template 50 + value is the buff's label, and the value indexes
*	           MyObject.m_SpecialBuffItem ([3] = line length). Max means no buff.
*********************************************************************************************************
*/
public enum eSpecialBuff
{
	FreeNeedle = 0,			//무료 바늘
	Rod,					//낚싯대 힘
	Reel,					//릴 속도
	Line,					//낚싯줄 길이
	Max,					//버프 없음

	//바늘 버프 (FreeNeedle과 같음)
	Hook = FreeNeedle,
}
