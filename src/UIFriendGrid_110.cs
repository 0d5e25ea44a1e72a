/// <summary>
/// Shows or hides the background sprite directly to mark the highlight.
/// </summary>
public class UIFriendGrid_110 : UIFriendGrid
{
    //等比例缩放后，由于box collider 是固定的，因此需要加上这句话
    public override void SetHighLight(bool isHigh)
    {
        mSprite_Bg.gameObject.SetActive(isHigh);
    }
}
