/*
*********************************************************************************************************
*	함 수 명 : EBufType
*	함수설명 : Timed fight buffs. BUF_CHAR_TIME (the tension-stop time ran out) also stands for the
*	           plain tension gauge effect, TENSIONUI_EFFECT.OFF.
*********************************************************************************************************
*/
public enum EBufType
{
	BUF_CHAR_TIME = 0,
}
