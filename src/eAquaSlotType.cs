/*
*********************************************************************************************************
*	함 수 명 : eAquaSlotType
*	함수설명 : Aquarium tanks. Value + 1 is the AquaTemplate id of the tank. Special fish go to the
*	           special tank, all others to the normal tank.
*********************************************************************************************************
*/
public enum eAquaSlotType
{
	Normal = 0,				//일반 수족관
	Special,				//스페셜 수족관
	Max,
}
