/*
 * Scrolls a UITexture horizontally by shifting the x offset of its UV rectangle at Speed_x per
 * second. In ping-pong mode the offset bounces between 0 and 0.5, and Reset returns it to 0 moving
 * forward.
 */
using UnityEngine;

/// <summary>
/// 控制纹理滚动
/// </summary>
public class TextureMove : MonoBehaviour
{
    public UITexture player2bg;
    public float offset_x;
    public bool IsPingPang = false;
    public float Speed_x = 0.1f;
    
    private int _pingPangTag = 1;

    void Update ()
    {
        offset_x += Time.deltaTime * Speed_x * _pingPangTag;
        if (IsPingPang)
        {
            // When a bound is crossed, the direction flips and the offset is clamped. For example,
            // 0.52 becomes 0.5 and then decreases.
            if (offset_x > 0.5f || offset_x < 0)
            {
                _pingPangTag *= -1;
                offset_x = offset_x > 0.5f ? 0.5f : offset_x;
                offset_x = offset_x < 0 ? 0 : offset_x;
            }
        }
        player2bg.uvRect = new Rect(offset_x, 0, 1, 1);

    }
    /// <summary>
    /// 恢复默认
    /// </summary>
    public void  Reset()
    {
        offset_x = 0;
        player2bg.uvRect = new Rect(offset_x, 0, 1, 1);
        _pingPangTag = 1;
    }
}
