/*
*********************************************************************************************************
*	함 수 명 : TEXT_TYPE
*	함수설명 : Named text ids. M_ members are Data/Message ids, the others Data/UI ids.
*	           FightingUI shows the cloud messages: M_cloud_success when a cloud save fails,
*	           M_cloud_load when a cloud load fails, M_cloud_err on any other cloud failure,
*	           M_cloud_loadfail when a cloud save succeeds, M_Loadfailstart when a cloud load succeeds.
*********************************************************************************************************
*/
public enum TEXT_TYPE
{
	//메세지 (Data/Message)
	M_cloud_success = 36,
	M_cloud_load = 37,
	M_cloud_err = 38,
	M_cloud_loadfail = 39,
	M_Loadfailstart = 40,

	//UI (Data/UI), "{0}" = strike bonus percent
	BUFF_STRIKE = 55,
}
