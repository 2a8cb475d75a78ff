/*
*********************************************************************************************************
*	함 수 명 : ENUM_TIMESCHEDULE
*	함수설명 : Time schedule ids passed to GlobalData.CreateTimeSchedule as int values.
*********************************************************************************************************
*/
public static class ENUM_TIMESCHEDULE
{
	//캐스팅 후 카메라 연출 끝: 싸움 시작 (FightingMultiUI의 3과 같음)
	public const int FishingUI_MENU = 3;
}
