/*
*********************************************************************************************************
*	함 수 명 : eMultiGameState
*	함수설명 : States of a multiplayer match, in the order they follow each other. Every state from
*	           Countdown through FinishWait counts as "in match" (the match timer runs).
*********************************************************************************************************
*/
public enum eMultiGameState
{
	None = 0,				//대기
	Countdown,				//시작 카운트
	Fighting,				//낚시중
	FinishWait,				//상대 종료 대기
	FinishFail,				//실패 (시간 종료)
}
