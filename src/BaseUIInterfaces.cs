/// <summary>
/// UI hooks: refresh on a language change, and animate a panel in or out, then run the callback.
/// </summary>
public interface ILanguageChange
{
    void OnLanguageChanged();
}

public interface IUIAnimation
{
    void AniIn(EventDelegate.Callback callBack);

    void AniOut(EventDelegate.Callback callBack);
}
