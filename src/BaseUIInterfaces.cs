// Stand-in for the missing interfaces BaseUI implements: the language refresh and the panel in/out animation.
public interface ILanguageChange
{
    void OnLanguageChanged();
}

public interface IUIAnimation
{
    void AniIn(EventDelegate.Callback callBack);

    void AniOut(EventDelegate.Callback callBack);
}
