using System;

/// <summary>
/// One entry of Notilist.notilist. No field of it is read in the game code.
/// </summary>
[Serializable]
public class AppInfomation
{
}
