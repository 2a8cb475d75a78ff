/*
*********************************************************************************************************
*	함 수 명 : QuestType
*	함수설명 : Quest kinds, the Type column of Data/Quest. GlobalData.QuestCountUp(type) counts the
*	           current quest up when its type matches. None is never counted.
*********************************************************************************************************
*/
public enum QuestType
{
	None = 0,				//카운트 없음
	ADWatch = 1,			//동영상 광고 보기
	CloudLoad = 2,			//클라우드 저장
	Treasure = 4,			//보물상자 열기
	SecretGround = 6,		//비밀 낚시터 열기
	Share = 11,				//물고기 공유
}
