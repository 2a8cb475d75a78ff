/*
*********************************************************************************************************
*	함 수 명 : TEXT_TYPE
*	함수설명 : Named text ids. M_ members are Data/Message ids, the others Data/UI ids.
*	           M_cloud_err is a cloud failure that is neither a save nor a load.
*********************************************************************************************************
*/
public enum TEXT_TYPE
{
	//메세지 (Data/Message)
	M_cloud_savefail = 36,
	M_cloud_loadfail = 37,
	M_cloud_err = 38,
	M_cloud_saved = 39,
	M_cloud_loaded = 40,

	//UI (Data/UI), "{0}" = strike bonus percent
	BUFF_STRIKE = 55,
}
