// Stand-in for the missing hall callback delegates: BtnFun (hall group buttons, ItemButton) and BackAction (network/loading notes).
public delegate void BtnFun();

public delegate void BackAction();
