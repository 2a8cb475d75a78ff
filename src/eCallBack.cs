/*
*********************************************************************************************************
*	함 수 명 : eCallBack
*	함수설명 : Callback ids that reach UIBase.OnCallBackResult (LogoUI start-up). The time schedules of
*	           DELEGATE_SCHEDULE come back with these values.
*********************************************************************************************************
*/
public enum eCallBack
{
	CallBack_OnAwake = 0,							//UI 준비 완료 (NGuiMain)
	CallBack_Update_Notice_Message_Image = 1,		//공지 이미지 갱신
	CallBack_TimeSchedule_Audio_Load = 2,			//오디오 로딩 -> 다음 단계
	CallBack_TimeSchedule_OnPurchase = 3,			//서버 응답 대기 -> 3초 뒤 오디오 로딩
}
