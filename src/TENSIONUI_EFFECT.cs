/*
*********************************************************************************************************
*	함 수 명 : TENSIONUI_EFFECT
*	함수설명 : Effects of the tension gauge UI (UpdateTensionUIPosEffect). 0 (OFF) is the plain gauge,
*	           also used when the gauge is reset.
*********************************************************************************************************
*/
public enum TENSIONUI_EFFECT
{
	OFF = 0,				//당기지 않음
	ON,						//당기는 중
	Stop,					//텐션 정지
	SUPER_TENSION,			//슈퍼 텐션
}
