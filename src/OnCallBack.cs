/// <summary>
/// Callback of the time schedules and the UI-ready signal: a value (an id) and the object it concerns.
/// </summary>
public delegate void OnCallBack(int nValue, UnityEngine.Object pObject);
