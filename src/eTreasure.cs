/*
*********************************************************************************************************
*	함 수 명 : eTreasure
*	함수설명 : Treasures, in the order of their items 6001.. (600N is member N - 1), the index of
*	           MyObject.m_wTreasureCount/m_wTreasureBuff. Same order as eSpecialBuff, so [3] is the line.
*********************************************************************************************************
*/
public enum eTreasure
{
	Hook = 0,
	Rod,
	Reel,
	Line,
	Max,
}
