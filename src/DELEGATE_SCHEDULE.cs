/*
*********************************************************************************************************
*	함 수 명 : DELEGATE_SCHEDULE
*	함수설명 : Time schedule ids of the Logo start-up. A schedule comes back as its value and is matched
*	           against eCallBack: AUDIO_LOAD runs the audio-load step, REQ_SERVER_INFO waits for the
*	           server (OnPurchase case) and then schedules AUDIO_LOAD, REVIVE_RIDE matches no case.
*********************************************************************************************************
*/
public enum DELEGATE_SCHEDULE
{
	DELEGATE_SCHEDULE_AUDIO_LOAD = (int)eCallBack.CallBack_TimeSchedule_Audio_Load,
	DELEGATE_SCHEDULE_REQ_SERVER_INFO = (int)eCallBack.CallBack_TimeSchedule_OnPurchase,
	DELEGATE_SCHEDULE_REVIVE_RIDE = 4,
}
