/*
*********************************************************************************************************
*	함 수 명 : SOUND_TYPE
*	함수설명 : Named sound ids of the fishing screen (Data/Sound). T_ and C_ are effects played with
*	           GlobalData.OnFXSoundPlay, BGM_ are loops (OnLoopFXPlay/OnLoopFXStop).
*********************************************************************************************************
*/
public enum SOUND_TYPE
{
	T_fish_clickopen = 6,		//팝업 닫기 클릭
	T_fish_buttondown = 7,		//릴 버튼 누름
	T_fish_cast = 8,			//캐스팅
	T_fish_level = 9,			//스트라이크 단계 상승
	BGM_fish_start = 12,		//낚시 시작
	BGM_fish_failed = 13,		//낚시 실패
	BGM_fish_pulling = 14,		//당기기
	BGM_fish_battle = 16,		//싸움
	BGM_fish_action_01 = 17,	//스트라이크 1
	BGM_fish_action_02 = 18,	//스트라이크 2 (낚싯대 흔들림)
	BGM_fish_success = 20,		//낚시 성공
	C_stivoice00 = 23,			//스트라이크 목소리 (24, 25 = 다른 목소리)
}
