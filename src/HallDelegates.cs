/// <summary>
/// Declares two parameterless void delegate types, BtnFun and BackAction.
/// </summary>
public delegate void BtnFun();

public delegate void BackAction();
